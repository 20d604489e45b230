// The start, doing the host's part only: the first scene's objects as the scene holds them, the game
// server stand-in, the server address setting, and the engine stand-in's frames until "World" is loaded.
// Options: --offline (no server: the game is pointed at a closed 127.0.0.1 port), --server-port N (or env
// GAME_SERVER_PORT). Persistent data and the cache go to a fresh temp folder unless UNITY_PERSISTENT_DATA_PATH and
// UNITY_TEMPORARY_CACHE_PATH are set.
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

static class Example
{
	static int Main(string[] args)
	{
		bool offline = Array.IndexOf(args, "--offline") >= 0;
		int at = Array.IndexOf(args, "--server-port");
		int port = at >= 0 ? int.Parse(args[at + 1]) : int.Parse(Environment.GetEnvironmentVariable("GAME_SERVER_PORT") ?? "0");
		string temp = Path.Combine(Path.GetTempPath(), "evnomex-start-" + Guid.NewGuid().ToString("N"));
		if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH")))
			Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Path.Combine(temp, "persistent"));
		if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("UNITY_TEMPORARY_CACHE_PATH")))
			Environment.SetEnvironmentVariable("UNITY_TEMPORARY_CACHE_PATH", Path.Combine(temp, "cache"));

		GameServer server = null;
		if (offline) {
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			RPCService.PROD_SERVER = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
			probe.Stop();
		} else {
			server = new GameServer(Application.streamingAssetsPath, Path.Combine(temp, "server-saves"), port, AppContext.BaseDirectory);
			RPCService.PROD_SERVER = server.Url;
		}
		// The remote asset, bundle and error-log hosts are the server stand-in's too; the asset host serves assets/ (a blank
		// placeholder for the promotion image that the shipped rows name).
		RemoteAssetLoader.BASE_URL = RPCService.PROD_SERVER + "assets/";
		RemoteAssetLoader.BUNDLE_URL = RPCService.PROD_SERVER + "bundles/";
		GeneralManager.LOG_SERVER = RPCService.PROD_SERVER + "logs";
		Console.WriteLine("server: " + (offline ? "none (" + RPCService.PROD_SERVER + " is closed)" : server.Url));

		// Google Play's list of the game's achievements: the Google ids of the shipped achievement objectives.
		foreach (string file in Directory.GetFiles(Path.Combine(Application.streamingAssetsPath, "Configs"), "AchievementConfig-*.bin"))
			foreach (PBConfig.AchievementConfig achievement in PBConfigSerializerWrapper.DeserializeConfigStringBase64<PBConfig.AchievementConfig>(File.ReadAllText(file)).Values)
				foreach (PBConfig.AchievementObjectiveConfig objective in achievement.Objectives)
					if (!string.IsNullOrEmpty(objective.GoogleAchievementId))
						GooglePlayGames.PlayGamesPlatform.RegisterAchievement(objective.GoogleAchievementId, objective.Desc, objective.ProgressObjective);

		// The first scene: a holder with Loading on its child, and the loading screen with MainLoading.
		GameObject screen = new GameObject("MainLoading");
		screen.SetActive(false);
		MainLoading mainLoading = screen.AddComponent<MainLoading>();
		mainLoading.progressBar = Child<Image>(screen, "ProgressBar");
		mainLoading.loadingText = Child<LocalizedText>(screen, "LoadingText");
		mainLoading.deviceIdText = Child<Text>(screen, "DeviceId");
		mainLoading.versionText = Child<Text>(screen, "Version");
		GameObject holder = new GameObject("Loading");
		holder.SetActive(false);
		Loading loading = Child<Loading>(holder, "Loader");
		loading.listenerObject = screen;
		screen.SetActive(true);
		holder.SetActive(true);

		// The loading steps as MainLoading shows them: its progress bar and text, each time they change; until "World"
		// and the social sign-in (Loading's, on the PlayFab stand-in) are done.
		bool socialUserLoaded = false;
		NotificationCenter.OnSocialUserLoaded += () => socialUserLoaded = true;
		Stopwatch clock = Stopwatch.StartNew();
		string shown = null;
		while (clock.Elapsed.TotalSeconds < 60) {
			string step = mainLoading ? Mathf.RoundToInt(mainLoading.progressBar.fillAmount * 100) + "% \"" + mainLoading.loadingText.textId + "\"" : shown;
			if (step != shown) Console.WriteLine("loading: " + (shown = step) + " (frame " + Time.frameCount + ")");
			if (Application.loadedLevelName == "World" && socialUserLoaded) break;
			EngineLoop.RunFrame();
			Thread.Sleep(1);
		}
		server?.Dispose();
		if (Directory.Exists(temp)) Directory.Delete(temp, true);
		if (Application.loadedLevelName != "World") {
			Console.WriteLine("World was not loaded within 60 s");
			return 1;
		}

		GeneralManager game = Singleton<GeneralManager>.Instance;
		IPlayer player = game.Player;
		Console.WriteLine("World loaded (frame " + Time.frameCount + ")");
		Console.WriteLine("uid: " + RPCService.GetUID());
		Console.WriteLine("social user: " + (socialUserLoaded ? MinoVo.Social.localUser.playFabId : "not signed in"));
		Console.WriteLine("player level: " + player.CurrentLevel);
		string wallet = "";
		foreach (string currency in new[] { WalletManager.REGULAR_CURRENCY, WalletManager.PREMIUM_CURRENCY, WalletManager.TICKETS_CURRENCY, WalletManager.SOCIAL_TICKETS_CURRENCY, WalletManager.TICKETS_GENERATED, WalletManager.SOCIAL_KEYS })
			wallet += " " + currency + "=" + player.Wallet.GetAmount(currency);
		Console.WriteLine("wallet:" + wallet);
		int tables = 0, bundled = 0;
		foreach (string file in Directory.GetFiles(Path.Combine(Application.streamingAssetsPath, "Configs"), "*-*.bin")) {
			string name = Path.GetFileName(file);
			bundled++;
			if (((Config)game.Config).HasConfig(name.Substring(0, name.LastIndexOf('-')))) tables++;
		}
		Console.WriteLine("config tables loaded: " + tables + " (of " + bundled + " bundled files)");
		string managers = "";
		foreach (var m in new (string, object)[] { ("PlayerManager", game.PlayerManager), ("IslandManager", game.IslandManager), ("BuildingManager", game.BuildingManager),
				("LockManager", game.LockManager), ("CollectionManager", game.CollectionManager), ("LuaManager", game.LuaManager), ("AchievementManager", game.AchievementManager),
				("QuestManager", game.QuestManager), ("MarketManager", game.MarketManager), ("TicketManager", game.TicketManager), ("InventoryManager", game.InventoryManager),
				("LocalNotificationManager", game.LocalNotificationManager), ("SocialGiftManager", game.SocialGiftManager), ("ModalQueue", game.ModalQueue),
				("BankManager", game.BankManager), ("DailySnapManager", game.DailySnapManager), ("FerrisWheelManager", game.FerrisWheelManager) })
			managers += m.Item2 != null ? " " + m.Item1 : " (" + m.Item1 + " missing)";
		Console.WriteLine("GeneralManager.Init built:" + managers);
		return 0;
	}

	static T Child<T>(GameObject parent, string name) where T : Component
	{
		GameObject child = new GameObject(name);
		child.transform.SetParent(parent.transform, false);
		return child.AddComponent<T>();
	}
}
