/*
 * Window that shows which currencies the player is short of for a price and offers to cover the
 * shortfall with premium currency. Init must supply the player manager before SetPrice. SetPrice
 * fills up to two resource cells, sums the premium cost and decides whether the premium balance
 * suffices. OK then either buys the missing amounts and runs the callback, or opens the premium
 * purchase modal, and closes the window in both cases.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using MinoVo;

public class NotEnoughController : WindowController {
    public delegate void ResourcePurchasedCallback();

    public GameObject resource1;
    public GameObject resource2;
    public Image resource1Icon;
    public Text amount1Text;
    public Image resource2Icon;
    public Text amount2Text;
    public Text premiumAmount;

    private IPlayerManager playerManager;
    private bool enoughPremium;
    private PBConfig.Price price;
    private ResourcePurchasedCallback callback;
    private String itemUid;

    public void Init(IPlayerManager playerManager) {
        this.playerManager = playerManager;
    }

    public void SetItemUid(String uid) {
        itemUid = uid;
    }

    public void SetPrice(PBConfig.Price price) {
        this.price = price;
        ResetContent();
        // The first short currency goes to the first cell and every later one to the second, so a
        // third short currency overwrites the second.
        int index = 1;
        long priceInPremium = 0;
        foreach (String key in price.Currencies.Keys) {
            long currencyPrice = price.Currencies[key];
            long amount = playerManager.CurrencyAmount(key);
            // Only shortfalls are shown and priced: a price of 500 against a balance of 200 shows
            // 300 and adds the premium cost of 300.
            if (currencyPrice > amount) {
                if (index == 1) {
                    SetContent(resource1, resource1Icon, amount1Text, key, currencyPrice - amount);
                }
                else {
                    SetContent(resource2, resource2Icon, amount2Text, key, currencyPrice - amount);
                }
                index++;
                priceInPremium += playerManager.GetResourceCostInPremium(key, currencyPrice - amount);
            }
        }
        premiumAmount.text = Util.FormatCurrency(priceInPremium);
        long premiumBalance = playerManager.CurrencyAmount("premium");
        enoughPremium = premiumBalance >= priceInPremium;
    }

    public void SetCallback(ResourcePurchasedCallback callback) {
        this.callback = callback;
    }

    override public void OnShow() {
    }

    override public void OnClose() {
        StopAllCoroutines();
    }

    private void ResetContent() {
        // Only the second cell is hidden here, because the first is filled whenever any currency
        // is short.
        resource2.SetActive(false);
        resource2Icon.gameObject.SetActive(false);
        amount2Text.gameObject.SetActive(false);
    }

    private void SetContent(GameObject resourceCell, Image resourceIcon, Text amountText, String currencyType, long amount) {
        resourceCell.SetActive(true);
        resourceIcon.gameObject.SetActive(true);
        amountText.gameObject.SetActive(true);
        String iconPath = Util.GetIconForCurrency(currencyType);
        resourceIcon.sprite = Resources.Load<Sprite>(iconPath);
        amountText.text = Util.FormatCurrency(amount);
    }

    public void OK() {
        // enoughPremium comes from the last SetPrice call.
        if (enoughPremium) {
            BuyResources(price);
            if (callback != null) {
                callback();
            }
        } else {
            dialogModalManager.ShowPremiumIAPModal("NotEnough", null);
        }
        Close();
    }

    private void BuyResources(PBConfig.Price price) {
        long totalPricePremium = 0;
        // Shortfalls are recomputed from current balances, so each short currency is topped up
        // exactly to its price.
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
    }
}
