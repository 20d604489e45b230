// Stand-in for the LuaInterface namespace: the game's Lua bridge is the real NLua package (Lua 5.4),
// whose Lua and LuaFunction types 001_EvnoMex/EvnoMex.csproj brings in as global using aliases.
// This marker only makes `using LuaInterface;` resolve.
namespace LuaInterface
{
	internal static class NamespaceMarker { }
}
