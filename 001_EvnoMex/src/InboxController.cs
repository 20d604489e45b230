/*
 * Inbox window that clears its scroll content each time it is shown, collects accepted inbox items
 * and calls SendInboxAccepted when closed. Opening a friendship box looks the gift up by the
 * item's id.
 */
using UnityEngine;
using System.Collections.Generic;
using PBGame;

public class InboxController : WindowController {

	public GameObject cellPrefab;
	public GameObject scrollContent;

	private List<InboxItem> itemsToAccept;

	private IMuseum museum;

	void Awake() {
		museum = GeneralManager.Instance.Player.Museum;
	}

	public override void OnShow() {

		// A new list on every show drops items accepted during an earlier showing.
		itemsToAccept = new List<InboxItem>();

		RefreshScreen();
	}

	public override void OnClose() {
		base.OnClose();

		SendInboxAccepted();
	}

	private void RefreshScreen() {

		ClearCells();

	}

	private void OnAcceptFriendshipBox(InboxItem item) {
		itemsToAccept.Add(item);
	}

	private void OnOpenFriendshipbox(InboxItem item) {

		var gift = museum.GetGiftById(item.Id);

		// When no gift matches the id, the window stays open and no modal appears.
		if (gift != null) {
			Close();

			// The inbox closes first, then the gift modal opens in its place.
			dialogModalManager.ShowSocialGiftsModal(gift);
		}
	}

	private void SendInboxAccepted() {
	}

	private void ClearCells() {
		foreach (Transform child in scrollContent.transform) {
			Destroy(child.gameObject);
		}
	}
}
