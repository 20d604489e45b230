/*
 * Drives a ten-slot prize wheel popup. Show seeds the manager's random generator from the player's
 * stored seed, gets the prize list and winning prize, lays the prizes out in shuffled order and
 * opens in Ready or ReSpin. Clicks move through spinState: Ready spins, Collect pays out or starts
 * a tour for a minilevel prize, and ReSpin charges premium currency and spins again. Wheel
 * animator callbacks arrive through FerrisWheelEvents at OnLoopStarted, OnPrizeRevealed and
 * OnSpinFinished, which set the final angle, reveal the reward and switch to Collect. Init and
 * SetDialogModalManager must run before Show.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using FerrisWheel;
using PBConfig;
using PBGame;

public class FerrisWheelController : MonoBehaviour, IWindow
{

	public List<FerrisWheelPrize> prizeItems;
	public List<Animator> visitorsAnimator;
	public GameObject wheelContainer;
	public GameObject basketContainer;
	public Text reSpinPriceText;
	public GameObject reSpinButton;
	public Animator wheelAnimator;
	public Animator winnerPrizeAnimator;

	public FerrisWheelEvents wheelEvents;
	public FerrisWheelEvents backCanvasEvents;

	public Text winnerPrizeText;
	public Image winnerPrizeImage;
	public Text regularWinnerPrizeText;
	public Text spinText;
	public Text collectText;
	public Text bottomText;
	public Image circleImage;
	public GameObject regenButton;

	public GameObject regularReward;
	public GameObject goldenReward;
	public Camera eventCamera;

	private IDialogModalManager dialogModalManager;
	private FerrisWheelManager manager;
	/// <summary>
	/// prizes keeps the manager's order and is what GetReward and UpdatePrizesProb receive;
	/// visualPrizes is a shuffled whole-list copy that sets the slot order on screen.
	/// </summary>
	private List<Prize> prizes;
	private List<Prize> visualPrizes;
	private Prize winnerPrize;
	private bool isGoldenPrize;
	private SpinState spinState;
	private IPlayer player;
	private IPlayerManager playerManager;
	private DailySnapPrizeConfig prizeConfig;
	private MuseumHUD museumHud;
	private ArchipelagoHUD archipelagoHud;
	/// <summary>
	/// Position of winnerPrize inside visualPrizes, so it is the prizeItems slot that plays the win
	/// animation and sets the final wheel angle.
	/// </summary>
	private int winnerIndex;
	private float AngleDivision;
	private int TotalItems = 10;
	private float Padding = 12f;
	/// <summary>
	/// Set by ForceReSpin so the next Show opens in ReSpin instead of Ready; Close and Reset clear
	/// it.
	/// </summary>
	private bool forceReSpin = false;
	private UIAudioSource uiAudioSource;
	private ContextMenuManager contextMenuManager;

	private enum SpinState {
		Ready,
		Spinning,
		Collect,
		ReSpin
	}

	void Awake()
	{
		wheelEvents.OnSpinFinished += OnSpinFinished;
		wheelEvents.OnLoopStarted += OnLoopStarted;
		backCanvasEvents.OnPrizeRevealed += OnPrizeRevealed;

		AngleDivision = 360f / TotalItems;
		regenButton.SetActive(false);

		uiAudioSource = gameObject.AddComponent<UIAudioSource>();

		contextMenuManager = FindObjectOfType<ContextMenuManager>();
	}

	public void SetDialogModalManager(IDialogModalManager dialogmanager)
	{
		this.dialogModalManager = dialogmanager;
	}

	public void Init(IPlayerManager playerManager, IPlayer player, FerrisWheelManager manager, MuseumHUD museumHud, ArchipelagoHUD archipelagoHud)
	{
		this.playerManager = playerManager;
		this.player = player;
		this.manager = manager;
		this.museumHud = museumHud;
		this.archipelagoHud = archipelagoHud;
	}

	public void ForceReSpin()
	{
		forceReSpin = true;
	}

	public void Show()
	{
		// Seeded before GetPrizes and the GetReward call in PreparePrizes, so those calls see the
		// player's stored seed.
		manager.InitRandomGenerator(player.FerrisWheel.RandomSeed);
		museumHud.HideHud();
		museumHud.forceHidden = true;
		archipelagoHud.HideHUD();
		prizes = manager.GetPrizes();
		prizeConfig = manager.GetPrizeConfigToUse();
		visualPrizes = prizes.GetRange(0,prizes.Count);
		visualPrizes.Shuffle();
		wheelContainer.transform.localRotation = Quaternion.identity;
		PreparePrizes();
		// Random.Range with ints excludes the upper bound, so the start slot is 0–9 and the angle
		// 0–324 in 36-degree steps, e.g. 3 gives 108; the basket container gets the opposite
		// angle.
		var randomInitialPosition = Random.Range(0, 10);
		var randomInitialAngle = randomInitialPosition*AngleDivision;
		wheelContainer.transform.localRotation = Quaternion.Euler(0f,0f,randomInitialAngle);
		basketContainer.transform.localRotation = Quaternion.Euler(0f,0f,-randomInitialAngle);

		if(forceReSpin)
		{
			spinState = SpinState.ReSpin;
		}
		else
		{
			spinState = SpinState.Ready;
		}

		UpdateButtonInfo();
		gameObject.SetActive(true);
		winnerPrizeText.text = string.Empty;
		regularReward.SetActive(false);
		goldenReward.SetActive(false);

		bottomText.text = GeneralManager.Instance.LocalizationManager.getLocalizedText("FERRISWHEEL_EXTRA_DESC");
		uiAudioSource.Play("WheelAppear_SFX");
		// FF analytics variables
		player.FerrisWheel.NumTimesDisplayed++;
		player.FerrisWheel.NumTimesDisplayedWeekly++;
		player.IncFerrisWheelPlayTimesByMuseumLevel();
		contextMenuManager.gameObject.SetActive(false);
	}

	public void Close()
	{
		// Zero-length CrossFade followed by a manual Update(0.1f) applies the idle states at once,
		// so the next Show starts from them rather than from the last spin pose.
		wheelAnimator.CrossFade("FerrisWheel_IntroLoop", 0f);
		wheelAnimator.Update(0.1f);
		winnerPrizeAnimator.CrossFade("Idle", 0f);
		winnerPrizeAnimator.Update(0.1f);
		
		foreach(Animator visitor in visitorsAnimator)
		{
			visitor.CrossFade("Idle_1", 0f);
			visitor.Update(0.1f);
		}

		foreach(FerrisWheelPrize prize in prizeItems)
			prize.Reset();

		forceReSpin = false;
		Color color = circleImage.color;
		color.a = 1f;
		circleImage.color = color;
		StartCoroutine(CloseCoroutine());
	}

	IEnumerator CloseCoroutine()
	{
		yield return new WaitForEndOfFrame();
		museumHud.forceHidden = false;
		museumHud.ActivateHUD();
		archipelagoHud.ShowHUD();
		gameObject.SetActive(false);
		contextMenuManager.gameObject.SetActive(true);
	}
		
	public void OnSpinClicked()
	{ 
		// Spinning has no case, so clicks while the wheel turns are ignored.
		switch(spinState)
		{
			case SpinState.Ready:
				SpinWheel();
				break;
			case SpinState.Collect:
				if(isGoldenPrize)
					OnTakeATour(); 
				else
					CollectReward();
				break;
			case SpinState.ReSpin:
				OnReSpinConfirmation();
				break;
		}
	}

	public void OnTakeATour()
	{
		manager.StartTour();
		LevelConfig levelConfig = GeneralManager.Instance.GetLevelConfig(winnerPrize.Minilevel);
		GeneralManager.Instance.LoadLevelOnTourBucket(levelConfig, -1, true);
	}

	/// <summary>
	/// True only when no tutorial is running and the manager reports a started tour; the
	/// started-tour flag is cleared on every call, so a second call returns false.
	/// </summary>
	public bool ShouldShow()
	{
		bool shouldShow = false;
		if(!Tutorial.IsRunning() && manager.StartedTour())
			shouldShow = true;

		manager.ResetStartedTour();

		return shouldShow;
	}

	public bool GoldenTicketPicSloted()
	{
		return manager.GoldenTicketPicSloted;
	}

	public void OnIntroAnimFinished()
	{
		WorldCameraDisableOnFullscreen.SetFullscreenMenu(this.gameObject);
	}

	private void UpdateButtonInfo()
	{
		switch(spinState)
		{
			case SpinState.Ready:
				reSpinButton.SetActive(false);
				spinText.gameObject.SetActive(true);
				collectText.gameObject.SetActive(false);
				break;
			case SpinState.Collect:
				spinText.gameObject.SetActive(false);
				collectText.gameObject.SetActive(true);
				break;
			case SpinState.ReSpin:
				spinText.gameObject.SetActive(false);
				collectText.gameObject.SetActive(false);
				reSpinButton.SetActive(true);
				reSpinPriceText.text = GetReSpiningPrice().ToString();
				break;
		}
	}

	private void CollectReward()
	{
		player.Wallet.IncEarnedAmount(winnerPrize.Type,winnerPrize.Value);
		spinState = SpinState.ReSpin;
		
		UpdateButtonInfo();


		// The collect effect starts at the respin button: its rect centre is local, TransformPoint
		// turns it into world space and WorldToScreenPoint through eventCamera into screen pixels.
		RectTransform imageTransform = reSpinButton.transform as RectTransform;
		Vector2 buttonCenter = imageTransform.rect.center;
		Vector3 collectWorldPosition = new Vector3(buttonCenter.x, buttonCenter.y, 0);
		collectWorldPosition = imageTransform.TransformPoint(collectWorldPosition);
		Vector2 collectScreenPosition = RectTransformUtility.WorldToScreenPoint(eventCamera, collectWorldPosition);
		HUDCollectEffectManager.Create(collectScreenPosition, winnerPrize.Type, winnerPrize.Value, resetCollectFPS: true);
		
		uiAudioSource.Play("WheelCollect_SFX");
		
	}

	void OnReSpinConfirmation()
	{
		int respinPrice = GetReSpiningPrice();

		// If CanSpend passes but Spend returns false, nothing happens: no counters, no spin and no
		// modal.
		if(playerManager.CanSpend("premium", respinPrice))
		{
			if(playerManager.Spend("premium", respinPrice))
			{
				uiAudioSource.Play("WheelReSpin_SFX");
				player.FerrisWheel.ReSpinTries++;
				// CurrentReSpinTry selects the price in GetReSpiningPrice, so each paid respin
				// moves one step up the price list.
				player.FerrisWheel.CurrentReSpinTry++;

				Reset();
				// Probabilities change before PreparePrizes, so the new winner is drawn after the
				// update; PreparePrizes also replaces winnerIndex and isGoldenPrize.
				manager.UpdatePrizesProb(prizes);
				PreparePrizes();
				SpinWheel();
			}
		}
		else
		{
			dialogModalManager.ShowPremiumIAPModal("FerrisWheel");
		}
	}

	private void SpinWheel()
	{
		player.FerrisWheel.NumTimesPlayed++;
		player.FerrisWheel.LastTimePlayed = (long)GeneralManager.Instance.TimeManager.CurrentTimeStamp();
		spinState = SpinState.Spinning;
		wheelAnimator.SetTrigger("SpinWheel");
		wheelAnimator.SetBool("isGolden", isGoldenPrize);
		wheelAnimator.SetBool("isBeingPressed", false);
		winnerPrizeAnimator.SetTrigger("SpinWheel");
		winnerPrizeAnimator.SetBool("isBeingPressed", false);

		foreach(Animator animator in visitorsAnimator)
		{
			animator.SetTrigger("HandsUp");
		}

		string categoryPath = FerrisWheelManager.GetIconForCategory(winnerPrize.Type);
		winnerPrizeImage.sprite = Resources.Load<Sprite>(categoryPath);

		// Regular prizes fill regularWinnerPrizeText, e.g. Value 3 of type coins gives "3 " plus
		// the CURRENCY_COINS_NAME text plus "!"; a minilevel fills winnerPrizeText with the golden
		// ticket text.
		if(!winnerPrize.Type.Equals("minilevel"))
		{
			regularWinnerPrizeText.text = string.Format("{0} {1}!", winnerPrize.Value, GetCurrencyName(winnerPrize.Type, winnerPrize.Value));
		}
		else
		{
			winnerPrizeText.text = GeneralManager.Instance.LocalizationManager.getLocalizedText("FERRISWHEEL_GOLDEN_TICKET");
		}

		uiAudioSource.Play("WheelSpinnig_SFX");
	}

	private string GetCurrencyName(string currency, int amount)
	{
		// Amounts above 1 use the plural key; 1, 0 and negatives use the singular one, e.g.
		// ("gems", 1) looks up CURRENCY_GEMS_SINGULAR_NAME.
		string localizedId = "CURRENCY_{0}_SINGULAR_NAME";
		if (amount > 1)
		{
			localizedId = "CURRENCY_{0}_NAME";
		}
		return GeneralManager.Instance.LocalizationManager.getLocalizedText(string.Format(localizedId, currency.ToUpper()));
	}

	private int GetReSpiningPrice()
	{
		// The try count is clamped to the last entry, so later respins keep the top price: prices
		// [5, 10, 20] with CurrentReSpinTry 4 give index min(2, 4) = 2 and price 20. The list
		// needs at least one entry.
		int respinIndex = Mathf.Min(prizeConfig.ReSpinPrice.Count - 1, player.FerrisWheel.CurrentReSpinTry);
		return prizeConfig.ReSpinPrice[respinIndex];
	}

	private void Reset()
	{
		// Runs before PreparePrizes, so winnerIndex still points at the previous winning slot.
		prizeItems[winnerIndex].Reset();
		reSpinButton.SetActive(false);
		wheelAnimator.CrossFade("FerrisWheel_IntroLoop", 0f);
		winnerPrizeAnimator.CrossFade("Idle", 0f);
		winnerPrizeText.text = string.Empty;
		winnerPrizeImage.sprite = null;
		spinText.gameObject.SetActive(true);
		collectText.gameObject.SetActive(false);
		regularReward.SetActive(false);
		goldenReward.SetActive(false);
		forceReSpin = false;
		Color color = circleImage.color;
		color.a = 1f;
		circleImage.color = color;

		bottomText.text = GeneralManager.Instance.LocalizationManager.getLocalizedText("FERRISWHEEL_EXTRA_DESC");
	}

	private void PreparePrizes()
	{
		winnerPrize = manager.GetReward(prizes);
		int index = 0;

		// prizeItems needs at least as many entries as visualPrizes. The winner is matched with ==
		// against the GetReward result; if nothing matches, winnerIndex keeps its old value.
		foreach(Prize prize in visualPrizes)
		{
			prizeItems[index].SetPrize(prize);

			if(prize == winnerPrize)
				winnerIndex = index;

			++index;
		}

		isGoldenPrize = winnerPrize.Type.Equals("minilevel");
	}

	private void OnSpinFinished()
	{
		spinState = SpinState.Collect;
		// Needs at least ten visitor animators: 0 celebrates, 1–4 get Sad_4up to Sad_1up, 5 gets
		// Sad_180 and 6–9 get Sad_1down to Sad_4down.
		visitorsAnimator[0].SetTrigger("Celebrate");

		for(int i = 1; i < 5; ++i)
			visitorsAnimator[5+i].SetTrigger(string.Format("Sad_{0}down", i));

		for(int i = 4; i > 0; --i)
			visitorsAnimator[5-i].SetTrigger(string.Format("Sad_{0}up", i));
		
		visitorsAnimator[5].SetTrigger("Sad_180");

		prizeItems[winnerIndex].IsWinner();
		UpdateButtonInfo();
	}

	private void OnLoopStarted()
	{
		// Jumps the wheel to one division before the winner's slot: winnerIndex 4 gives 3 × 36 =
		// 108 degrees, with the basket container counter-rotated.
		float angle = (winnerIndex-1)*AngleDivision;
		wheelContainer.transform.localRotation = Quaternion.Euler(0f,0f, angle);
		basketContainer.transform.localRotation = Quaternion.Euler(0f,0f, -angle);
	}

	private void OnPrizeRevealed()
	{
		Color color = circleImage.color;
		color.a = 0f;
		circleImage.color = color;

		// Exactly one reward panel is shown, chosen by whether the type is minilevel.
		regularReward.SetActive(!winnerPrize.Type.Equals("minilevel"));
		goldenReward.SetActive(winnerPrize.Type.Equals("minilevel"));

		if(!winnerPrize.Type.Equals("minilevel"))
		{
			bottomText.text = string.Format(GeneralManager.Instance.LocalizationManager.getLocalizedText("FERRISWHEEL_REWARD"), winnerPrize.Value, GetCurrencyName(winnerPrize.Type, winnerPrize.Value));
		}
		else
		{
			LevelConfig levelConfig = GeneralManager.Instance.GetLevelConfig(winnerPrize.Minilevel);
			bottomText.text = string.Format(GeneralManager.Instance.LocalizationManager.getLocalizedText("FERRISWHEEL_GOLDEN_REWARD"), GeneralManager.Instance.LocalizationManager.getLocalizedText(levelConfig.Name));
		}
	}

}
