/*
 * Routes navigation requests to registered callbacks. Callbacks are kept per target kind, building
 * or market, in a static dictionary that each new instance replaces, so registrations made before
 * a later construction are lost. GoTo turns either a lock item, or a building uid with an action,
 * into a parameter dictionary. NotifyListeners then offers that dictionary to the callbacks for
 * the target kind, in registration order, until one returns true. A target kind must have a
 * registration before it is notified, because lookups index the dictionary directly.
 */
using System;
using System.Collections.Generic;


public class TakeMeThere   {
    /// <summary>
    /// Static and shared by every instance, yet assigned in the instance constructor, so it is null
    /// until the first instance is created.
    /// </summary>
    private static IDictionary<TargetType, IList<TakeMeThereCallback>> listeners;

    public TakeMeThere()
    {
        listeners = new Dictionary<TargetType, IList<TakeMeThereCallback>>();
    }


    /// <summary>
    /// Returns true when the callback handled the request, which stops any later callbacks from
    /// being called.
    /// </summary>
    public delegate bool TakeMeThereCallback(IDictionary<string, object> targetParams);


    /// <summary>
    /// Keys of the parameter dictionary passed to callbacks.
    /// </summary>
    public static string BUILDING_ID_KEY = "building_id";
    public static string ACTION_KEY = "action";
    public static string LEVEL_KEY = "level";
    public static string CATEGORY_KEY = "category";

    // Actions constants
    public static string COLLECTION_ACTION = "collection";
    public static string TOUR_ACTION = "tour";
    public static string FRIENDS_ACTION = "friends";
    public static string SHOW_IAP_PREMIUM = "show_iap_premium";
    public static string SHOW_IAP_MODAL = "show_iap_modal";
    public static string SHOW_FEEDBACK_ACTION = "show_feedback_modal";
    public static string SHOW_INVITE_ACTION = "show_invite_modal";
    public static string SHOW_PROMOTION_ACTION = "show_promotion_modal";
    public static string FOCUS_ACTION       = "focus";
    public static string SHOW_FRIENDS_LIST  = "show_friends_list";
    public static string SHOW_DAILYSNAP = "show_dailysnap";

    public enum TargetType
    {
        Building,
        Market
    }
    public void RegisterListener(TargetType targetType, TakeMeThereCallback callback)
    {
        // The list is created on the first registration for each target kind.
        if (!listeners.ContainsKey(targetType)){
			listeners[targetType] = new List<TakeMeThereCallback>();
        }

		// Duplicates are not checked, so a callback added twice runs twice.
		listeners[targetType].Add(callback);
    }

	public void DeregisterListener(TargetType targetType, TakeMeThereCallback callback)
	{
		// Indexes the dictionary directly, so deregistering for a target kind that was never
		// registered throws KeyNotFoundException.
		listeners[targetType].Remove(callback);
    }


    public bool GoTo(PBConfig.LockItemConfig lockItem)
    {
        // Defaults to a building target, so lock item types not handled below reach building
        // listeners with empty parameters.
        TargetType targetType = TargetType.Building;
        IDictionary<string, object> targetParams = new Dictionary<string, object>();

        switch ((LockItemType)lockItem.Type)
        { 
        case LockItemType.PicsPerRegion:

            targetParams[BUILDING_ID_KEY]   = lockItem.Value_1;
            // Per-region picture locks point at the building and add the tour action.
            targetParams[ACTION_KEY]        = TOUR_ACTION;
            break;

        case LockItemType.Building:

            targetParams[BUILDING_ID_KEY]   = lockItem.Value_1;
            break;

        case LockItemType.BuildingLevel:

            targetParams[BUILDING_ID_KEY]   = lockItem.Value_1;
            // Value_2 is stored as it is, without conversion.
            targetParams[LEVEL_KEY]         = lockItem.Value_2;
            break;

        case LockItemType.BuildingsType:

            targetType = TargetType.Market;
            // A market target carries a category converted to int instead of a building id; for
            // example "4" becomes 4.
            targetParams[CATEGORY_KEY] = Convert.ToInt32(lockItem.Value_1);
            break;
        }
        

        return NotifyListeners(targetType, targetParams);
    }


    public bool GoTo(string buildingUid, string action)
    {
        TargetType targetType = TargetType.Building;
        IDictionary<string, object> targetParams = new Dictionary<string, object>
        {
            { BUILDING_ID_KEY, buildingUid },
            { ACTION_KEY, action }
        };

        return NotifyListeners(targetType, targetParams);
    }


    public bool NotifyListeners(TargetType targetType, IDictionary<string, object> targetParams)
    {
		// Throws KeyNotFoundException if no listener was ever registered for targetType.
		IList<TakeMeThereCallback> callbacks = listeners[targetType];
		IEnumerator<TakeMeThereCallback> iter = callbacks.GetEnumerator();
        bool finished = false;
        // Stops at the first callback that returns true. Returns false when the list is empty or
        // every callback declines.
        while (!finished && iter.MoveNext())
        {
			TakeMeThereCallback callback = iter.Current;
            finished = callback(targetParams);
        }

        return finished;
    }
}
