// Stand-in for Vectrosity: the game imports the namespace but uses nothing from it.
namespace Vectrosity
{
	internal static class NamespaceMarker { }
}
