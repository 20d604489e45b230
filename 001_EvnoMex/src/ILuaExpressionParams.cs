/*
 * Supplies expression keys and function arguments, and calls a LuaFunction returning an object
 * array.
 */
using LuaInterface;

public interface ILuaExpressionParams
{
	string GetExpressionKey(string expression);

	string GetFuncArguments();

	object[] CallLuaFunction(LuaFunction luaFunc);
}
