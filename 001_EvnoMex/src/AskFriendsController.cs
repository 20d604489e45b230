using TouchScript.Gestures.TransformGestures;
using UnityEngine;
using UnityEngine.UI;
using MinoVo;

/// <summary>
/// Screen where the user can ask friendship to other players
/// </summary>
public class AskFriendsController : WindowController {

    /// <summary>
    /// Flavor text button
    /// </summary>
    public Text flavorText;

    // Reference to the facebook controller
    private FacebookController facebookController;

    #region Initialization

    public override void OnShow () {

    }

    /// <summary>
    /// The controller is looked up here because OnEnable runs after Awake and needs it.
    /// </summary>
    private void Awake () {
        // Gets the references
        facebookController = Singleton<GeneralManager>.Instance.GetComponent<FacebookController>();
    }

    private void OnEnable () {
        // Subscribes to the events
        facebookController.OnLoggedIn += OnFacebookLoggedIn;
        // Handlers are added on enable and removed on disable, so a hidden screen gets no
        // callbacks and no handler is added twice.
        facebookController.OnInvitesSent += OnFacebookInvitesSent;
    }

    /// <summary>
    /// The removals must match the additions in OnEnable, or handlers pile up each time the screen
    /// is shown.
    /// </summary>
    protected override void OnDisable () {
        base.OnDisable();
        // Unsubscribes from the events
        facebookController.OnLoggedIn -= OnFacebookLoggedIn;
        facebookController.OnInvitesSent -= OnFacebookInvitesSent;
    }

    #endregion

    #region UI

    /// <summary>
    /// Callback when the user clicks the facebook button
    /// </summary>
    public void OnFacebookButtonClicked () {
        // Logs in
        facebookController.Login();
    }

    #endregion

    #region Callbacks

    /// <summary>
    /// Happens when the user logs in to facebook
    /// </summary>
    private void OnFacebookLoggedIn () {
        // Sends the gift box invitation
        facebookController.ShowAskFriendshipGiftBox();
    }

    /// <summary>
    /// Happens after the invite window disappears
    /// </summary>
    private void OnFacebookInvitesSent () {
    }

    #endregion
}
