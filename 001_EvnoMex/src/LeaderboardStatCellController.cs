/*
 * Fills one leaderboard row from an index into the active leaderboard of the parent
 * SocialLeaderboardController. It sets the thumbnail, using the parent's shared sprite cache when
 * possible and filling that cache after a load, then the name, three stats and a rank badge. On
 * the local user's row it plays an up or down arrow animation by comparing the stored last
 * position with the current one. Awake must cache the animator before ScrollCellIndex runs, and
 * OnDisable undoes the badge and thumbnail so a reused cell starts blank.
 */
using UnityEngine;
using System.Collections.Generic;
using static MinoVo.Social;
using PBGame;
using UnityEngine.UI;

public class LeaderboardStatCellController : MonoBehaviour {
    public AsyncImage thumbnail;
    public Image thumbnailImage;
    public Text nameText;
    public Text totalPicturesText;
    public Text totalMasteriesText;
    public Text scoreText;
    public GameObject arrows;
    public List<GameObject> rankObjects;

    [HideInInspector]
    public int position;

    private Animator animator ;

    public void ScrollCellIndex(int idx) {
        // Resets the animator to its first frame so a reused cell doesn't keep the arrow state
        // from its previous row.
        animator.Play("Leaderboard_TopController_Initial",0,0);
        SocialLeaderboardController leaderboardController = GetComponentInParent<SocialLeaderboardController>();
        List<LeaderboardPlayerStats> people =  GeneralManager.Instance.SocialManager.GetLeaderboard(leaderboardController.activeLeaderboardType);

        LeaderboardPlayerStats person = people[idx];
        position = idx+1;

        // Thumb
        string thumbnailPath = person.user.thumbnail;
        if (!string.IsNullOrEmpty(thumbnailPath)) {
            // A cache hit sets the Image directly. A miss loads through AsyncImage and stores the
            // sprite, so later rows with the same path skip the load.
            if (leaderboardController.picturesCache.ContainsKey(thumbnailPath)) {
                thumbnailImage.sprite = leaderboardController.picturesCache[thumbnailPath];
                thumbnailImage.enabled = true;
            } else { 
                thumbnail.Load(thumbnailPath, delegate(Sprite sprite) {
                    leaderboardController.picturesCache[thumbnailPath] = sprite;
                });
            }
        }

        // Name
        nameText.text = person.user.displayName;

        // Pictures
        int pictures = -1;
        // If stats is a standard Dictionary, a missing key sets the out value to 0, so the -1
        // start never shows.
        person.stats.TryGetValue("TotalCaptainPictures", out pictures);
        totalPicturesText.text = pictures.ToString();

        // Masteries
        int masteries = -1;
        person.stats.TryGetValue("TotalMasteries", out masteries);
        totalMasteriesText.text = masteries.ToString();

        // Score
        int score = 0;
        person.stats.TryGetValue("AlbumScore", out score);
        scoreText.text = score.ToString();

        // Position number
        GameObject go = rankObjects[Mathf.Clamp(position,1,rankObjects.Count)-1];                                             
        go.SetActive(true);

        // The badge text always shows the real position, even when the badge is shared.
        go.FindInChildren("rank_text").GetComponent<Text>().text = position.ToString();

        // Arrows
        if (person.user.customId == MinoVo.Social.localUser.customId) {            
            int leaderBoardPosition = leaderboardController.activeLeaderboardType == SocialConstants.LEADERBOARD_GLOBAL? GeneralManager.Instance.Player.Leaderboard.LastPositionInGlobal:GeneralManager.Instance.Player.Leaderboard.LastPositionInFriends;
            // A stored position of 0 means no earlier rank. A smaller stored number means the
            // player fell, so a last position of 3 and a current one of 5 triggers downRank.
            if (leaderBoardPosition != position && leaderBoardPosition!=0) {
                if (leaderBoardPosition < position) {
                    animator.SetTrigger("downRank");
                } else if (leaderBoardPosition > position) {
                    animator.SetTrigger("upRank");
                }
            }
        }
    }

    public void Awake() {
        animator = GetComponentInChildren<Animator>();
    }

    public void OnDisable() {
        // The same clamp as in ScrollCellIndex finds the badge that was switched on there.
        GameObject go = rankObjects[Mathf.Clamp(position,1,rankObjects.Count)-1];                                             
        go.SetActive(false);
        thumbnail.Clear();
    }
}
