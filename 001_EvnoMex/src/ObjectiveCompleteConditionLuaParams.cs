/*
 * Supplies accumulator, duration and activeTime to a Lua condition expression. GetFuncArguments
 * lists them in the order CallLuaFunction passes them, and keys share the OCC_ prefix.
 */
using LuaInterface;

public class ObjectiveCompleteConditionLuaParams : ILuaExpressionParams
{
	public float accumulator;
	public int duration;
    public int activeTime;
    public ObjectiveCompleteConditionLuaParams(){}

    public string GetExpressionKey(string expression) {
    	return "OCC_" + expression;
    }

    public string GetFuncArguments() {
    	return "(accumulator, duration, activeTime)";
    }

    public object[] CallLuaFunction(LuaFunction luaFunc) {
    	return luaFunc.Call(accumulator, duration, activeTime);
    }
}
