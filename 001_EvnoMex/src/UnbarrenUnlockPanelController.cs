/*
 * Fills the unlock section of the window for one island with either a lock reason or the unlock
 * price and duration. Init reads the player and the localized free text from the GeneralManager
 * singleton, then shows one of the two views. UpdatePrice needs both values, so it is called only
 * from Init after they are set.
 */
using UnityEngine;
using UnityEngine.UI;
using PBGame;

public class UnbarrenUnlockPanelController : MonoBehaviour
{
    [System.Serializable]
    public struct PriceLabel
    {
        public GameObject panel;
        public Image icon;
        public Text text;

        /// <summary>
        /// A price of zero or less shows freeText instead of a number: 0 gives the UPGRADE_FREE
        /// text, while 500 gives the formatted amount.
        /// </summary>
        public void Show(string currencyType, long price, string freeText)
        {
            var priceString = price > 0L ? MinoVo.Util.FormatCurrency(price) : freeText;
            text.text = priceString;
            icon.sprite = Resources.Load<Sprite>(MinoVo.Util.GetIconForCurrency(currencyType));
            panel.SetActive(true);
        }
    }

    public PriceLabel coinsLabel;
    public PriceLabel resourceLabel;
    public Text unlockTimeText;
    public GameObject unlockedView;
    public Text lockReasonText;
    public GameObject lockedView;

    string FREE_TEXT;
    IPlayer player;

    public void Init(Island island)
    {
        var configManager = Singleton<GeneralManager>.Instance;

        player = configManager.Player;
        FREE_TEXT = configManager.LocalizationManager.getLocalizedText("UPGRADE_FREE");

        // Both views are hidden first, so only the one chosen below stays active.
        lockedView.SetActive(false);
        unlockedView.SetActive(false);

        if (island.IsUnlockLocked())
        {
            lockReasonText.text = island.GetUnlockLockReason();
            lockedView.SetActive(true);
        }
        else
        {
            UpdatePrice(island.GetUnlockPrice());
            unlockTimeText.text = MinoVo.Util.SecondsToStringFormat(island.GetConfig().UnlockDuration, MinoVo.TimeStringFormatType.ALL, 3);
            unlockedView.SetActive(true);
        }
    }

    /// <summary>
    /// Both labels are hidden, then each currency in the price shows the coins label if the wallet
    /// knows that currency and the resource label otherwise. Two currencies of the same kind write
    /// to the same label, so the later one remains, and a label with no matching currency stays
    /// hidden.
    /// </summary>
    private void UpdatePrice(PBConfig.Price price)
    {
        coinsLabel.panel.SetActive(false);
        resourceLabel.panel.SetActive(false);

        foreach (string type in price.Currencies.Keys)
        {
            if (player.Wallet.IsWalletCurrency(type))
            {
                coinsLabel.Show(type, price.Currencies[type], FREE_TEXT);
            }
            else
            {
                resourceLabel.Show(type, price.Currencies[type], FREE_TEXT);
            }
        }
    }
}
