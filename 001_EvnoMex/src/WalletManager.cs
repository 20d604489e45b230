/*
 * Wraps a map of currency records, each keeping earned, bought and spent totals, and works out
 * balances from them. The constructor stores back the result of MinoVo.Util.GET under each of the
 * six known currency keys. Each mutator changes one total on one record and then raises the static
 * OnWalletChanged event. The dictionary passed in is held by reference, so changes made here show
 * up in the caller's dictionary.
 */
using UnityEngine;
using System.Collections.Generic;
using PBGame;

public class WalletManager : IWalletManager
{
    public delegate void WalletChanged();
    /// <summary>
    /// Static, so subscribers hear changes from every WalletManager instance.
    /// </summary>
    public static event WalletChanged OnWalletChanged;

    public const string REGULAR_CURRENCY       = "regular";
    public const string PREMIUM_CURRENCY       = "premium";
    public const string TICKETS_CURRENCY       = "tickets";
    public const string SOCIAL_TICKETS_CURRENCY = "social_tickets";
    public const string TICKETS_GENERATED = "tickets_gen";
    public const string SOCIAL_KEYS            = "social_keys";

    private IDictionary<string, PBWalletCurrency> wallet;

    public WalletManager(IDictionary<string, PBWalletCurrency> wallet)
    {
        this.wallet = wallet;

        // Each known key is assigned whatever GET returns for it, so after construction all six
        // keys exist in the dictionary.
        this.wallet[REGULAR_CURRENCY]       = MinoVo.Util.GET(this.wallet, REGULAR_CURRENCY);
        this.wallet[PREMIUM_CURRENCY]       = MinoVo.Util.GET(this.wallet, PREMIUM_CURRENCY);
        this.wallet[TICKETS_CURRENCY]       = MinoVo.Util.GET(this.wallet, TICKETS_CURRENCY);
        this.wallet[SOCIAL_TICKETS_CURRENCY]= MinoVo.Util.GET(this.wallet, SOCIAL_TICKETS_CURRENCY);
        this.wallet[TICKETS_GENERATED]      = MinoVo.Util.GET(this.wallet, TICKETS_GENERATED);
        this.wallet[SOCIAL_KEYS]            = MinoVo.Util.GET(this.wallet, SOCIAL_KEYS);
    }

    public bool IsWalletCurrency(string currencyType)
    {
        // String.Equals is ordinal and case-sensitive, so only exact matches of the five names
        // listed here return true.
        return REGULAR_CURRENCY.Equals(currencyType) || 
               PREMIUM_CURRENCY.Equals(currencyType) ||
               TICKETS_CURRENCY.Equals(currencyType) ||
               TICKETS_GENERATED.Equals(currencyType) ||
               SOCIAL_KEYS.Equals(currencyType);
    }

    public long GetAmount(string currencyType)
    {
        // The indexer throws KeyNotFoundException for a currency type that was never added.
        PBWalletCurrency pbWalletCurrency = wallet[currencyType];

        // Example: earned 100, bought 50, spent 30 gives 120; nothing here stops the result from
        // going below zero.
        return pbWalletCurrency.Earned + pbWalletCurrency.Bought - pbWalletCurrency.Spent;
    }

    public void IncSpentAmount(string currencyType, long amount)
    {
        PBWalletCurrency pbWalletCurrency = wallet[currencyType];
        // Spending only increases Spent; the balance is not checked first.
        pbWalletCurrency.Spent += amount;

        WalletUpdated();
    }

    public void IncEarnedAmount(string currencyType, long amount)
    {
        PBWalletCurrency pbWalletCurrency = wallet[currencyType];
        pbWalletCurrency.Earned += amount;

        WalletUpdated();
    }

    public void IncBoughtAmount(string currencyType, long amount)
    {
        PBWalletCurrency pbWalletCurrency = wallet[currencyType];
        pbWalletCurrency.Bought += amount;

        WalletUpdated();
    }

    public void SetBoughtAmount(string currencyType, long amount)
    {
        PBWalletCurrency pbWalletCurrency = wallet[currencyType];
        // Overwrites Bought instead of adding to it, unlike IncBoughtAmount.
        pbWalletCurrency.Bought = amount;

        WalletUpdated();
    }
    
    public void SetEarnedAmount(string currencyType, long amount)
    {
        PBWalletCurrency pbWalletCurrency = wallet[currencyType];
        pbWalletCurrency.Earned = amount;

        WalletUpdated();
    }

    public long GetBoughtAndEarned(string currencyType)
    {
        PBWalletCurrency pbWalletCurrency = wallet[currencyType];

        // Total ever received, with Spent ignored: earned 100 and bought 50 give 150 however much
        // was spent.
        return pbWalletCurrency.Earned + pbWalletCurrency.Bought;
    }

    private void WalletUpdated()
    {
        // The null check skips the call when nothing is subscribed.
        if (WalletManager.OnWalletChanged != null)
        {
            WalletManager.OnWalletChanged();
        }
    }
}
