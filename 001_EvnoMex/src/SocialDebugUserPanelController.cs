/*
 * Debug panel that lists the local user's profile fields. For Facebook, Google and Game Center it
 * shows the linked id and one button. RefreshUserData labels that button Unlink when the id is
 * present and Link when it is null. Each link or unlink success calls RefreshUserData again, so
 * the labels and handlers switch to the new state. Failures appear on SocialDebugController's
 * static notification panel. The panel also offers a Facebook invite and the Google Play
 * achievements screen.
 */
using UnityEngine;
using UnityEngine.UI;
using MinoVo;

public class SocialDebugUserPanelController : MonoBehaviour
{
    public Transform userData;
    public Image profilePicture;

    /// <summary>
    /// Refreshed on every enable; MinoVo.Social.localUser must be set.
    /// </summary>
    void OnEnable()
    {
        RefreshUserData();
    }

    /// <summary>
    /// Looks up children of userData by fixed paths such as "Facebook/Button". Each path must
    /// exist: FindChild returns null otherwise, and the GetComponent call that follows then throws.
    /// </summary>
    private void RefreshUserData()
    {
        // Reads MinoVo.Social.localUser on every call, including the calls made from the link and
        // unlink callbacks.
        userData.FindChild("Name").GetComponent<Text>().text = MinoVo.Social.localUser.name;
        userData.FindChild("Email").GetComponent<Text>().text = MinoVo.Social.localUser.email;
        userData.FindChild("DisplayName").GetComponent<Text>().text = MinoVo.Social.localUser.displayName;
        userData.FindChild("PlayFabID").GetComponent<Text>().text = MinoVo.Social.localUser.playFabId;
        userData.FindChild("CustomID").GetComponent<Text>().text = MinoVo.Social.localUser.customId;

        var facebookidText = userData.FindChild("Facebook/FacebookID").gameObject;
        var facebookButton = userData.FindChild("Facebook/Button").gameObject;
        // Clears earlier handlers first because each refresh adds one. Without this, a click would
        // run the handlers added by every past refresh.
        facebookButton.GetComponent<Button>().onClick.RemoveAllListeners();
        // Only a null id counts as not linked; an empty string still shows Unlink.
        if (MinoVo.Social.localUser.facebookId != null)
        {
            facebookidText.GetComponent<Text>().text = MinoVo.Social.localUser.facebookId;

            facebookButton.GetComponentInChildren<Text>().text = "Unlink";
            facebookButton.GetComponent<Button>().onClick.AddListener(() =>
            {
                // On success the panel refreshes and the button turns to Link. On failure nothing
                // changes except that the error is shown.
                MinoVo.Social.localUser.UnlinkFacebookAccount(
                    () => RefreshUserData(),
                    (error) => {
                        SocialDebugController.notificationPanel.show("Unlink Failed (Facebook)", error.description);
                    });
            });
        }
        else
        {
            // Clears the id text so an id shown before unlinking does not remain.
            facebookidText.GetComponent<Text>().text = "";

            facebookButton.GetComponentInChildren<Text>().text = "Link";
            facebookButton.GetComponent<Button>().onClick.AddListener(() =>
            {
                // On success the panel refreshes, so the new id and the Unlink label appear.
                MinoVo.Social.localUser.LinkFacebookAccount(
                    () => RefreshUserData(),
                    (error) =>
                    {
                        SocialDebugController.notificationPanel.show("Link Failed (Facebook)", error.description);
                    },
                    false);
            });
        }

        // Google repeats the Facebook pattern with its own child paths and calls.
        var googleidText = userData.FindChild("Google/GoogleID").gameObject;
        var googleButton = userData.FindChild("Google/Button").gameObject;
        googleButton.GetComponent<Button>().onClick.RemoveAllListeners();
        if (MinoVo.Social.localUser.googleId != null)
        {
            googleidText.GetComponent<Text>().text = MinoVo.Social.localUser.googleId;

            googleButton.GetComponentInChildren<Text>().text = "Unlink";
            googleButton.GetComponent<Button>().onClick.AddListener(() =>
            {
                MinoVo.Social.localUser.UnlinkGoogleAccount(
                    () => RefreshUserData(),
                    (error) => {
                        SocialDebugController.notificationPanel.show("Unlink Failed (Google)", error.description);
                    });
            });
        }
        else
        {
            googleidText.GetComponent<Text>().text = "";

            googleButton.GetComponentInChildren<Text>().text = "Link";
            googleButton.GetComponent<Button>().onClick.AddListener(() =>
            {
                MinoVo.Social.localUser.LinkGoogleAccount(
                    () => RefreshUserData(),
                    (error) =>
                    {
                        SocialDebugController.notificationPanel.show("Link Failed (Google)", error.description);
                    },
                    false);
            });
            
        }

        // Game Center follows the same pattern, but its link call takes no trailing flag, unlike
        // the Facebook and Google ones.
        var gameCenterIdText = userData.FindChild("GameCenter/GameCenterID").gameObject;
        var gameCenterButton = userData.FindChild("GameCenter/Button").gameObject;
        gameCenterButton.GetComponent<Button>().onClick.RemoveAllListeners();
        if (MinoVo.Social.localUser.gameCenterId != null)
        {
            gameCenterIdText.GetComponent<Text>().text = MinoVo.Social.localUser.gameCenterId;

            gameCenterButton.GetComponentInChildren<Text>().text = "Unlink";
            gameCenterButton.GetComponent<Button>().onClick.AddListener(() =>
            {
                MinoVo.Social.localUser.UnlinkGameCenterAccount(
                    () => RefreshUserData(),
                    (error) => {
                        SocialDebugController.notificationPanel.show("Unlink Failed (GameCenter)", error.description);
                    });
            });
        }
        else
        {
            gameCenterIdText.GetComponent<Text>().text = "";

            gameCenterButton.GetComponentInChildren<Text>().text = "Link";
            gameCenterButton.GetComponent<Button>().onClick.AddListener(() =>
            {
                MinoVo.Social.localUser.LinkGameCenterAccount(
                    () => RefreshUserData(),
                    (error) =>
                    {
                        SocialDebugController.notificationPanel.show("Link Failed (GameCenter)", error.description);
                    });
            });
        }
    }

    public void InviteFacebookFriends()
    {
        // Passes a fixed message and a fixed dialog title to the local user's Facebook invite.
        MinoVo.Social.localUser.InviteFacebookFriends("Come play this game! it's awesome!", "Invite your friends to join you");
    }

    public void ShowGooglePlayAchievementsUI()
    {
        // Calls Google Play Games directly instead of going through MinoVo.Social.
        GooglePlayGames.PlayGamesPlatform.Instance.ShowAchievementsUI();
    }
}
