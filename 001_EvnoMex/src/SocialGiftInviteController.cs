/*
 * Invite card shown after the last gift in the stack. It lets the player invite friends through
 * Facebook or SMS and tracks objective progress for each invite sent.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

using Social = MinoVo.Social;

public class SocialGiftInviteController : WindowController
{
	public Button facebookButton;
    public Button smsButton;
    public Button otherButton;

	private PlayerObjectivesManager playerObjectivesManager;

	private void Awake()
	{
		playerObjectivesManager = GeneralManager.Instance.PlayerObjectivesManager;

		// The SMS button shows only when messaging and the telephony network are both available;
		// otherwise the other button takes its place.
		bool smsAvailable = NPBinding.Sharing.IsMessagingServiceAvailable();
		smsAvailable &= PlatformUtil.isTelephonyNetworkAvailable();
		smsButton.gameObject.SetActive(smsAvailable);
		otherButton.gameObject.SetActive(!smsAvailable);
	}
	
	public void OnFacebookButton()
	{
		Social.localUser.InviteFacebookFriends(
			GeneralManager.Instance.LocalizationManager.getLocalizedText("FB_INVITE_DESCRIPTION"),
			GeneralManager.Instance.LocalizationManager.getLocalizedText("FB_INVITE_TITLE"),
			delegate(bool success, System.Collections.IList invites) {
				// Progress grows by the number of invites sent; a failed or empty invite adds
				// nothing.
				if(success && invites.Count > 0) {
					playerObjectivesManager.TrackProgress(ObjectiveMessages.FB_INVITE_SENT, invites.Count);
				}
			}
		);
	}

    public void OnSMSButton()
    {
        // The dimmer is hidden on both success and error, but only success adds one to SMS invite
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

	public override void OnClose ()
	{
	}
	
	protected override void CreateBackground () {}
	
	protected override bool ShouldCloseWhenTouchingOutside()
	{
		return false;
	}
	
	public override void OnShow ()
	{
		
	}
}
