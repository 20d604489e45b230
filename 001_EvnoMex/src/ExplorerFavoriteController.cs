/*
 * Shows the player's favorite users as a scrolling list of cells and lets each cell send thanks or
 * remove that user. OnShow clears the old cells and asks the RPC service for info on the ids in
 * player.Favorites. OnUsersInfoLoaded then turns the reply into favoriteUsers and builds one cell
 * per user, wiring each cell's events back to SendThanks and RemoveFromFavorite. Player must be
 * set before OnShow runs, because OnShow reads its Favorites.
 */
using UnityEngine;
using System.Collections.Generic;
using MinoVo;
using System;
using System.Linq;

public class ExplorerFavoriteController : WindowController
{
	public GameObject scrollViewContent;

	IPlayer player;

	/// <summary>
	/// Filled only by OnUsersInfoLoaded, so it is null until the first RPC reply arrives.
	/// </summary>
	List<SocialUserInfo> favoriteUsers;
	
	public IPlayer Player {
		set {
			player = value;
		}
	}
	
	void LoadFavoriteData()
	{
		foreach(SocialUserInfo info in favoriteUsers)
		{
			GameObject prefab = Util.LoadPrefab("ExplorerFavorite_Cell");
			GameObject cell = Util.AddChild(scrollViewContent, prefab);
			FavCellController ctrl = cell.GetComponent<FavCellController>();		
			ctrl.SetSocialInfo(info);
			ctrl.OnSendThanks += SendThanks;
			ctrl.OnRemoveFromFavorite += RemoveFromFavorite;
		}
	}
	
	void SendThanks(string UserId)
	{
		RPCService rpcService = Singleton<GeneralManager>.Instance.GetComponent<RPCService>();
		rpcService.AddRequest(RPCFactory.SendThanks(UserId,null));
		rpcService.DoAllRequests(null);
	}
	
	void RemoveFromFavorite(string UserId)
	{
		player.Favorites.Remove(UserId);
		
		// SingleOrDefault throws if more than one entry has this id, and returns null when none
		// does.
		SocialUserInfo info = favoriteUsers.SingleOrDefault(x=>UserId.Equals(x.UserId));
		if(info!=null)
		{
			favoriteUsers.Remove(info);
			// The whole list is rebuilt from favoriteUsers instead of removing a single cell.
			ClearScrollData();
			LoadFavoriteData();
		}
	}	
	
	void ClearScrollData()
	{
		// Walks the children from last to first by index and destroys every one.
		for(int i = scrollViewContent.transform.childCount-1; i>= 0 ; --i)
		{
			Destroy(scrollViewContent.transform.GetChild(i).gameObject);
		}
	}
	
	void OnUsersInfoLoaded(RPCResponse response)
	{
		favoriteUsers = new List<SocialUserInfo>();
		// The reply is expected to be a list of dictionaries, one per user. A different shape
		// makes these casts throw.
		List<object> list = (List<object>)response.Result;
		foreach(object o in list)
		{
			Dictionary<string, object> dictionary = (Dictionary<string, object>) o;
			favoriteUsers.Add(new SocialUserInfo(dictionary));
		}
		LoadFavoriteData();
	}

	public override void OnShow ()
	{
		ClearScrollData();
		
		RPCService rpcService = Singleton<GeneralManager>.Instance.GetComponent<RPCService>();
		rpcService.AddRequest(RPCFactory.GetFavoritesInfo(player.Favorites, OnUsersInfoLoaded));
		rpcService.DoAllRequests(null);
	}
}
