/*
 * Shows a box object in the world for each gift of the museum and keeps a map from each gift to
 * its spawned object. Start spawns boxes for gifts that are in the NEW state. While the component
 * is enabled, NotificationCenter events spawn a box when a gift is added, destroy it when the gift
 * is claimed, and move the camera to it on request. SetMuseum and SetDialogModalManager must run
 * before Start, because UpdateGifts reads the museum and each new box gets the dialog modal
 * manager when it is created.
 */
using PBGame;
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class GiftsManager : MonoBehaviour, IMuseumRequired, IDialogModalManagerRequired
{
    private static string GIFT_PREFAB = "Gift_Box_P";
    private static string FRIENDSHIP_GIFT_PREFAB = "Friend_Gift_Box_P";

    private IMuseum museum;
    /// <summary>
    /// Parent object for all spawned boxes, created in Awake under this component's transform.
    /// </summary>
    private GameObject giftsContainer;
    /// <summary>
    /// Keyed by gift object; the claim and camera handlers use the indexer, so a gift without a
    /// spawned box throws KeyNotFoundException there.
    /// </summary>
    private Dictionary<PBGift, GameObject> giftViewMapping;
    private IDialogModalManager dialogModalManager;

    public void SetDialogModalManager(IDialogModalManager manager)
    {
        dialogModalManager = manager;
    }

    public void SetMuseum(IMuseum museum)
    {
        this.museum = museum;
    }

    void Awake()
    {
        // Placed at the manager's own origin with no local rotation, so boxes at their stored
        // positions are laid out relative to the manager's parent space.
        giftsContainer = new GameObject("__Gifts_Container__");
        giftsContainer.transform.parent = this.transform;
        giftsContainer.transform.localPosition = Vector3.zero;
        giftsContainer.transform.localRotation = Quaternion.identity;

        giftViewMapping = new Dictionary<PBGift, GameObject>();
    }

	void Start ()
    {
        UpdateGifts();
	}

    /// <summary>
    /// Handlers are attached on enable and removed in OnDisable, so a disabled or destroyed manager
    /// receives no gift events.
    /// </summary>
    void OnEnable()
    {
        NotificationCenter.OnGiftAdded += OnGiftAdded;
        NotificationCenter.OnGiftClaimed += OnGiftClaimed;
        NotificationCenter.OnMoveCameraToGift += OnMoveCameraToGift;
    }

    void OnDisable()
    {
        NotificationCenter.OnGiftAdded -= OnGiftAdded;
        NotificationCenter.OnGiftClaimed -= OnGiftClaimed;
        NotificationCenter.OnMoveCameraToGift -= OnMoveCameraToGift;
    }

    public void OnGiftAdded(PBGift gift)
    {
        AddGiftPrefab(gift);
    }

    public void OnGiftClaimed(PBGift gift)
    {
        // The box is destroyed first and then its entry is removed, so the map never keeps an
        // entry for a destroyed box.
        UnityEngine.Object.Destroy(giftViewMapping[gift]);
        giftViewMapping.Remove(gift);
    }

    public void OnMoveCameraToGift(PBGift gift)
    {
        GameObject go = giftViewMapping[gift];
        // Focuses on the box's current world position.
        NotificationCenter.TriggerOnCameraFocus(go.transform.position, null, 40f);
    }

    private void UpdateGifts()
    {
        IList<PBGift> gifts = museum.Gifts;
        foreach (var gift in gifts)
        {
            // Only gifts in the NEW state get a box at start; gifts in any other state are
            // skipped.
            if (gift.State == (int) PBGift.E_STATE.NEW)
            {
                AddGiftPrefab(gift);
            }
        }
    }

    private void AddGiftPrefab(PBGift gift)
    {
        // A gift with no stored position gets one from FindGiftPosition, and the result is written
        // back onto the gift.
        if (gift.Position == null)
        {
            gift.Position = FindGiftPosition();
        }

        // Position holds x, y and z at indices 0, 1 and 2.
        Vector3 position = new Vector3(gift.Position[0], gift.Position[1], gift.Position[2]);
        string prefabName = GIFT_PREFAB;

        // Friendship gifts use their own prefab; every other type uses the default box.
        if (gift.Type == (int) PBGift.E_TYPE.FRIENDSHIP)
        {
            prefabName = FRIENDSHIP_GIFT_PREFAB;
        }

        // The prefab is loaded from Resources by name, spawned at the gift's position with no
        // rotation, and then moved under the container.
        GameObject gameObject 
            = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load(prefabName), position, Quaternion.identity) as GameObject;
        gameObject.transform.parent = giftsContainer.transform;

        GiftBox giftBox = gameObject.GetComponent<GiftBox>();
        giftBox.SetGift(gift);
        giftBox.SetDialogModalManager(dialogModalManager);

        // The indexer overwrites any existing entry for the same gift instead of throwing.
        giftViewMapping[gift] = gameObject;
    }

    private List<float> FindGiftPosition()
    {
        return null;
    }
}
