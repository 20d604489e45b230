/*
 * A debug window for tuning the world-map camera, switching camera effects and firing cheat
 * actions on the player, museum, time, social gifts and screen settings. Awake reads each camera
 * value from WorldmapControls into a slider as a fraction of that slider's range. Slider changes
 * go through OnSliderUpdated, which writes the fractions back as Lerp values (SaveValues) and then
 * refreshes the labels (UpdateData). Init must be called with the player, museum and managers
 * before the buttons that use them. Other buttons call those managers or GeneralManager directly.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using PBGame;
using PBConfig;

using MinoVo;
public class DebugController : WindowController
{
	public Toggle enableCameraBlurToggle;
	public Toggle enableCameraBloomToggle;
	public Toggle enableCameraColorCorrectionToggle;
	public Toggle enableDebugEncounters;
	public Toggle disableRemoteSavingToggle;

	public Text levelLabel;
	public Text museumValueLabel;
	public Text safariPlaysLabel;
	public int xpToAdd = 300;
	public int timeToAdd = 300;

	public Slider cameraAngleSlider;
	public Text cameraAngleLabel;

	public Slider fovSlider;
	public Text fovLabel;

	public Slider minZoomSlider;
	public Text minZoomLabel;
	/// <summary>
	/// Each Vector2 range holds the lowest value in x and the highest in y; a slider fraction of 0
	/// maps to x and 1 maps to y.
	/// </summary>
	private Vector2 minZoomRange = new Vector2(20f, 90f);

	public Slider maxZoomSlider;
	public Text maxZoomLabel;
	private Vector2 maxZoomRange = new Vector2(200f, 1000f);

	public Slider panningSpeedSlider;
	public Text panningSpeedLabel;
	private Vector2 panningSpeedRange = new Vector2(0.1f, 2f);

	public Slider panningFrictionSlider;
	public Text panningFrictionLabel;
	private Vector2 panningFrictionRange = new Vector2(2f, 10f);

	public Slider zoomSpeedSlider;
	public Text zoomSpeedLabel;
	private Vector2 zoomSpeedRange = new Vector2(4f, 10f);

	public Slider zoomFrictionSlider;
	public Text zoomFrictionLabel;
	private Vector2 zoomFrictionRange = new Vector2(4f, 10f);

	public Slider minZoomPanFactorSlider;
	public Text minZoomPanFactorLabel;
	private Vector2 minZoomPanFactorRange = new Vector2(0.05f, 1f);

	public Slider maxZoomPanFactorSlider;
	public Text maxZoomPanFactorLabel;
	private Vector2 maxZoomPanFactorRange = new Vector2(1f, 4f);

	public Text xpText;
	public Text passTimeText;
	public GameObject socialDebugPrefab;
	public InputField silName;

	private IPlayerManager playerManager;
	private IMuseum museum;
	private IPlayer player;

	private WorldmapControls camControl;
	private TimeManager timeManager;
	private ILockManager lockManager;

	/// <summary>
	/// Stays false until Awake has loaded every slider, so OnSliderUpdated ignores changes made
	/// while the sliders are still being filled.
	/// </summary>
	private bool init;

    private WorldDropsManager worldDropManager;

	void Awake()
	{
		camControl = FindObjectOfType(typeof(WorldmapControls)) as WorldmapControls;
		// The camera value is turned into a 0..1 fraction of its range: a minZoomHeight of 55
		// gives (55 - 20) / (90 - 20) = 0.5.
		minZoomSlider.value = (camControl.minZoomHeight - minZoomRange.x) / (minZoomRange.y - minZoomRange.x) ;
		maxZoomSlider.value = (camControl.maxZoomHeight - maxZoomRange.x) / (maxZoomRange.y - maxZoomRange.x) ;

		panningSpeedSlider.value = (camControl.panningSpeed - panningSpeedRange.x) / (panningSpeedRange.y - panningSpeedRange.x) ;

		zoomSpeedSlider.value = (camControl.zoomSpeed - zoomSpeedRange.x) / (zoomSpeedRange.y - zoomSpeedRange.x) ;
		zoomFrictionSlider.value = (camControl.zoomFriction - zoomFrictionRange.x) / (zoomFrictionRange.y - zoomFrictionRange.x) ;
		minZoomPanFactorSlider.value = ( camControl.minZoomPanFactor - minZoomPanFactorRange.x ) 	/ ( minZoomPanFactorRange.y - minZoomPanFactorRange.x ) ;
		maxZoomPanFactorSlider.value = ( camControl.maxZoomPanFactor - maxZoomPanFactorRange.x ) 	/ ( maxZoomPanFactorRange.y - maxZoomPanFactorRange.x ) ;

        enableCameraBlurToggle.isOn = WorldCameraEffectsController.EnableBlur;
        enableCameraBloomToggle.isOn = WorldCameraEffectsController.EnableBloom;
        enableCameraColorCorrectionToggle.isOn = WorldCameraEffectsController.EnableColorCorrection;

		// Assigning slider values can raise their change events; if those call OnSliderUpdated,
		// the flag keeps SaveValues from writing a half-loaded set back to the camera.
		init = true;
		timeManager = GeneralManager.Instance.TimeManager;
	}

	/// <summary>
	/// The player and museum passed here are what UpdateData shows, and what the level, museum,
	/// currency and gift buttons change.
	/// </summary>
	public void Init(IPlayer player, IMuseum musemDO, IPlayerManager playerManager, ILockManager lockManager, WorldDropsManager worldDropManager)
	{
		this.player = player;
		this.museum = musemDO;

		this.playerManager = playerManager;
		this.lockManager = lockManager;
        this.worldDropManager = worldDropManager;
	}

	override public void OnShow()
	{
		UpdateData();
	}

	/// <summary>
	/// Player and museum labels are skipped while Init has not supplied them; the slider labels
	/// turn each fraction back into its value, e.g. 0.5 on minZoom shows 20 + 0.5 * 70 = 55.
	/// </summary>
	private void UpdateData()
	{
		if (this.player != null) levelLabel.text = this.player.CurrentLevel.ToString();
		if (this.museum != null) museumValueLabel.text = this.museum.Value.ToString();
	
		minZoomLabel.text = (minZoomRange.x + minZoomSlider.value * (minZoomRange.y - minZoomRange.x) ).ToString();
		maxZoomLabel.text = (maxZoomRange.x + maxZoomSlider.value * (maxZoomRange.y - maxZoomRange.x) ).ToString();

		panningSpeedLabel.text = (panningSpeedRange.x + panningSpeedSlider.value * (panningSpeedRange.y - panningSpeedRange.x) ).ToString();
		panningFrictionLabel.text = (panningFrictionRange.x + panningFrictionSlider.value * (panningFrictionRange.y - panningFrictionRange.x) ).ToString();

		zoomSpeedLabel.text = (zoomSpeedRange.x + zoomSpeedSlider.value * (zoomSpeedRange.y - zoomSpeedRange.x) ).ToString();
		zoomFrictionLabel.text = (zoomFrictionRange.x + zoomFrictionSlider.value * (zoomFrictionRange.y - zoomFrictionRange.x) ).ToString();

		minZoomPanFactorLabel.text = (minZoomPanFactorRange.x + minZoomPanFactorSlider.value * (minZoomPanFactorRange.y - minZoomPanFactorRange.x) ).ToString();
		maxZoomPanFactorLabel.text = (maxZoomPanFactorRange.x + maxZoomPanFactorSlider.value * (maxZoomPanFactorRange.y - maxZoomPanFactorRange.x) ).ToString();


		this.xpText.text = "+ "+this.xpToAdd+" XP";
		this.passTimeText.text = "+ "+Util.SecondsToStringFormat(this.timeToAdd, TimeStringFormatType.ALL, 4);
	}

	void SaveValues ()
	{
		// Mathf.Lerp clamps the fraction to 0..1, so the camera never gets a value outside its
		// range here.
		camControl.maxZoomHeight = Mathf.Lerp(maxZoomRange.x, maxZoomRange.y, maxZoomSlider.value) ;
		camControl.minZoomHeight = Mathf.Lerp(minZoomRange.x, minZoomRange.y, minZoomSlider.value) ;

		camControl.panningSpeed = Mathf.Lerp(panningSpeedRange.x, panningSpeedRange.y, panningSpeedSlider.value) ;

		camControl.zoomSpeed = Mathf.Lerp(zoomSpeedRange.x, zoomSpeedRange.y, zoomSpeedSlider.value) ;
		camControl.zoomFriction = Mathf.Lerp(zoomFrictionRange.x, zoomFrictionRange.y, zoomFrictionSlider.value) ;

		camControl.minZoomPanFactor = Mathf.Lerp(minZoomPanFactorRange.x, minZoomPanFactorRange.y, minZoomPanFactorSlider.value) ;
		camControl.maxZoomPanFactor = Mathf.Lerp(maxZoomPanFactorRange.x, maxZoomPanFactorRange.y, maxZoomPanFactorSlider.value) ;
	}

    /// <summary>
    /// Copies all three toggles at once, so any one toggle's event brings all the effect flags in
    /// line with the UI.
    /// </summary>
    public void OnCameraEffectToggle()
    {
        WorldCameraEffectsController.EnableBlur = this.enableCameraBlurToggle.isOn;
        WorldCameraEffectsController.EnableBloom = this.enableCameraBloomToggle.isOn;
        WorldCameraEffectsController.EnableColorCorrection = this.enableCameraColorCorrectionToggle.isOn;
    }

	/// <summary>
	/// Order matters: values go to the camera first, then the labels are rebuilt from the same
	/// slider fractions.
	/// </summary>
	public void OnSliderUpdated()
	{
		if (!init) return;
		SaveValues();
		UpdateData();
	}

	public void IncPlayerLevel()
	{
		this.playerManager.IncPlayerLevel();
		UpdateData();
	}

	public void DecPlayerLevel()
	{
		this.playerManager.DecPlayerLevel();
		UpdateData();
	}

	public void IncMuseumValue()
	{
		museum.Value += 10;
		UpdateData();
	}

	public void DecMuseumValue()
	{
		// The value only drops when it stays at or above zero: 15 becomes 5, but 5 stays 5.
		if (museum.Value - 10 >= 0)
			museum.Value = museum.Value - 10;
		UpdateData();
	}

	public int GetNumPlaysPerLevel(string exhibitUid, string levelUid)
	{
		return this.museum.MaxTourOnLevel(exhibitUid, levelUid);
	}

	/// <summary>
	/// Returns the count read back from the museum after the increase, not a value computed here.
	/// </summary>
	public int IncLevelPlays(string exhibitUid, string levelUid)
	{
		museum.IncreaseMaxTour(exhibitUid, levelUid);
		return this.museum.MaxTourOnLevel(exhibitUid, levelUid);
	}

	public int DecLevelPlays(string exhibitUid, string levelUid)
	{
		int value = this.museum.MaxTourOnLevel(exhibitUid, levelUid);

		// The count is floored at zero: 3 becomes 2, 0 stays 0.
		value = Mathf.Max(0, value - 1);
		IDictionary<string, PBExhibitData> exhibitsData = museum.ExhibitsData;
		// An exhibit with no entry yet gets one with level 1 and zero plays and picture slots, so
		// the per-level count can be stored.
		if (!exhibitsData.ContainsKey(exhibitUid))
		{
			exhibitsData[exhibitUid] = new  PBExhibitData();
			exhibitsData[exhibitUid].CurrentLevel=1;
			exhibitsData[exhibitUid].NumberOfPlays=0;
			exhibitsData[exhibitUid].TotalPicSlots=0;
			exhibitsData[exhibitUid].UsedPicSlots=0;
		}

		exhibitsData[exhibitUid].MaxTourOnLevel = Util.GET<Dictionary<string, int>>(exhibitsData[exhibitUid].MaxTourOnLevel);
		exhibitsData[exhibitUid].MaxTourOnLevel[levelUid] = value;
		// The changed dictionary is assigned back through the ExhibitsData property after the
		// edit.
		museum.ExhibitsData = exhibitsData;

		return value;
	}

	public void AddRegular()
	{
		player.Wallet.IncEarnedAmount( "regular" , 10000 ) ;
	}

	public void AddPremium()
	{
		player.Wallet.IncEarnedAmount("premium" , 100 ) ;
	}

	public void AddTickets()
	{
		player.Wallet.IncEarnedAmount("tickets" , 3 ) ;
	}

	public void ResetPlayer()
	{
		string UID = RPCService.GetUID();
		// The reset request is sent by opening the RPC URL with this device's UID as a query
		// parameter.
		string rpcUrl = string.Format("{0}reset_player?uid={1}", RPCService.GetRpcUrl(), UID);

		Application.OpenURL(rpcUrl);

		// Any exception from deleting the local save is caught and ignored, so the method returns
		// normally even when no save can be deleted.
		try
		{
			LocalGameSave.Delete();
		}
		catch (System.Exception)
		{
		}
	}

	public void PlayLevel(string levelUid)
	{
		IConfig pbconfig = ConfigProvider.GetConfig();
		IDictionary configTargetLevels = pbconfig.Get<LevelConfig>();
		LevelConfig targetLevelConfig = configTargetLevels[levelUid] as LevelConfig;

		GeneralManager.Instance.LoadLevel(targetLevelConfig);
	}

	public void AddXP()
	{
		this.playerManager.AddXPToPlayer(this.xpToAdd);
	}

	public void AddPassTime()
	{
		timeManager.AddTime(this.timeToAdd);
	}

	public void AddPassTime(int seconds)
	{
		timeManager.AddTime(seconds);
	}

	public void UnlockEverything()
	{
		this.lockManager.UnlockEverything();
		this.museum.UnlockAllAnimals();
		Close ();
	}

	/// <summary>
	/// Zero sets LOW and steps Unity's quality level down once; any other value sets HIGH and steps
	/// up once, so repeated calls keep moving one level each time.
	/// </summary>
	public void ChangeQuality(int quality)
	{
		if (quality == 0)
		{
			GeneralManager.Instance.GameQuality = GeneralManager.Quality.LOW;
			QualitySettings.DecreaseLevel();
		}
		else
		{
			GeneralManager.Instance.GameQuality = GeneralManager.Quality.HIGH;
			QualitySettings.IncreaseLevel();
		}
	}

	/// <summary>
	/// Zero halves the current size, e.g. 1920x1080 becomes 960x540 and a second call gives
	/// 480x270; any other value reapplies the current size, both in full screen.
	/// </summary>
	public void ChangeResolution(int resolution)
	{		
		if (resolution == 0)
		{
			Screen.SetResolution(Screen.width / 2, Screen.height / 2, true);
		}
		else
		{
			Screen.SetResolution(Screen.width, Screen.height, true);
		}
	}

	public void DebugEncounters(bool value)
	{
	}

	public void DisableRemoteSaving(bool value)
	{

	}

	/// <summary>
	/// Returns false, so touching outside the window does not close it.
	/// </summary>
	protected override bool ShouldCloseWhenTouchingOutside()
	{
		return false;
	}

	public void Restart()
	{
		GeneralManager.Restart();
	}

    public void AddGift()
    {
        // The timestamp is cast to a whole number so the modulo steps below give integers.
        long now = (long)timeManager.CurrentTimeStamp();

        // The name suffix is now % 100 (0..99) and the avatar index is 1 + now % 6, written as two
        // digits: now = 1000 gives 1 + 4, "05". The date is read again from the time manager.
        Dictionary<string, string> gift = new Dictionary<string, string>()
        {
            {"from", MinoVo.Social.localUser.playFabId},
            {"from_name", string.Format("John Debug {0}",  now % 100)},
            {"from_thumbnail", string.Format("Social_Avatar_{0:00}", 1 + (now % 6))},
            {"date", timeManager.CurrentTimeStamp().ToString()}
        };

        worldDropManager.DebugGiftDrop(WorldDrop.DropType.SocialGift, gift);
    }

    public void OnResetGiftsRewardLimit()
    {
        player.ResetSocialGiftsReward();
    }

    /// <summary>
    /// Adds the configured daily limit of each currency as gift reward, using the "Social" entry of
    /// the social config.
    /// </summary>
    public void OnForceDefaultGiftsReward()
    {
        IConfig pbconfig = ConfigProvider.GetConfig();
        SocialConfig SocialConfig = pbconfig.Get<SocialConfig>()["Social"] as SocialConfig;
        player.AddSocialGiftReward("premium", SocialConfig.LimitPremiumPerDay);
        player.AddSocialGiftReward("regular", SocialConfig.LimitCoinsPerDay);
        player.AddSocialGiftReward("tickets", SocialConfig.LimitTicketsPerDay);
    }

	public void SendGift()
	{
		GeneralManager.Instance.SocialGiftManager.SendGift("PLAYFAB_ID_PLACEHOLDER");
	}

	/// <summary>
	/// The text typed into silName picks a tour list of the "WildsJungle" encounter config;
	/// Random.Range with ints excludes the upper bound, so the index runs 0..Count-1.
	/// </summary>
	public void ChooseTour()
	{
		IConfig pbconfig = ConfigProvider.GetConfig();
		
		IDictionary configEncounters = pbconfig.Get<EncounterToursConfig>();
		
		EncounterToursConfig encounters = (EncounterToursConfig) configEncounters["WildsJungle"];
		int index = UnityEngine.Random.Range(0, encounters.TourList[silName.text].Tours.Count);
		
		IDictionary configLevels = pbconfig.Get<LevelConfig>();
		LevelConfig levelConfig = configLevels["WildsJungle"] as LevelConfig;

		GeneralManager.Instance.LoadLevelOnTourBucket(levelConfig, encounters.TourList[silName.text].Tours[index], true);
	}

	/// <summary>
	/// The debug window closes before the modal opens; dialogModalManager comes from
	/// WindowController.
	/// </summary>
	public void OnShowFerrisWheel()
	{
		Close();
		dialogModalManager.ShowFerrisWheelModal(false);
	}
	
	/// <summary>
	/// The int is cast straight to EndOfGameModalType, so it must match one of that enum's values.
	/// </summary>
	public void ShowEndGameModal(int type)
	{	
		Close();
		dialogModalManager.ShowEndOfGameModal((EndOfGameModalType)type);
	}


}
