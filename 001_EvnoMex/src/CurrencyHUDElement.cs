/*
 * HUD counter for one currency kind: the regular or premium wallet amount, or the museum's value.
 * Awake caches the wallet and museum, OnEnable seeds the ticker's base amount, and IncreaseValue
 * starts counting toward a new target. A slide-in trigger stores a callback that the
 * slide-in-finish hook runs before counting, and the finished count triggers a slide-out.
 */
using UnityEngine;
using UnityEngine.UI;

public class CurrencyHUDElement : MonoBehaviour
{
    public CurrencyTypes currencyType;
    public SimpleTicker ticker;

    private Animator animator;
    private System.Action callback;

    private IPlayer player;
    private IMuseum museum;
    private IWalletManager walletManager;

    public CurrencyHUDElement ()
    {

    }

    void Awake ()
    {
        player = GeneralManager.Instance.Player;
        museum = player.Museum;
        walletManager = player.Wallet;

        animator = gameObject.GetComponent<Animator> ();
    }

    void OnEnable ()
    {
        // Awake runs before OnEnable, so the cached references are set here; any other currency
        // type leaves the ticker unchanged.
        switch (currencyType) {
        case CurrencyTypes.Regular:
            SetValue (walletManager.GetAmount ("regular"));
            break;
        case CurrencyTypes.Premium:
            SetValue (walletManager.GetAmount ("premium"));
            break;
        case CurrencyTypes.MuseumValue:
            SetValue (museum.Value);
            break;
        }
    }

    public void SetValue (long amount)
    {
        ticker.baseAmount = amount;
    }

    public void IncreaseValue (long amount)
    {
        // Target is base plus delta, e.g. base 100 and amount 25 counts toward 125.
        ticker.newAmount = ticker.baseAmount + amount;
        ticker.StartCounting ();
        ticker.OnFinishCounting += OnFinishCounting;
    }

    public void TriggerHUDSlideIn (System.Action callback)
    {
        this.callback = callback;
        // Without an Animator no slide-in plays, and the callback stays stored until
        // TriggerOnSlideInFinish is called.
        if (animator != null) {
            animator.SetTrigger ("SlideIn");
        }
    }

    public void TriggerOnSlideInFinish ()
    {
        if (callback != null) {
            callback ();
        }
        
        StartCounting ();
    }

    public void StartCounting ()
    {
        ticker.StartCounting ();
    }
    
    void OnFinishCounting ()
    {
        if (animator != null) {
            animator.SetTrigger ("SlideOut");
        }
    }
}
