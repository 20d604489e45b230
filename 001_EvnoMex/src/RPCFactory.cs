/*
 * Builds the request objects for each server call by name: each static method sets the message
 * name, packs its arguments into a string-keyed parameter dictionary or leaves Params null, and
 * attaches the response callback. The methods share no state and can be called in any order. Each
 * call returns a new request, and none of them sends anything itself.
 */
using System.Collections.Generic;

using PBGame;
using PBConfig;

// RPC message named constructors
// All methods return RPCRequest

public static class RPCFactory
{
	/// <summary>
	/// Takes no arguments, so Params stays null. The callback is optional, so a caller may ignore
	/// the reply.
	/// </summary>
	public static RPCRequest Login(RPCRequest.ResponseCallback callback = null)
	{
		return new RPCRequest{
			Name = "login",
			Params = null,
			Callback = callback,
		};
	}

	/// <summary>
	/// This is the only factory here that sets Override to true. The saved game string is sent
	/// under the key data.
	/// </summary>
	public static RPCRequest SaveGame(string savedGame, RPCRequest.ResponseCallback callback = null)
	{
		return new RPCRequest{
			Name = "saveGame",
			Params = new Dictionary<string, object>
			{
				{ "data", savedGame }
			},
			Override = true,
			Callback = callback,
		};
	}

    /// <summary>
    /// The callback has no default here, so callers must supply one. only_requested is always sent
    /// as true alongside the client config dictionary.
    /// </summary>
    public static RPCRequest Config(Dictionary<string, object> clientConfigs, RPCRequest.ResponseCallback callback)
    {
        return new RPCRequest
        {
            Name = "config",
            Params = new Dictionary<string, object>
			{
                { "client_configs", clientConfigs },
                { "only_requested", true }
			},
            Callback = callback
        };
    }

	/// <summary>
	/// The counts are passed through without any range check. For example, (3, 0, 2) yields
	/// strangers=3, fb=0, fav=2.
	/// </summary>
	public static RPCRequest GetRandomVisits(int strangers, int fb, int fav, RPCRequest.ResponseCallback callback)
	{
		return new RPCRequest
		{
			Name = "social.randomVisits",
			Params = new Dictionary<string, object>
			{
				{ "strangers", strangers },
				{ "fav", fav },
				{ "fb", fb },
			},
			Callback = callback
		};
	}

	public static RPCRequest GetGiftsInfo(IList<PBGift> gifts, RPCRequest.ResponseCallback callback)
	{
		return new RPCRequest
		{
			Name = "giftsInfo",
			Params = null,
			Callback = callback
		};
	}

    /// <summary>
    /// The list is stored by reference, so changes the caller makes to it later are visible through
    /// Params.
    /// </summary>
    public static RPCRequest GetFavoritesInfo(IList<string> users, RPCRequest.ResponseCallback callback)
    {
        return new RPCRequest
        {
            Name = "favoritesInfo",
            Params = new Dictionary<string, object>{
                { "users", users }
            },
            Callback = callback
        };
    }

	public static RPCRequest SendThanks(string userId, RPCRequest.ResponseCallback callback = null)
	{
		return new RPCRequest
		{
			Name = "sendThanks",
			Params = new Dictionary<string, object>{
				{ "userId", userId }
			},
			Callback = callback
		};
	}

	/// <summary>
	/// The receipt and the item dictionaries are sent as given, under the keys receipt and items.
	/// </summary>
	public static RPCRequest VerifyPurchase(string receipt, IList<IDictionary<string, object>> items, RPCRequest.ResponseCallback callback = null)
	{
		return new RPCRequest
		{
			Name = "verifyPurchase",
			Params = new Dictionary<string, object>{
				{ "receipt", receipt },
                { "items", items },
			},
			Callback = callback
		};
	}

    /// <summary>
    /// event_type is always 0 here. The caller's data dictionary is nested as a single value under
    /// data.
    /// </summary>
    public static RPCRequest AskFriendshipBox(Dictionary<string, object> data, RPCRequest.ResponseCallback callback = null)
    {
        return new RPCRequest
        {
            Name = "social.requestFriendBox",
            Params = new Dictionary<string, object>{
                { "event_type", 0 },
                { "data", data }
            },
            Callback = callback
        };
    }

    /// <summary>
    /// fbId is sent under the key to. Both event type integers are forwarded unchanged.
    /// </summary>
    public static RPCRequest AcceptFriendBox(string fbId, int request_event_type, int accept_event_type, List<string> senders, RPCRequest.ResponseCallback callback = null)
    {
        return new RPCRequest
        {
            Name = "social.acceptFriendBox",
            Params = new Dictionary<string, object>
            {
                { "senders", senders },
                { "to", fbId },
                { "request_event_type", request_event_type },
                { "accept_event_type", accept_event_type }
            },
            Callback = callback
        };
    }

    /// <summary>
    /// The value passed as accept_event_type is sent under the key claim_event_type, not
    /// accept_event_type.
    /// </summary>
    public static RPCRequest ClaimFriendBoxReward(string fbId, int request_event_type, int accept_event_type, RPCRequest.ResponseCallback callback = null)
    {
        return new RPCRequest
        {
            Name = "social.claimFriendBox",
            Params = new Dictionary<string, object>
            {
                { "to", fbId },
                { "request_event_type", request_event_type },
                { "claim_event_type", accept_event_type }
            },
            Callback = callback
        };
    }

    /// <summary>
    /// Takes no parameters, so Params is null, as in Login.
    /// </summary>
    public static RPCRequest GetInbox(RPCRequest.ResponseCallback callback = null)
    {
        return new RPCRequest
        {
            Name = "social.getInbox",
            Params = null,
            Callback = callback
        };
    }

    /// <summary>
    /// The notification token string is sent under the key token.
    /// </summary>
    public static RPCRequest SaveNotificationToken(string token, RPCRequest.ResponseCallback callback = null)
    {
        return new RPCRequest
        {
            Name = "saveNotificationToken",
            Params = new Dictionary<string, object> {
                { "token", token }
            },
            Callback = callback
        };
    }
}
