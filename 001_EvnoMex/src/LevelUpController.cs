/*
 * Shows a player level-up window. SetPlayerLevelConfig must be called before OnShow. OnShow marks
 * the level-up as displayed, writes the localized level line and fills up to two reward rows,
 * whose icons load asynchronously. OnClose grants every reward in the config through Collect, so
 * rewards are granted on close, not on show.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class LevelUpController : WindowController {
    PBConfig.PlayerLevelConfig playerLevelConfig;
    public Text levelText;
    public GameObject rewardObject1;
    public Image rewardIcon1;
    public Text currencyAmount1;
    public GameObject rewardObject2;
    public Image rewardIcon2;
    public Text currencyAmount2;

    public void SetPlayerLevelConfig(PBConfig.PlayerLevelConfig playerLevelConfig) {
        this.playerLevelConfig = playerLevelConfig;
    }

    public override void OnShow() {
        GeneralManager.Instance.PlayerManager.MarkLevelUpAsDisplayed();
        string nowPlayerLevel = GeneralManager.Instance.LocalizationManager.getLocalizedText("PLAYERLEVELUP_NOWPLAYERLEVEL");
        levelText.text = string.Format("{0} {1}", nowPlayerLevel, playerLevelConfig.Level);
        RefreshRewards();
    }

    private void RefreshRewards() {
        RemoteAssetLoader remoteAssetLoader = GeneralManager.Instance.GetComponent<RemoteAssetLoader>();
        ClearRewards();
        int i = 0;
        // The first reward fills row one, and every later reward writes into row two. With three
        // rewards, row two ends up showing the third amount.
        foreach (KeyValuePair<string, string> entry in playerLevelConfig.Reward) {
            if (i == 0) {
                rewardObject1.gameObject.SetActive(true);
                remoteAssetLoader.LoadAssetAsync<Sprite>(GetRewardIcon(entry.Key), OnRewardIcon1Loaded);
                // The config value is shown as-is with a leading "+", for example "+50".
                currencyAmount1.text = "+" + entry.Value;
            } else {
                
                rewardObject2.gameObject.SetActive(true);
                remoteAssetLoader.LoadAssetAsync<Sprite>(GetRewardIcon(entry.Key), OnRewardIcon2Loaded);
                currencyAmount2.text = "+" + entry.Value;
            }
            i++;
        }
    }

    public override void OnClose() {
        IPlayerManager playerManager = GeneralManager.Instance.PlayerManager;
        foreach (KeyValuePair<string, string> entry in playerLevelConfig.Reward) {
            // long.Parse throws on a value that is not an integer, which stops the remaining
            // rewards from being collected.
            playerManager.Collect(entry.Key, long.Parse(entry.Value));
        }
    }

    public void ClearRewards() {
        rewardObject1.gameObject.SetActive(false);
        rewardObject2.gameObject.SetActive(false);
    }

    /// <summary>
    /// Any currency other than "premium" or "regular" gets the "diamond" icon.
    /// </summary>
    private string GetRewardIcon(string currency) {
        string icon = "diamond";
        switch (currency) {
            case "premium":
                icon = "Generic_Gem_Icon";
                break;
            case "regular":
                icon = "Generic_Coin_Icon";
                break;
        }
        return icon;
    }

    public void OnRewardIcon1Loaded(Object sprite) {
        // The as cast gives null, clearing the icon, when the loaded object is not a Sprite.
        rewardIcon1.sprite = sprite as Sprite;
    }

    public void OnRewardIcon2Loaded(Object sprite) {
        rewardIcon2.sprite = sprite as Sprite;
    }
}
