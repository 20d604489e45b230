/*
 * Runs boolean and typed Lua expressions against one shared Lua state whose globals expose the
 * player, helper objects and game predicate objects. The constructor and the Set methods install
 * these globals; expressions look them up by name when they run. The two CachedEvaluateExpression
 * overloads compile each expression once into a Lua function stored in a dictionary, then call it
 * on each evaluation. EvaluateExpression, Evaluate and EvaluateFunction compile fresh source on
 * every call. The boolean evaluators log Lua errors and return false; Evaluate and
 * EvaluateFunction let exceptions reach the caller.
 */
using System;
using System.Text;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;

public class LuaManager
{
	/// <summary>
	/// Instance wrapper that forwards to static calls, so Lua can call them as methods on the
	/// "promotionmodal" global.
	/// </summary>
	private class PromotionModalHelper
	{
		public int TimesShown()
		{
			return PromotionModalController.GetNumberOfTimesShownToday();
		}
		
		public long TimeSinceLastShown()
		{
			return PromotionModalController.GetTimeSinceLastShown();
		}
		
		public int LoginsSinceLastShown()
		{
			return PromotionModalController.GetLoginsSinceLastShown();
		}
	}
	
	private class LoginCounterHelper
	{
		public int Count()
		{
			return LoginCounter.GetCount();
		}
	}
	
	/// <summary>
	/// Single Lua state shared by every evaluation; globals assigned here stay visible to all later
	/// expressions.
	/// </summary>
	private Lua lvm;

    private StringBuilder expressionBuilder;

    // caching functions/expressions from a named expression with no dependencies. 
    private Dictionary<string, LuaFunction> cachedExpressions = new Dictionary<string, LuaFunction>();

    public LuaManager(IPlayer player)
    {
		lvm = new Lua();
		lvm["player"] = player;
		lvm["promotionmodal"] = new PromotionModalHelper();
		lvm["logincounter"] = new LoginCounterHelper();
		
        expressionBuilder = new StringBuilder(255);
    }
	
	/// <summary>
	/// Each setter overwrites one global; cached functions read globals when called, so they see
	/// the newest object.
	/// </summary>
	public void SetTimeManager(ITimeManager timeManager)
	{
		lvm["timemanager"] = timeManager;
	}
	
	public void SetMuseum(IMuseumPredicates museum)
	{
		lvm["museum"] = museum;
	}
	
	public void SetExplorer(IExplorerPredicates explorer)
	{
		lvm["explorer"] = explorer;
	}
	
	public void SetBank(IBankPredicates bank)
	{
		lvm["bank"] = bank;
	}
	
	public void SetDecorations(IDecorationPredicates decorations)
	{
		lvm["decorations"] = decorations;
	}
	
	public void SetLocks(ILockPredicates locks)
	{
		lvm["locks"] = locks;
	}
	
	public void SetBuildings(IBuildingManagerPredicates buildingManager)
	{
		lvm["buildings"] = buildingManager;
	}
	
	public void SetLab(ILabPredicates lab)
	{
		lvm["lab"] = lab;
	}
	
	public void SetCollectionManager(ICollectionPredicates collection)
	{
		lvm["collections"] = collection;
	}

    public void SetSocialGiftsManager(ISocialGiftManagerPredicates giftManager)
    {
        lvm["gifts"] = giftManager;
    }

    public void SetSocialManager(ISocialManagerPredicates socialManager)
    {
        lvm["social"] = socialManager;
    }

    public void SetDailySnapManager(IDailySnapManagerPredicates dailySnapManager)
    {
        lvm["dailySnap"] = dailySnapManager;
    }
    
    // performs a Lua query and caches the resulting function
    public virtual bool CachedEvaluateExpression(string expression)
    {
        string key = expression;
        LuaFunction lf;
        bool ret = false;

        // A failed compile leaves lf null and null is still cached, so that expression is never
        // recompiled and always returns false without logging again.
        if (!cachedExpressions.TryGetValue(key, out lf))
        {
            // no function defined in lua for this expression, make a function call.

            string s = string.Format("return (function () return ({0}); end)", expression);

            try
            {
                lf = lvm.DoString(s)[0] as LuaFunction;
            }
            catch (Exception e)
            {
                Debug.LogError("Lua Expression Syntax Error: " + s);
                Debug.LogException(e);
            }

            // cache the lua function
            cachedExpressions[key] = lf;
        }

        if (lf != null)
        {
            try
            {
                // A nil or non-boolean result makes the cast throw; that is logged and false is
                // returned.
                ret = (bool)(lf.Call()[0]);
            }
            catch (Exception e)
            {
                Debug.LogError("Lua Expression Error: " + expression);
                Debug.LogException(e);
            }
        }

        return ret;
    }
    
	public virtual bool CachedEvaluateExpression(string expression, ILuaExpressionParams luaParams)
	{
        string key = luaParams.GetExpressionKey(expression);
		LuaFunction lf;
		bool ret = false;

		if (!cachedExpressions.TryGetValue(key, out lf))
		{
			// no function defined in lua for this expression, try to make a function call.
			string s = string.Format("return (function {0} return ({1}); end)", luaParams.GetFuncArguments(), expression);
			
			try
			{
				lf = lvm.DoString(s)[0] as LuaFunction;
			}
			catch (Exception e)
			{
				Debug.LogError("Lua Expression Syntax Error: " + s);
				Debug.LogException(e);
			}

			// cache the lua function
			cachedExpressions[key] = lf;
		}

		if (lf != null)
        {
			try
			{
				// luaParams supplies the argument values matching the parameter list used at
				// compile time.
				ret = (bool)(luaParams.CallLuaFunction(lf)[0]);
			}
			catch (Exception e)
			{
				Debug.LogError("Lua Expression Error: " + expression);
				Debug.LogException(e);
			}
        }

		return ret;
	}

    public virtual bool EvaluateExpression(string expression, IDictionary<string, object> variables = null)
    {
        // The builder is reused across calls, so it is cleared first; the catch block logs the
        // same text.
        expressionBuilder.Length = 0;
        expressionBuilder.Append("return (function ()");

        if (variables != null)
        {
            foreach (string key in variables.Keys)
            {
                // A null value throws on GetType outside the try block, so it reaches the caller.
                object o = variables[key];
                if (o.GetType() == typeof(bool)) 
                {
                    // C# prints booleans as "True"/"False", which Lua would read as names, so they
                    // are lowercased; {"n": 3, "ok": true} becomes "local n = 3;local ok = true;".
                    o = ((bool) o).ToString().ToLower();  
                }
                expressionBuilder.AppendFormat("local {0} = {1};", key, o);
            }
        }

        // The trailing "()" calls the function at once, unlike the cached forms.
        expressionBuilder.AppendFormat("return ({0}); end)()", expression);

        bool ret = false;
        try
        {
            ret = (bool)(lvm.DoString(expressionBuilder.ToString())[0]);
        }
        catch (Exception e)
        {
            Debug.LogError("Lua Expression: " + expressionBuilder.ToString());
            Debug.LogException(e);
        }

        return ret;
    }

    public virtual T Evaluate<T>(string expression)
    {
        string luaFunction = string.Format("return ({0})", expression);
        var result = lvm.DoString(luaFunction)[0];
        // Lua 5.4 hands whole numbers back as Int64, so numbers are converted rather than unboxed.
        return (T)Convert.ChangeType(result, typeof(T));
    }

    public virtual T EvaluateFunction<T>(string expression)
    {
        // The expression is a function body and must contain its own return, since the wrapper
        // adds none.
        string luaFunction = string.Format("return (function () {0}; end)()", expression);
        var result = lvm.DoString(luaFunction)[0];
        return (T)result;
    }
	
	public void RegisterFunctions()
	{
		// A null target registers the static LuaBinding method as a global Lua function.
		lvm.RegisterFunction("GetPlayerLevel", null, typeof(LuaBinding).GetMethod("GetPlayerLevel"));
		lvm.RegisterFunction("CountryCode", null, typeof(LuaBinding).GetMethod("CountryCode"));
	}
}
