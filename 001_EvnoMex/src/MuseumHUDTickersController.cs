using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using PBConfig;
using PBGame;

/// <summary>
/// Tickers show wallet amounts minus the amounts currently being held back, so a count can catch up
/// after an animation finishes.
/// </summary>
public class MuseumHUDTickersController : MonoBehaviour {
    
    // UI elements
    public MultiDigitTickerController regularTicker;					
    public MultiDigitTickerController premiumTicker;					
    public Text ticketsText;					

    /// <summary>
    /// Set by Init and cleared on destroy. While it is null, DelayTicker does nothing.
    /// </summary>
    static MuseumHUDTickersController instance;					

    // Attributes

    long delayedRegular = 0;					
    long delayedPremium = 0;					
    long delayedMuseumValue = 0;					
    long delayedTickets = 0;					

    IWalletManager wallet;					
    bool tickersDirty;					
    TicketManager ticketManager;					
    void OnDestroy()
    {
        instance = null;
        WalletManager.OnWalletChanged -= SetTickersDirty;
    }					

    /// <summary>
    /// Initializes the tickers controller with the wallet and ticket sources
    /// </summary>
    public void Init(IMuseum museum, IWalletManager wallet, TicketManager ticketManager)
    {
        instance = this;
        this.wallet = wallet;
        this.ticketManager = ticketManager;
        WalletManager.OnWalletChanged += SetTickersDirty;
    }					

    void Start()
    {
        UpdateTickers(false);
        StartCoroutine(UpdateTickersRoutine());
    }					

    public void SetTickersDirty()
    {
        tickersDirty = true;
    }					

    /// <summary>
    /// Redraws at most once a frame, after a wallet change or a held-back amount was held or released.
    /// </summary>
    IEnumerator UpdateTickersRoutine()
    {
        while (true)
        {
            if (tickersDirty)
            {
                UpdateTickers();
            }
            yield return null;
        }
    }					

    /// <summary>
    /// Immediately updates the current tickers, useful to make the tickers match the museum value values updated
    /// at the end of the drawing sequence
    /// 
    /// This method takes into account the delayed currency increments
    /// </summary>
    void UpdateTickers(bool animate = true)
    {
        long regular = wallet.GetAmount("regular");
        long premium = wallet.GetAmount("premium");

        // Example: a wallet of 500 with 100 held back shows 400 until the delay ends.
        regularTicker.SetNumber(regular - delayedRegular, animate);
        premiumTicker.SetNumber(premium - delayedPremium, animate);
        
        long ticketsBought    = ticketManager.GetTicketsBought() - delayedTickets;
        long ticketsGenerated = ticketManager.GetTicketsGenerated();
        long maxtickets       = ticketManager.GetMaxTickets();
        // Example: 3 bought, 4 generated, max 5 shows "3 + 4/5". Zero or fewer bought, after
        // delays, shows "4/5".
        if (ticketsBought > 0)
        {
            ticketsText.text = string.Format("{0} + {1}/{2}", ticketsBought, ticketsGenerated, maxtickets);
        }
        else
        {
            ticketsText.text = string.Format("{0}/{1}", ticketsGenerated, maxtickets);
        }
        
        tickersDirty = false;
    }

    public static void DelayTicker(string currencyType, long amount, float delay)
    {
        if (instance != null)
        {
            // Overlapping delays for the same currency add up in the running total.
            instance.StartCoroutine(instance.DelayTickerRoutine(currencyType, amount, delay));
        }
    }

    IEnumerator DelayTickerRoutine(string currencyType, long amount, float delay)
    {
        IncDelayCurrency(currencyType, amount);
        yield return new WaitForSeconds(delay);
        IncDelayCurrency(currencyType, -amount);
    }

    void IncDelayCurrency(string currencyType, long amount)
    {
        // Unknown currency types are ignored. "tickets" only offsets the bought-ticket count.
        switch (currencyType)
        {
            case "regular":
                delayedRegular += amount;
                break;

            case "premium":
                delayedPremium += amount;
                break;

            case "tickets":
                delayedTickets += amount;
                break;
        }
        tickersDirty = true;
    }					
}
