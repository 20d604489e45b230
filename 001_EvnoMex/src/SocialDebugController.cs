/*
 * Debug screen whose buttons log in through Facebook, Google or Game Center via
 * MinoVo.Social.Authorizer. Each login reports success or failure on the shared static
 * notification panel. On success it also enables the user button, whose label then shows the local
 * user's name and PlayFab id.
 */
using UnityEngine;
using UnityEngine.UI;
using Amazon;
using Amazon.S3;
using MinoVo;
using User = MinoVo.Social.User;
using Error = MinoVo.Social.Error;

public class SocialDebugController : MonoBehaviour
{
    /// <summary>
    /// Static, so the debug panels reach it without a reference. The login callbacks here and
    /// SocialDebugUserPanelController call show on it, so it must be assigned before any of them
    /// run.
    /// </summary>
    public static SocialDebugNotificationPanelController notificationPanel;

    public Button bnLoginWithFacebook;
    public Button bnLoginWithGoogle;
    public Button bnLoginWithGameCenter;
    public Button bnUser;

    void Start()
    {
        // At start the user button is enabled only if a local user already exists.
        setUserButtonInteractable(MinoVo.Social.localUser != null);
    }

    public void OnLoginWithFacebookClick()
    {
        MinoVo.Social.Authorizer.LoginWithFacebook(
            (User user) =>
            {
                notificationPanel.show("Login Success", "User logged in with Facebook successfully.", null);
                // setUserButtonInteractable(true) reads MinoVo.Social.localUser, so the user must
                // already be set when this success callback runs.
                setUserButtonInteractable(true);
            },
            (Error error) =>
            {
                notificationPanel.show("Login Failed", "Error: " + error.description, null);
            },
            false);
    }

    public void OnLoginWithGoogleClick()
    {
        MinoVo.Social.Authorizer.LoginWithGoogle(
            (User user) =>
            {
                notificationPanel.show("Login Success", "User logged in with Google successfully.", null);
                setUserButtonInteractable(true);
            },
            (Error error) =>
            {
                notificationPanel.show("Login Failed", "Error: " + error.description, null);
            },
            false);
    }

    public void OnLoginWithGameCenterClick()
    {
        MinoVo.Social.Authorizer.LoginWithGameCenter(
            (User user) =>
            {
                notificationPanel.show("Login Success", "User logged in with GameCenter successfully.", null);
                setUserButtonInteractable(true);
            },
            (Error error) =>
            {
                notificationPanel.show("Login Failed", "Error: " + error.description, null);
            },
            false);
    }

    void setUserButtonInteractable(bool interactable)
    {
        // An inactive user button is left untouched, so neither its interactable state nor its
        // label changes while it is hidden.
        if (bnUser.gameObject.activeInHierarchy)
        {
            bnUser.interactable = interactable;
            // Requires MinoVo.Social.localUser to be set when true.
            if (interactable)
            {
                // Example: a user named "player1" with PlayFab id "X9" gives the label "User:
                // player1(X9)".
                bnUser.GetComponentInChildren<Text>().text = "User: " + MinoVo.Social.localUser.name +
                "(" + MinoVo.Social.localUser.playFabId + ")";
            }
            else
            {
                bnUser.GetComponentInChildren<Text>().text = "User";
            }
        }
    }
}
