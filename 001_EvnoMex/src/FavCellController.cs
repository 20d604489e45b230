/*
 * A list cell for one favorite user. It shows the user's name and the time of their last thanks,
 * and forwards clicks on its thanks and remove buttons as events carrying the user id. The owning
 * list subscribes to these events and does the actual work.
 */
using UnityEngine;
using PBGame;
using System;
using System.Collections.Generic;
using MinoVo;
using UnityEngine.UI;

public class FavCellController : MonoBehaviour {
	public Text thanksText;
	public Text nameText;
	public Button thanksButton;
	public Button removeButton;
	
	string userId;
	
	public event SendThanks OnSendThanks;
	public event RemoveFromFavorite OnRemoveFromFavorite;
	
	public delegate void SendThanks(string userId);
	public delegate void RemoveFromFavorite(string userId);
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void SetSocialInfo(SocialUserInfo info) {
		userId = info.UserId;		
		nameText.text  = info.Name;
		thanksText.text = string.Empty;
		
		EventDO thanksData = info.Thanks;		
		// With no Thanks entry at all, the thanks button is disabled.
		if(thanksData != null) {
			Dictionary<string,object> data = (Dictionary<string,object>)thanksData.Data;
			if(data != null) {
				if(data.ContainsKey("LastTime")) {
					// LastTime is treated as a Unix timestamp and converted to a date for display.
					thanksText.text = "Says Thanks on " + Convert.ToInt32(data["LastTime"]).UnixTimeStampToDateTime();
				}
				if(data.ContainsKey("Replied")) {
					// Once the thanks has been replied to, the button is disabled.
					thanksButton.interactable = !Convert.ToBoolean(data["Replied"]);
				}
			}
		} else {
			thanksButton.interactable = false;
		}		
	}
	
	public void ThanksButtonClicked() {
		// The button is disabled before the event is raised, so the same cell cannot send again.
		thanksButton.interactable = false;
		OnSendThanks(userId);
	}
	
	public void RemoveButtonClicked() {
		removeButton.interactable = false;
		OnRemoveFromFavorite(userId);
	}
}
