/*
 * Debug leaderboard panel. On Start it puts the configured toggles in one group that keeps exactly
 * one on, then loads the "AlbumScore" leaderboard for the first entry. After that it reloads the
 * board for whichever type's toggle turns on. Each load replaces the scroll view's cells with one
 * cell per player, showing a picture, a name and four stat counters read from the player's stats
 * by key.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

using MinoVo;
using LeaderboardType = MinoVo.Social.LeaderboardType;
using LeaderboardPlayerStats = MinoVo.Social.LeaderboardPlayerStats;

public class SocialDebugLeaderboardsPanelController : MonoBehaviour 
{
    /// <summary>
    /// Serializable, so each pairing of a leaderboard type with its toggle can be set in the
    /// Inspector.
    /// </summary>
    [Serializable]
    public class Leaderboard
    {
        public LeaderboardType type;
        public Toggle toggle;
    }

    public List<Leaderboard> leaderboards;
    public ScrollRect leaderboardScrollRect;
    public GameObject leaderboardUserStatPrefab;
    void Start()
    {
        ToggleGroup toggleGroup = gameObject.AddComponent<ToggleGroup>();
        // With allowSwitchOff false the group keeps one toggle on, so turning one on turns the
        // previous one off.
        toggleGroup.allowSwitchOff = false;
        foreach (var leaderboard in leaderboards)
        {
            toggleGroup.RegisterToggle(leaderboard.toggle);
            leaderboard.toggle.group = toggleGroup;

            // Copied to a local so each listener captures its own type rather than the loop
            // variable.
            var leaderboardType = leaderboard.type;

            leaderboard.toggle.onValueChanged.AddListener((active) =>
            {
                onToggle(leaderboardType, active);
            });
        }
        // Marks the first toggle as the active one. The leaderboards list must hold at least one
        // entry or this indexing throws.
        toggleGroup.NotifyToggleOn(leaderboards[0].toggle);

        // The first board is requested directly at start rather than through onToggle.
        MinoVo.Social.Leaderboard.GetLeaderboard(leaderboards[0].type, "AlbumScore", OnLeaderboardLoaded);

    }

    void Destroy()
    {
    }

    /// <summary>
    /// Ignores the off event fired by the toggle being switched away from, so each switch makes one
    /// request.
    /// </summary>
    void onToggle(LeaderboardType type, bool active)
    {
        if (active)
        {
            MinoVo.Social.Leaderboard.GetLeaderboard(type, "AlbumScore", OnLeaderboardLoaded);
            Debug.Log(type.ToString());
        }
    }

    void OnLeaderboardLoaded(List<LeaderboardPlayerStats> leaderboard)
    {
        // Destroy existing cells
        foreach (Transform cell in leaderboardScrollRect.content.transform)
        {
            Destroy(cell.gameObject);
        }

        // Create cells from leaderboard
        foreach (var playerStats in leaderboard)
        {
            var cell = Instantiate(leaderboardUserStatPrefab) as GameObject;
            cell.transform.SetParent(leaderboardScrollRect.content.transform);
            cell.transform.localScale = Vector2.one;

            // The profile picture loads only when a thumbnail URL is present; otherwise the
            // prefab's image stays.
            if (!string.IsNullOrEmpty(playerStats.user.thumbnail))
            {
                cell.FindInChildren("ProfilePicture").GetComponent<AsyncImage>().Load(playerStats.user.thumbnail);
            }

            cell.FindInChildren("Name").GetComponent<Text>().text = playerStats.user.displayName;

            // Each counter is looked up in playerStats.stats under the ToString name of an enum
            // value, and its text shows what the variable holds after TryGetValue.
            int pictures = -1;
			playerStats.stats.TryGetValue(PlayerCounters.TotalCaptainPictures.ToString(), out pictures);
			cell.FindInChildren("PicsText").GetComponent<Text>().text = pictures.ToString();

            int masteries = -1;
			playerStats.stats.TryGetValue(PlayerQuestManager.Quests.TotalMasteries.ToString(), out masteries);
			cell.FindInChildren("MasteriesText").GetComponent<Text>().text = masteries.ToString();

            int tails = 0;
			playerStats.stats.TryGetValue(PlayerCounters.TimesTailKnockedDown.ToString(), out tails);
			cell.FindInChildren("TailsText").GetComponent<Text>().text = tails.ToString();

            int total = 0;
            // The Total column uses the name of the persistent-stat achievement type as its key.
            playerStats.stats.TryGetValue(PBConfig.Achievement.Type.C_ACH_PERSISTENTSTAT.ToString(), out total);
            cell.FindInChildren("Total").GetComponent<Text>().text = total.ToString();
        }
    }
}
