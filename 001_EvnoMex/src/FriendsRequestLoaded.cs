/*
 * Callback type receiving a FriendRequest list, resolved through using static MinoVo.Social.Inbox.
 */
using System.Collections.Generic;
using static MinoVo.Social.Inbox;

public delegate void FriendsRequestLoaded(List<FriendRequest> friends);
