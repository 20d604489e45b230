/*
 * Holds the five values that a Lua condition expression receives: exhibitUid, animalUid, zoom,
 * goofball and slot. GetFuncArguments names them in the same order CallLuaFunction passes them,
 * and expression keys get the OCC_ prefix.
 */
using LuaInterface;

public class DailySnapSilConditionLuaParams : ILuaExpressionParams
{
	public string exhibitUid; 
	public string animalUid;
	public bool zoom;
	public bool goofball;
	public int slot;
    public DailySnapSilConditionLuaParams(){}

    public string GetExpressionKey(string expression) {
    	return "OCC_" + expression;
    }

    public string GetFuncArguments() {
    	return "(exhibitUid, animalUid, zoom, goofball, slot)";
    }

    public object[] CallLuaFunction(LuaFunction luaFunc) {
        return luaFunc.Call(exhibitUid, animalUid, zoom, goofball, slot);
    }
}
