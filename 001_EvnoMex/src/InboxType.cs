using PBGame;
using UnityEngine;
using PBConfig;
using Assets.Scripts.Services.ConfigProvider.Interfaces;

/// <summary>
/// The numeric values are stated explicitly, so stored values keep their meaning if entries are
/// reordered.
/// </summary>
public enum InboxType {
    FRIENDSHIP_BOX_REQUEST_SENT = 0, //Friendship box request, sent by player
    FRIENDSHIP_BOX_REQUEST_RECEIVED = 1, //Friendship box request, received from other friend
    FRIENDSHIP_BOX_ACCEPTED = 2, //Friendship accepted
    FRIENDSHIP_BOX_CLAIMED = 3, //Friendship box claimed
    NOTIFICATION = 4 //Notification
}
