// Stand-in for Boomlagoon JSON: the game imports the namespace but uses nothing from it.
namespace Boomlagoon.JSON
{
	internal static class NamespaceMarker { }
}
