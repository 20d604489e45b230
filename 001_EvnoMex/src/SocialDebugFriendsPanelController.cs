/*
 * Each time the panel is enabled it asks the local user to load friends, then rebuilds the scroll
 * list in the callback. Old active cells are destroyed. A new cell is cloned from the prefab for
 * each friend, labeled with the name and PlayFab id, and wired to send that friend a gift.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class SocialDebugFriendsPanelController : MonoBehaviour
{
    public VerticalLayoutGroup scrollViewContent;
    public GameObject friendCellPrefab;

    void OnEnable()
    {
        MinoVo.Social.localUser.LoadFriends((succeded) =>
        {
            // Walks the children backwards and destroys only active ones, so an inactive child
            // such as a hidden template survives. Unity carries out the destruction at the end of
            // the frame.
            for (var i = scrollViewContent.transform.childCount - 1; i >= 0; i--)
            {
                var child = scrollViewContent.transform.GetChild(i);
                if (child.gameObject.activeSelf) Destroy(child.gameObject);
            }

            foreach (var friend in MinoVo.Social.localUser.friends)
            {
                var newCell = (GameObject)GameObject.Instantiate(friendCellPrefab);
                newCell.SetActive(true);
                newCell.transform.FindChild("Name").GetComponent<Text>().text = friend.displayName + "(" + friend.playFabId + ")";

                // A per-iteration copy captured by the closure, so each gift button targets its
                // own friend.
                var toUser = friend;
                newCell.transform.FindChild("GiftButton").GetComponent<Button>().onClick.RemoveAllListeners();
                newCell.transform.FindChild("GiftButton").GetComponent<Button>().onClick.AddListener(() =>
                {
                    // The gift payload carries the sender's display name and thumbnail and the
                    // current timestamp cast to long.
                    MinoVo.Social.Inbox.SendGift(toUser, MinoVo.Social.Inbox.Gift.Create(new Dictionary<string, object>
                    {
                        {"from_name", MinoVo.Social.localUser.displayName},
                        {"from_thumbnail", MinoVo.Social.localUser.thumbnail},
                        {"date", (long)Singleton<GeneralManager>.Instance.TimeManager.CurrentTimeStamp()}
                    }));
                });

                newCell.transform.SetParent(scrollViewContent.transform);
                // Resets the scale after reparenting, because SetParent keeps world scale and can
                // leave the cell scaled by the parent.
                newCell.transform.localScale = Vector2.one;
            }

            // Marks the content's layout for rebuild so the new cells get positioned.
            LayoutRebuilder.MarkLayoutForRebuild(scrollViewContent.GetComponent<RectTransform>());
        });
    }
}
