/*
 * Invite window offering Facebook or SMS invites, counting sent invites toward player objectives.
 * If the local user has no Facebook id, the Facebook button first links a Facebook account and
 * only then opens the invite dialog.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

using Social = MinoVo.Social;

public class SocialInviteFriendsController : WindowController
{
	public Button facebookButton;
    public Button smsButton;
    public Button otherButton;

	private PlayerObjectivesManager playerObjectivesManager;

	private void Awake()
	{
		playerObjectivesManager = GeneralManager.Instance.PlayerObjectivesManager;

		// The SMS button replaces the other button only when messaging and telephony are both
		// available.
		bool smsAvailable = NPBinding.Sharing.IsMessagingServiceAvailable();
		smsAvailable &= PlatformUtil.isTelephonyNetworkAvailable();
		smsButton.gameObject.SetActive(smsAvailable);
		otherButton.gameObject.SetActive(!smsAvailable);
	}
	
	public void OnFacebookButton()
	{
		if(!string.IsNullOrEmpty(Social.localUser.facebookId))
		{
			InviteFacebookFriends();
		}
		else
		{
			LoginWithFacebook();
		}
	}

    public void OnSMSButton()
    {
        // The dimmer is hidden on both success and error, and only success adds one to SMS invite
        // progress.
        ActivityDimmer.Show();

		Social.Inbox.SendSMSInvite(
			GeneralManager.Instance.LocalizationManager.getLocalizedText("SMS_APP_TITLE"),
			GeneralManager.Instance.LocalizationManager.getLocalizedText("SMS_APP_DESCRIPTION"),
			GeneralManager.Instance.LocalizationManager.getLocalizedText("SMS_INVITE_BODY"),
			delegate() {
				playerObjectivesManager.TrackProgress(ObjectiveMessages.SMS_INVITE_SENT, 1);
				ActivityDimmer.Hide();
			},
			delegate(Social.Error error) {
				ActivityDimmer.Hide();
			}
		);
    }

	private void LoginWithFacebook()
	{
		ActivityDimmer.Show();
		
		FB.Logout();
		
		Social.localUser.LinkFacebookAccount(
			
			delegate{
				
				// After a successful link the invite dialog opens straight away.
				ActivityDimmer.Hide();
				InviteFacebookFriends();
				
			}, 
			delegate(Social.Error error) {

				ActivityDimmer.Hide();
				// An already-claimed linked account gets its own message; any other error shows
				// the general link-failure text.
				if(error.code == Social.ErrorCode.LinkedAccountAlreadyClaimed)
				{
					GenericModalController.CreateTemporary("SETTINGS_ACCOUNT_LINK_FAILED" , "SETTINGS_FACEBOOK_ALREADYLINKED", null, "OK");
				}
				else
				{
					GenericModalController.CreateTemporary("SETTINGS_ACCOUNT_LINK_FAILED" , "SETTINGS_ACCOUNT_LINK_FAILED_DESC", null, "OK");
				}
			}	
		,false);
	}

	private void InviteFacebookFriends()
	{
		Social.localUser.InviteFacebookFriends(
			GeneralManager.Instance.LocalizationManager.getLocalizedText("FB_INVITE_DESCRIPTION"),
			GeneralManager.Instance.LocalizationManager.getLocalizedText("FB_INVITE_TITLE"),
			delegate(bool success, System.Collections.IList invites) {
				// Only a successful invite with at least one recipient adds progress, by the
				// number of invites.
				if(success && invites.Count > 0) {
					playerObjectivesManager.TrackProgress(ObjectiveMessages.FB_INVITE_SENT, invites.Count);
				}
			}
		);
	}
}
