/*
 * Displays one inbox entry in a UI cell and turns its action button into friendship box events.
 * Init stores the item and fills the cell. RefreshCell picks the title, description and button
 * state from the item's type. OnActionButtonClicked raises the event that matches that type.
 */
using UnityEngine;
using UnityEngine.UI;

public class InboxCellController : MonoBehaviour {
	public RawImage thumbnailImage;
	public Text titleText;
	public Text descriptionText;
	public Text actionButtonText;
	public GameObject actionButton;

	private InboxItem inboxItem;
	private ISocialManager socialManager;

	public delegate void AcceptFriendshipBox (InboxItem item);
	public event AcceptFriendshipBox OnAcceptFriendshipBox;

	public delegate void OpenFriendshipbox (InboxItem item);
	public event OpenFriendshipbox OnOpenFriendshipbox;

	public void Init(ISocialManager socialManager, InboxItem item) {
		this.inboxItem = item;

		RefreshCell ();
	}

	public void RefreshCell() {

		titleText.text = this.inboxItem.Title;
		descriptionText.text = this.inboxItem.Message;

		// Title and Message are the defaults. The request-sent, accepted and claimed types
		// overwrite them with text built from Data["to_name"], so those items need that key.
		switch (this.inboxItem.Type) {
		case InboxType.FRIENDSHIP_BOX_REQUEST_SENT:
			titleText.text = "Help Requested";
			descriptionText.text = string.Format("You request {0}  to send you a friendship box", inboxItem.Data ["to_name"]);
			actionButton.SetActive (false);
			break;
		case InboxType.FRIENDSHIP_BOX_REQUEST_RECEIVED:
			actionButton.SetActive (true);
			actionButtonText.text = "Send";
			break;
		case InboxType.FRIENDSHIP_BOX_ACCEPTED:
			titleText.text = "You got Help";
			descriptionText.text = string.Format ("{0} send you a friendship box", inboxItem.Data ["to_name"]);
			actionButton.SetActive (true);
			actionButtonText.text = "Claim";
			break;
		case InboxType.FRIENDSHIP_BOX_CLAIMED:
			titleText.text = "You got Help";
			descriptionText.text = string.Format ("{0} send you a friendship box", inboxItem.Data ["to_name"]);
			actionButton.SetActive (false);
			break;
		case InboxType.NOTIFICATION:
			break;
		}
	}

	public void OnActionButtonClicked() {
		switch (this.inboxItem.Type) {
		case InboxType.FRIENDSHIP_BOX_REQUEST_RECEIVED:
			if (OnAcceptFriendshipBox != null) {
				OnAcceptFriendshipBox (inboxItem);
			}
			// A received request's cell removes itself after the accept event is raised, even when
			// no handler is subscribed.
			Destroy (gameObject);
			break;
		case InboxType.FRIENDSHIP_BOX_ACCEPTED:
			if (OnOpenFriendshipbox != null) {
				OnOpenFriendshipbox (inboxItem);
			}
			break;
		case InboxType.NOTIFICATION:
			break;
		}			
	}
}
