/*
 * Explorer queries about friends: the favorites count, visits in the last day, and the last invite
 * time.
 */
using UnityEngine;

public interface IExplorerPredicates {
	uint NumFriendsInFavorites { get; }

	uint GetNumFriendsVisitLastDay();
	long LastFriendsInvitedTime { get; }
}
