/*
 * Lets the player link Facebook, Game Center or Google to the current social user, or, once the
 * recover button is pressed, use one of them to load a different saved game. OnEnable shows the
 * platform buttons only when a social user exists, with Game Center never shown on Android, and
 * then labels each button as linked or unlinked. The recoverMode flag is set by OnRecoverButton
 * and cleared in OnDisable. Each platform handler branches on that flag. In recover mode, a
 * successful platform login leads to a confirmation popup, then a social login, then a game
 * restart under the recovered user id, unless that id is the current one.
 */
using MinoVo;
using Authorizer = MinoVo.Social.Authorizer;
using UnityEngine;
using UnityEngine.UI;

public class SocialLoginController : WindowController
{
	public bool showRecoverButton = true;

	public Button facebookButton;

	public Button gameCenterButton;

	public Button googleButton;

	public GameObject recoverAccountButton;

	public LocalizedText accountTitle;

	public LocalizedText accountDesc;

	public bool openProfileSetupOnLogin;

	private bool recoverMode;

	private void Start()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			gameCenterButton.gameObject.SetActive(false);
		}
	}

	private void OnEnable()
	{
		recoverAccountButton.gameObject.SetActive(showRecoverButton);
		if (googleButton.gameObject.activeInHierarchy)
		{
			// These labels are set only on buttons already active. Buttons activated further down
			// get their labels from SetupButtons.
			googleButton.GetComponentInChildren<LocalizedText>().SetTextId("SOCIAL_LOGIN_GOOGLE");
		}
		if (gameCenterButton.gameObject.activeInHierarchy)
		{
			gameCenterButton.GetComponentInChildren<LocalizedText>().SetTextId("SOCIAL_LOGIN_GAMECENTER");
		}
		if (facebookButton.gameObject.activeInHierarchy)
		{
			facebookButton.GetComponentInChildren<LocalizedText>().SetTextId("SOCIAL_LOGIN_FACEBOOK");
		}
		// With no social user, no linking or recovery button is offered at all.
		if (MinoVo.Social.localUser != null)
		{
			facebookButton.gameObject.SetActive(true);
			googleButton.gameObject.SetActive(true);
			recoverAccountButton.gameObject.SetActive(showRecoverButton && true);
			if (Application.platform != RuntimePlatform.Android)
			{
				gameCenterButton.gameObject.SetActive(true);
			}
			SetupButtons();
			if (showRecoverButton)
			{
				accountTitle.SetTextId("ACCOUNT_LOGIN_TITLE");
				accountDesc.SetTextId("ACCOUNT_LOGIN_DESC");
			}
		}
		else
		{
			facebookButton.gameObject.SetActive(false);
			gameCenterButton.gameObject.SetActive(false);
			googleButton.gameObject.SetActive(false);
			recoverAccountButton.gameObject.SetActive(false);
		}
	}

	private void SetupButtons()
	{
		// A button counts as linked only if it is active and the user holds a non-empty id for
		// that platform. Inactive buttons always get the unlinked style.
		if (facebookButton.gameObject.activeInHierarchy && !string.IsNullOrEmpty(MinoVo.Social.localUser.facebookId))
		{
			SetLinkedButton(facebookButton, "SOCIAL_LOGIN_FACEBOOK_LINKED");
		}
		else
		{
			SetUnlinkedButton(facebookButton, "SOCIAL_LOGIN_FACEBOOK");
		}
		if (gameCenterButton.gameObject.activeInHierarchy && !string.IsNullOrEmpty(MinoVo.Social.localUser.gameCenterId))
		{
			SetLinkedButton(gameCenterButton, "SOCIAL_LOGIN_GAMECENTER_LINKED");
		}
		else
		{
			SetUnlinkedButton(gameCenterButton, "SOCIAL_LOGIN_GAMECENTER");
		}
		if (googleButton.gameObject.activeInHierarchy && !string.IsNullOrEmpty(MinoVo.Social.localUser.googleId))
		{
			// A linked Google button stays clickable and turns red, because pressing it offers to
			// unlink. Linked Facebook and Game Center buttons are disabled instead.
			SetLinkedButton(googleButton, "SOCIAL_LOGOUT_GOOGLE", false, Color.red);
		}
		else
		{
			SetUnlinkedButton(googleButton, "SOCIAL_LOGIN_GOOGLE");
		}
	}

	/// <summary>
	/// Sets interactable to the opposite of disable, and applies a fixed default label color when
	/// none is given.
	/// </summary>
	private void SetLinkedButton(Button button, string textId, bool disable = true, Color? color = null)
	{
		if (button != null)
		{
			button.interactable = !disable;
			LocalizedText label = button.GetComponentInChildren<LocalizedText>();
			if (label != null)
			{
				if (!color.HasValue)
				{
					color = new Color(0.1882353f, 0.84705883f, 12f / 17f);
				}
				label.color = color.Value;
				label.SetTextId(textId);
			}
		}
	}

	/// <summary>
	/// Changes only the label and its color. interactable is left as it was.
	/// </summary>
	private void SetUnlinkedButton(Button button, string textId)
	{
		if (button != null)
		{
			LocalizedText label = button.GetComponentInChildren<LocalizedText>();
			if (label != null)
			{
				label.color = new Color(0.58431375f, 0.49019608f, 0.29411766f);
				label.SetTextId(textId);
			}
		}
	}

	protected override void OnDisable()
	{
		base.OnDisable();
		recoverMode = false;
	}

	private void LogLinkAccount(string platform)
	{
	}

	private void LogUnlinkAccount(string platform)
	{
	}

	private void LogRecoverAccount(string platform)
	{
	}

	public void OnFacebookButton()
	{
		ActivityDimmer.Show();
		// Any current Facebook session is logged out before both the recover and link paths.
		FB.Logout();
		if (recoverMode)
		{
			Authorizer.FacebookLogin(delegate
			{
				RecoverGameFromFacebook();
			}, delegate
			{
				ActivityDimmer.Hide();
				GenericModalController.CreateTemporary("SETTINGS_LOGIN_FAILED", "SETTINGS_LOGIN_FAILED_DESC", null, "OK");
			});
		}
		else
		{
			Singleton<GeneralManager>.Instance.SocialManager.LinkFacebookAccount(delegate
			{
				AccountLinkSucceded();
			}, delegate(int error)
			{
				// The link failure callback passes its int straight to
				// AccountLinkFailedAlreadyLinked, which compares it to 1.
				AccountLinkFailedAlreadyLinked(error);
			});
		}
	}

	public void OnGameCenterButton()
	{
		ActivityDimmer.Show();
		if (recoverMode)
		{
			UnityEngine.Social.localUser.Authenticate(delegate(bool succeded)
			{
				if (succeded)
				{
					RecoverGameFromGameCenter();
				}
				else
				{
					ActivityDimmer.Hide();
					GenericModalController.CreateTemporary("SETTINGS_LOGIN_FAILED", "SETTINGS_LOGIN_FAILED_DESC", null, "OK");
				}
			});
		}
		else
		{
			Singleton<GeneralManager>.Instance.SocialManager.LinkGameCenterAccount(delegate
			{
				AccountLinkSucceded();
			}, delegate(int error)
			{
				AccountLinkFailedAlreadyLinked(error);
			});
		}
	}

	public void OnGoogleButton()
	{
		ActivityDimmer.Show();
		if (recoverMode)
		{
			// An already authenticated Play Games user skips the Authenticate prompt.
			if (GooglePlayGames.PlayGamesPlatform.Instance.localUser != null && GooglePlayGames.PlayGamesPlatform.Instance.localUser.authenticated)
			{
				RecoverGameFromGoogle();
			}
			else
			{
				GooglePlayGames.PlayGamesPlatform.Instance.Authenticate(delegate(bool success)
				{
					if (success)
					{
						RecoverGameFromGoogle();
					}
					else
					{
						ActivityDimmer.Hide();
						GenericModalController.CreateTemporary("SETTINGS_LOGIN_FAILED", "SETTINGS_LOGIN_FAILED_DESC", null, "OK");
					}
				});
			}
		}
		else if (string.IsNullOrEmpty(MinoVo.Social.localUser.googleId))
		{
			Singleton<GeneralManager>.Instance.SocialManager.LinkGoogleAccount(delegate
			{
				AccountLinkSucceded();
			}, delegate(int error)
			{
				AccountLinkFailedAlreadyLinked(error);
			});
		}
		else
		{
			ActivityDimmer.Hide();
			GenericModalController.CreateTemporary("SETTINGS_ACCOUNT_LOGOUT", "SETTINGS_ACCOUNT_GOOGLE_LOGOUT", delegate(int button)
			{
				// Index 1 confirms the logout. Any other index leaves the account linked.
				if (button == 1)
				{
					ActivityDimmer.Show();
					MinoVo.Social.localUser.UnlinkGoogleAccount(delegate
					{
						ActivityDimmer.Hide();
						// After unlinking, SetupButtons sees an empty googleId and restores the
						// unlinked label.
						SetupButtons();
						LogUnlinkAccount("Google");
						NotificationCenter.TriggerOnGooglePlayLogout();
					}, delegate
					{
						ActivityDimmer.Hide();
						GenericModalController.CreateTemporary("SETTINGS_ACCOUNT_UNLINK_FAILED", "SETTINGS_ACCOUNT_UNLINK_FAILED_DESC", null, "OK");
					});
				}
			}, "SETTINGS_ACCOUNT_LOGOUT_OK", "SETTINGS_ACCOUNT_LOGOUT_CANCEL");
		}
	}

	public void OnRecoverButton()
	{
		// Recovery is entered once per showing. OnDisable resets recoverMode, but this button
		// stays hidden until OnEnable shows it again.
		recoverAccountButton.gameObject.SetActive(false);
		if (facebookButton.gameObject.activeInHierarchy)
		{
			SetRecoverButton(facebookButton, "SOCIAL_RECOVER_FACEBOOK");
		}
		if (gameCenterButton.gameObject.activeInHierarchy)
		{
			SetRecoverButton(gameCenterButton, "SOCIAL_RECOVER_GAMECENTER");
		}
		if (googleButton.gameObject.activeInHierarchy)
		{
			SetRecoverButton(googleButton, "SOCIAL_RECOVER_GOOGLE");
		}
		accountTitle.SetTextId("SOCIAL_RECOVER_TITLE");
		accountDesc.SetTextId("SOCIAL_RECOVER_DESC");
		recoverMode = true;
	}

	private void SetRecoverButton(Button button, string textId)
	{
		// Re-enables buttons that SetLinkedButton may have disabled, so a linked platform can
		// still be used for recovery.
		button.interactable = true;
		button.GetComponentInChildren<LocalizedText>().SetTextId(textId);
		button.GetComponentInChildren<LocalizedText>().color = new Color(0.58431375f, 0.49019608f, 0.29411766f);
	}

	private void RecoverGameFromUserId(string userId)
	{
		ActivityDimmer.Hide();
		// Recovering into the id already in use only shows a message and does not restart.
		if (userId == RPCService.GetUID())
		{
			ShowRecoverSameGame();
			return;
		}
		PicSync.EnableFeature();
		// The new user id is set before the restart, so the game restarts with the recovered
		// account.
		MultiDevice.SetUserId(userId);
		GeneralManager.Restart();
	}

	private void RecoverGameFromFacebook()
	{
		// Confirms that a social user exists for this Facebook id before any warning or login. The
		// loaded user itself is not used.
		MinoVo.Social.User.LoadUserFromFacebookId(FB.UserId, delegate(MinoVo.Social.User tempUser)
		{
			RecoverPopup(delegate
			{
				ActivityDimmer.Show();
				Authorizer.LoginWithFacebook(delegate
				{
					RecoverGameFromUserId(MinoVo.Social.localUser.customId);
					LogRecoverAccount("FB");
				}, delegate
				{
					ActivityDimmer.Hide();
					GenericModalController.CreateTemporary("SETTINGS_LOGIN_FAILED", "SETTINGS_LOGIN_FAILED_DESC", null, "OK");
				});
			});
		}, delegate(MinoVo.Social.Error error)
		{
			ActivityDimmer.Hide();
			// AccountNotFound means no saved game is linked to this platform account. Every other
			// error is reported as a plain login failure.
			if (error.code == MinoVo.Social.ErrorCode.AccountNotFound)
			{
				GenericModalController.CreateTemporary("SETTINGS_RECOVER_NOTLINKED", "SETTINGS_RECOVER_NOTLINKED_DESC", null, "OK");
			}
			else
			{
				GenericModalController.CreateTemporary("SETTINGS_LOGIN_FAILED", "SETTINGS_LOGIN_FAILED_DESC", null, "OK");
			}
		});
	}

	private void RecoverGameFromGameCenter()
	{
		MinoVo.Social.User.LoadUserFromGameCenterId(UnityEngine.Social.localUser.id, delegate(MinoVo.Social.User tempUser)
		{
			RecoverPopup(delegate
			{
				ActivityDimmer.Show();
				Authorizer.LoginWithGameCenter(delegate
				{
					RecoverGameFromUserId(MinoVo.Social.localUser.customId);
					LogRecoverAccount("GameCenter");
				}, delegate
				{
					ActivityDimmer.Hide();
					GenericModalController.CreateTemporary("SETTINGS_LOGIN_FAILED", "SETTINGS_LOGIN_FAILED_DESC", null, "OK");
				});
			});
		}, delegate(MinoVo.Social.Error error)
		{
			ActivityDimmer.Hide();
			if (error.code == MinoVo.Social.ErrorCode.AccountNotFound)
			{
				GenericModalController.CreateTemporary("SETTINGS_RECOVER_NOTLINKED", "SETTINGS_RECOVER_NOTLINKED_DESC", null, "OK");
			}
			else
			{
				GenericModalController.CreateTemporary("SETTINGS_LOGIN_FAILED", "SETTINGS_LOGIN_FAILED_DESC", null, "OK");
			}
		});
	}

	private void RecoverGameFromGoogle()
	{
		// Google has no lookup step: the warning comes first, and a missing link shows up as an
		// AccountNotFound error from the login.
		RecoverPopup(delegate
		{
			ActivityDimmer.Show();
			Authorizer.LoginWithGoogle(delegate
			{
				RecoverGameFromUserId(MinoVo.Social.localUser.customId);
				LogRecoverAccount("Google");
			}, delegate(MinoVo.Social.Error error)
			{
				ActivityDimmer.Hide();
				if (error.code == MinoVo.Social.ErrorCode.AccountNotFound)
				{
					GenericModalController.CreateTemporary("SETTINGS_RECOVER_NOTLINKED", "SETTINGS_RECOVER_NOTLINKED_DESC", null, "OK");
				}
				else
				{
					GenericModalController.CreateTemporary("SETTINGS_LOGIN_FAILED", "SETTINGS_LOGIN_FAILED_DESC", null, "OK");
				}
			});
		});
	}

	private void RecoverPopup(UnityEngine.Events.UnityAction onContinue)
	{
		// The dimmer is hidden while the warning waits for the player. Only index 1 runs
		// onContinue, and any other choice does nothing.
		ActivityDimmer.Hide();
		GenericModalController.CreateTemporary("SETTINGS_RECOVER_WARNING", "SETTINGS_RECOVER_WARNING_DESC", delegate(int buttonIndex)
		{
			if (buttonIndex == 1)
			{
				onContinue();
			}
		}, "CONTINUE", "CANCEL");
	}

	private void ShowRecoverSameGame()
	{
		GenericModalController.CreateTemporary("SETTINGS_RECOVER_SAME", "SETTINGS_RECOVER_SAME_DESC", null, "OK");
	}

	private void AccountLinkSucceded()
	{
		SetupButtons();
		// With openProfileSetupOnLogin set, a successful link closes this window and opens profile
		// setup. Otherwise the window stays open with refreshed buttons.
		if (openProfileSetupOnLogin)
		{
			Close();
			DialogModalManager.instance.ShowSocialSetupProfileModal();
		}
	}

	private void AccountLinkFailedAlreadyLinked(int buttonIndex)
	{
		// A value of 1 closes this window and opens the account info.
		if (buttonIndex == 1)
		{
			Close();
			DialogModalManager.instance.ShowAccountInfo();
		}
	}
}
