/*
 * Touching the box opens the explorer gift modal for explorer gifts and the social gift modal for
 * every other type; both setters must run before Touch.
 */
using UnityEngine;
using PBGame;

public class GiftBox : MonoBehaviour, IDialogModalManagerRequired {
    IDialogModalManager dialogModalManager;
    PBGift gift;

    void Awake () {
    }

    void Start () {
    }

    public void SetDialogModalManager(IDialogModalManager manager) {
        dialogModalManager = manager;
    }

    public void SetGift (PBGift gift) {
        this.gift = gift;
    }

    public void Touch () {
        if (gift.Type == PBGiftType.EXPLORER)
            dialogModalManager.ShowExplorerGiftsModal(gift);
        else
            dialogModalManager.ShowSocialGiftsModal(gift);
    }
}
