/*
 * Window offering to refill camera-roll tickets with premium currency, with a live countdown to
 * the next free ticket. Init must run before OnShow. OnShow computes how many tickets are missing,
 * their premium cost and the button text, then starts a ticker that OnClose stops. OK buys the
 * missing tickets and runs the callback when premium suffices; otherwise it opens the premium
 * purchase modal. The window closes either way.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using MinoVo;

public class NotEnoughRollsController : WindowController {
    public delegate void ResourcePurchasedCallback();

    public Text amountText;
    public Text premiumAmount;
    public Text priceText;
    public Text ticketsTimeText;
    private IPlayerManager playerManager;
    private IPlayer player;
    private bool enoughPremium;
    private PBConfig.Price price;
    private ResourcePurchasedCallback callback;
    private String itemUid;
    private PBConfig.MuseumConfig museumConfig;

    public void Init(IConfig config, IPlayerManager playerManager) {
        this.playerManager = playerManager;
        museumConfig = config.Get<PBConfig.MuseumConfig>()["Museum"] as PBConfig.MuseumConfig;
    }

    public void SetItemUid(String uid) {
        itemUid = uid;
    }

    public void SetCallback(ResourcePurchasedCallback callback) {
        this.callback = callback;
    }

    override public void OnShow() {
        UpdateInfo();
        StartCoroutine(CameraRollsTicker());
    }

    override public void OnClose() {
        StopAllCoroutines();
    }

    private void UpdateInfo() {
        player = playerManager.GetPlayer();
        String currencyType = "tickets";
        long amount = playerManager.CurrencyAmount(currencyType);
        // A MaxRollsToBuy of zero in config means a cap of 3. With that cap and 1 ticket held,
        // purchaseAmount is 2, shown as "2x".
        long max = museumConfig.MaxRollsToBuy == 0 ? 3 : museumConfig.MaxRollsToBuy;
        long purchaseAmount = max - amount;
        long priceInPremium = playerManager.GetResourceCostInPremium(currencyType, purchaseAmount);
        premiumAmount.text = Util.FormatCurrency(priceInPremium);
        long premiumBalance = playerManager.CurrencyAmount("premium");
        price = new PBConfig.Price();
        price.Currencies = new Dictionary<string, long>();
        // The price is set to the cap itself, not to the missing amount, so BuyResources buys the
        // cap minus the balance held when the player confirms.
        price.Currencies[currencyType] = max;
        enoughPremium = premiumBalance >= priceInPremium;
        amountText.text = purchaseAmount.ToString() + "x";
        // More than one ticket uses the pack text with <amount> replaced by the count; otherwise
        // the single-roll text is used.
        if (purchaseAmount > 1) {
            var text = GeneralManager.Instance.LocalizationManager.getLocalizedText("NOMOREROLLS_BUY3PACKBUTTON");
            priceText.text = text.Replace("<amount>", purchaseAmount.ToString());
        } else {
            priceText.text = GeneralManager.Instance.LocalizationManager.getLocalizedText("NOMOREROLLS_BUYAROLL");
        }
        ticketsTimeText.text = Util.SecondsToStringFormat(player.NextTicketRemainingTime, TimeStringFormatType.ALL, 3);
    }

    IEnumerator CameraRollsTicker() {
        // Refreshes the countdown once per second until OnClose stops all coroutines.
        while (true) {
            UpcateCameraRollsTimer();
            yield return new WaitForSeconds(1);
        }
    }

    void UpcateCameraRollsTimer() {
        ticketsTimeText.text = Util.SecondsToStringFormat(player.NextTicketRemainingTime, TimeStringFormatType.ALL, 3);
    }

    public void OK() {
        if (enoughPremium) {
            BuyResources(price);
            if (callback != null) {
                callback();
            }
        } else {
            dialogModalManager.ShowPremiumIAPModal("NotEnoughRolls", null);
        }
        Close();
    }

    private void BuyResources(PBConfig.Price price) {
        long totalPricePremium = 0;
        foreach (String key in price.Currencies.Keys) {
            long currencyPrice = price.Currencies[key];
            long amount = playerManager.CurrencyAmount(key);
            if (currencyPrice > amount) {
                long currentAmount = currencyPrice - amount;
                long premiumPrice = playerManager.GetResourceCostInPremium(key, currentAmount);
                playerManager.BuyResource(key, currentAmount);
                totalPricePremium += premiumPrice;
            }
        }
        // Counted once per call, however many tickets were bought.
        player.Museum.NumberOfRollPacksPurchased++;
    }
}
