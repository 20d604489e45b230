/*
 * Runs the startup login: checks connectivity, then builds the player from the server's login
 * response, taking a local save with a matching save number when one exists, or from the local
 * save alone when offline. Either path sets the time manager's clock and then checks the
 * platform's update config before raising OnLoginCompleted or OnLoginFailed. Server and
 * TimeManager must be assigned before Login, and both paths share the update check and
 * ResumeLogin.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

using PBConfig;
using PBGame;
using Facebook.MiniJSON;

public class LoginManager : MonoBehaviour {
	public delegate void LoginCompleted(IPlayer player);
	public delegate void LoginFailed();
	/// <summary>
	/// Lets the soft-update modal continue the login when its second button is chosen.
	/// </summary>
	private delegate void ResumeLoginCallback();

	public event LoginCompleted OnLoginCompleted;
	public event LoginFailed OnLoginFailed;

	private RPCService server;
	private IPlayer player;
	private ITimeManager timeManager;

	private IConfig config;

	public ITimeManager TimeManager{ set {
			this.timeManager = value;
		}
	}

	public RPCService Server {
		set {
			this.server = value;
		}
	}

	public void Login(Config config) {

		Debug.Log("Username: " + RPCService.GetUID());

		this.config = config;

		// Online goes through the server; offline depends entirely on a local save.
		server.IsConnectedToInternet(
			(bool connected) => {
				if (connected) {
					StartCoroutine(LoginFromServer());
				} else {
					LoginFromLocal();
				}
			}
		);
	}

	IEnumerator LoginFromServer() {

		config.Load();

		// OnLoginCallback reads the response and sets this.player; LoginCallback then runs with
		// the overall request result.
		server.AddRequest(RPCFactory.Login(OnLoginCallback));

		StartCoroutine(server.DoAllRequests((bool result) => {
				LoginCallback(result);
			}
		));
		yield return null;
	}


	void LoginFromLocal() {

		// Subscribing before LoadLocally means a load that completes at once is still caught.
		this.config.OnConfigLoaded += this.OnConfigLoaded;
		this.config.LoadLocally();
	}

	/// <summary>
	/// On success selects a loading screen and checks for updates before completing; on failure
	/// raises OnLoginFailed.
	/// </summary>
	void LoginCallback(bool success) {
		if (success) {
			
			Singleton<GeneralManager>.Instance.InitLocalizationManager();
			
			GameUpdateConfig gameUpdateConfig = GetGameUpdateConfig();
			
			// Without an update config for the platform, login completes with no loading screen
			// choice and no version checks.
			if (gameUpdateConfig == null)
			{
				ResumeLogin();
				return;
			}

			GameSettings settings = Singleton<GeneralManager>.Instance.GameSettings;
			
			int loadingScreenCount = gameUpdateConfig.LoadingScreens != null ? gameUpdateConfig.LoadingScreens.Count: 0;

			// The int overload of Random.Range excludes its maximum, so 3 screens give an index of
			// 0, 1 or 2.
			settings.general.loadingScreen.Value = (loadingScreenCount > 0) ? gameUpdateConfig.LoadingScreens[UnityEngine.Random.Range(0, loadingScreenCount)] : string.Empty;

			bool forceUpdate = checkForceUpdate(gameUpdateConfig);
			bool updateAvailable = checkUpdateAvailable(gameUpdateConfig);
			
			// A forced update wins over a soft one, and its modal offers no path back to
			// ResumeLogin.
			if (forceUpdate) 
			{
				ShowFoceUpdateModal(gameUpdateConfig);
			}
			else if(updateAvailable)
			{
				ShowUpdateAvailableModal(gameUpdateConfig, ResumeLogin);
			}
			else
			{
				ResumeLogin();
			}
		} else {
			
			Debug.LogError("Error making initial server call");
			if (OnLoginFailed != null) {
				OnLoginFailed();
			}
		}
	}

	void OnConfigLoaded() {

		// Unsubscribing keeps a later config load from running this login again.
		config.OnConfigLoaded -= this.OnConfigLoaded;

		LoadLocalSavedGame();

		// Without a local save there is no player, so login fails.
		if (this.player == null)
		{
			if (OnLoginFailed != null)
			{
				OnLoginFailed();
			}
			return;
		}

		Singleton<GeneralManager>.Instance.InitLocalizationManager();
		
		GameUpdateConfig gameUpdateConfig = GetGameUpdateConfig();
		if (gameUpdateConfig == null)
		{
			ResumeLogin();
			return;
		}
		
		GameSettings settings = Singleton<GeneralManager>.Instance.GameSettings;
		int loadingScreenCount = gameUpdateConfig.LoadingScreens != null ? gameUpdateConfig.LoadingScreens.Count: 0;
		settings.general.loadingScreen.Value = (loadingScreenCount > 0) ? gameUpdateConfig.LoadingScreens[UnityEngine.Random.Range(0, loadingScreenCount)] : string.Empty;
		
		bool forceUpdate = checkForceUpdate(gameUpdateConfig);
		bool updateAvailable = checkUpdateAvailable(gameUpdateConfig);
		if (forceUpdate) 
		{
			ShowFoceUpdateModal(gameUpdateConfig);
		}
		else if(updateAvailable)
		{
			ShowUpdateAvailableModal(gameUpdateConfig, ResumeLogin);
		}
		else
		{
			ResumeLogin();
		}
	}

	void OnLoginCallback(RPCResponse response) {
		
		IDictionary<string, object> data = (IDictionary<string, object>)response.Result;
		string serverSavedGame = (string)data["saved_game"];
		float serverSleptTime = Convert.ToSingle(data["slept_time"]);
		double serverTime = Convert.ToDouble(data["server_time"]);
		double installDate = Convert.ToDouble(data["install_date"]);
		// Only the key's presence matters; any value turns off the local save.
		bool disableLocalSave = data.ContainsKey("disable_local_save");

		PBPlayer serverPlayer;

		// The save is first read as compressed base64, then as plain base64 if that throws.
		try
		{
			serverPlayer = PBHelper.DecodeByteArrayPB<PBPlayer>( PBHelper.BytesFromCompressedBase64(serverSavedGame) );
		}
		catch (Exception)
		{
			Debug.Log("Reading save as not compressed file");
			serverPlayer = PBHelper.DecodeByteArrayPB<PBPlayer>( Convert.FromBase64String(serverSavedGame) );
		}

		bool usedLocalSave = false;

		PBPlayer localPlayer = null;

		// LocalGameSave.Load gets the server's save number, so only a local save matching it
		// replaces the server copy.
		if(!disableLocalSave)
		{
			// get version from local file and compare the save
			localPlayer = LocalGameSave.Load(serverPlayer.SaveNumber);
		}

		if (localPlayer != null)
		{
			serverPlayer = localPlayer;
			// Slept time is recomputed from the local save: server time 1000 and save time 400
			// give 600.
			serverSleptTime = (float) (serverTime - serverPlayer.SaveTime);

			usedLocalSave = true;

			Debug.Log("Using local game save");
		}
		else
		{
			Debug.Log("Using remote game save");
		}

		LogGameLoad(usedLocalSave, serverPlayer.SaveNumber);

		Player p = new Player();
		p.SetProtoBufObject(serverPlayer);
		this.player = p;

		// The clock runs from the server's time; the time slept since the save is handed on as
		// museum time still to pass.
		this.timeManager.LastServerTimeStamp = serverTime;
		this.timeManager.InstallDate = installDate;
		this.timeManager.SetMuseumOfflineTime(serverSleptTime);

		this.player.SetTimeManager(this.timeManager);
	}

	private void LoadLocalSavedGame()
	{
		bool usedLocalSave = false;
		PBPlayer localPlayer = null;
		// -1 is passed as the save number, since there is no server copy to match.
		localPlayer = LocalGameSave.Load(-1);

		if (localPlayer == null)
		{
			Debug.LogError("No local game save available");
			this.player = null;
			return;
		}

		LogGameLoad(usedLocalSave, localPlayer.SaveNumber);

		Player p = new Player();
		p.SetProtoBufObject(localPlayer);
		this.player = p;

		// With no server time, the clock runs from the device's UTC time.
		this.timeManager.LastServerTimeStamp = MinoVo.Util.UnixUTCTimestamp();
		this.player.SetTimeManager(this.timeManager);
		
		this.player.CleanShownDialogs(86400);
	}
	
	/// <summary>
	/// OnLoginCompleted is invoked without a null check, so a handler must be attached before login
	/// gets here.
	/// </summary>
	void ResumeLogin()
	{
		LoginCounter.IncreaseCount();
		
		OnLoginCompleted(this.player);
	}
	
	GameUpdateConfig GetGameUpdateConfig()
	{
		// Update configs are keyed by the platform string.
		string platform = PlatformUtil.GetPlatform(PlatformUtil.IOS_IDENTIFIER);
		IDictionary dic = config.Get<GameUpdateConfig>();
		GameUpdateConfig gameUpdateConfig = null;
		
		if (dic != null && dic.Contains(platform))
		{
			gameUpdateConfig = (GameUpdateConfig)dic[platform];
		}

		return gameUpdateConfig;
	}

	bool checkForceUpdate(GameUpdateConfig guc){
		
		bool forceUpdate = false;

		// System.Version compares numerically: bundle "2.3.1" against minimum "2.4" forces an
		// update, and "1.9" counts as older than "1.10". Empty or malformed strings make the
		// constructor throw.
		var version = new System.Version(PlatformUtil.GetCFBundleVersion());
		var minRVersion = new System.Version(guc.MinRequiredVersion);
		forceUpdate = version < minRVersion;
		
		return forceUpdate;
	}

	bool checkUpdateAvailable(GameUpdateConfig guc){

		bool updateAvailable = false;

		var version = new System.Version(PlatformUtil.GetCFBundleVersion());
		var lastVersion = new System.Version(guc.LastVersion);
		
		updateAvailable = (version < lastVersion);

		return updateAvailable;
	}

	void LogGameLoad(bool usedLocalSave, int saveNumber)
	{
	}

	void ShowFoceUpdateModal(GameUpdateConfig config)
	{
		GenericModalController.CreateTemporary("GENERIC_UPDATE_TITLE", config.ForceUpdateMessage, 
		delegate(int buttonPressed)
		{
			Application.OpenURL(config.UpdateURL);
		}, "GENERIC_UPDATE_BUTTON", null, false);
	}
	
	void ShowUpdateAvailableModal(GameUpdateConfig config, ResumeLoginCallback callback)
	{
		GenericModalController.CreateTemporary("GENERIC_UPDATE_SOFT_TITLE", config.SimpleUpdateMessage,
		delegate(int buttonPressed)
		{
			// Button 1 only opens the store link; any other button resumes the login.
			if (buttonPressed == 1)
			{
				Application.OpenURL(config.UpdateURL);
			}
			else
			{
				callback();
			}
		}, "GENERIC_UPDATE_BUTTON", "GENERIC_UPDATE_BUTTON_LATER", false);
	}

}
