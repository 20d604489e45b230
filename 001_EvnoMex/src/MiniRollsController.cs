/*
 * Drives a popup that sells extra mini rolls for premium currency: Awake caches the player manager
 * and the Museum config entry, and OnEnable fills the localized description with the roll amount.
 * A successful purchase adds the rolls to the TakeShot set by SetTakeShot and immediately takes a
 * picture. Closing resets Time.timeScale to 1 and hides the popup.
 */
using UnityEngine;
using PBGame;
using PBConfig;
using UnityEngine.UI;

public class MiniRollsController : MonoBehaviour {
    public Text descriptionText;
    public Text priceText;

    private MuseumConfig museumConfig;
    private IPlayerManager playerManager;
    private TakeShot takeShot;

    private LevelSession levelSession;

	void Awake () {
        playerManager = Singleton<GeneralManager>.Instance.PlayerManager;
        museumConfig = Singleton<GeneralManager>.Instance.Config.Get<PBConfig.MuseumConfig>()["Museum"] as PBConfig.MuseumConfig;
	}

	void OnEnable () {
        string miniRollsText = Singleton<GeneralManager>.Instance.LocalizationManager.getLocalizedText("TOURMINIROLLS_MESSAGE");
        descriptionText.text = string.Format(miniRollsText, museumConfig.MiniRollsAmount);
	}

    void OnDestroy()
    {
        levelSession = null;
        takeShot = null;
    }

    public void SetLevelSession(LevelSession levelSession)
    {
        this.levelSession = levelSession;
    }

    public void SetTakeShot(TakeShot takeShot)
    {
        this.takeShot = takeShot;
    }

    public void OnBuyClicked()
    {
        // CanSpend is checked first, so Spend only runs when MiniRollsPrice is affordable; both
        // calls must succeed before any rolls are granted.
        if (playerManager.CanSpend("premium", museumConfig.MiniRollsPrice)
            && playerManager.Spend("premium", museumConfig.MiniRollsPrice))
        {
            takeShot.AddMiniRoll(museumConfig.MiniRollsAmount);
            TakeShot.OnPostPictureShot += OnPostPictureShot;

            Close();

            takeShot.TakePicture();
        }
    }

    public void OnPostPictureShot()
    {
        TakeShot.OnPostPictureShot -= OnPostPictureShot;
    }

    public void OnCloseClicked()
    {
        Close();
    }

    private void Close()
    {
        Time.timeScale = 1.0f;
        this.gameObject.SetActive(false);
    }
}
