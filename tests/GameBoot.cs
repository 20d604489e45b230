using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

// The engine stand-in is static: tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the start example does, for any test: a reset engine, a fresh persistent-data folder, the
/// game server stand-in (or a closed 127.0.0.1 port when offline) as RPCService's server and the remote asset, bundle
/// and error-log hosts (the server serves Folder/server-assets), and the first scene's
/// objects. Prepare what the test needs (e.g. a save on Server), then call Start, which runs frames until "World".
/// </summary>
public sealed class GameBoot : IDisposable
{
	public readonly string Folder = Path.Combine(Path.GetTempPath(), "evnomex-test-" + Guid.NewGuid().ToString("N"));
	public readonly GameServer Server;
	public MainLoading LoadingScreen;

	public GeneralManager Game => Singleton<GeneralManager>.Instance;
	public IPlayer Player => Game.Player;

	public GameBoot(bool online = true)
	{
		EngineLoop.Reset();
		// As in a new process: the game's static events hold no handlers of an earlier test's game (but the one that
		// Inbox's static constructor adds to MinoVo.Social.OnLogin once), no social user is signed in, and the
		// building factory fetches this game's managers.
		foreach (Type type in typeof(GeneralManager).Assembly.GetTypes())
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!type.ContainsGenericParameters && type.GetEvent(field.Name, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic) != null
					&& !(type == typeof(MinoVo.Social) && field.Name == "OnLogin"))
					field.SetValue(null, null);
		MinoVo.Social.localUser = null;
		typeof(MinoVo.Social.Inbox).GetField("loggedIn", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
		BuildingsFactory.Reset();
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Path.Combine(Folder, "persistent"));
		Environment.SetEnvironmentVariable("UNITY_TEMPORARY_CACHE_PATH", Path.Combine(Folder, "cache"));
		if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("UNITY_STREAMING_ASSETS_PATH")))
			Environment.SetEnvironmentVariable("UNITY_STREAMING_ASSETS_PATH", StreamingAssets());
		if (online) {
			Server = new GameServer(Application.streamingAssetsPath, Path.Combine(Folder, "server-saves"), 0, Path.Combine(Folder, "server-assets"));
			RPCService.PROD_SERVER = Server.Url;
		} else {
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			RPCService.PROD_SERVER = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
			probe.Stop();
		}
		RemoteAssetLoader.BASE_URL = RPCService.PROD_SERVER + "assets/";
		RemoteAssetLoader.BUNDLE_URL = RPCService.PROD_SERVER + "bundles/";
		GeneralManager.LOG_SERVER = RPCService.PROD_SERVER + "logs";
	}

	/// <summary>An empty museum as the game's saves hold it: with the bank that GeneralManager.Init reads.</summary>
	public static PBGame.PBMuseum NewMuseum()
	{
		return new PBGame.PBMuseum { Bank = new PBGame.PBBank { Uid = "Bank" } };
	}

	static string StreamingAssets([CallerFilePath] string here = "")
	{
		return Path.Combine(Path.GetDirectoryName(here), "..", "001_EvnoMex", "StreamingAssets");
	}

	/// <summary>Builds the first scene (inactive, fields set, then activated, as Unity loads it) and runs to "World".</summary>
	public bool Start(double seconds = 60)
	{
		GameObject screen = new GameObject("MainLoading");
		screen.SetActive(false);
		LoadingScreen = screen.AddComponent<MainLoading>();
		LoadingScreen.progressBar = Child<Image>(screen, "ProgressBar");
		LoadingScreen.loadingText = Child<LocalizedText>(screen, "LoadingText");
		LoadingScreen.deviceIdText = Child<Text>(screen, "DeviceId");
		LoadingScreen.versionText = Child<Text>(screen, "Version");
		GameObject holder = new GameObject("Loading");
		holder.SetActive(false);
		Child<Loading>(holder, "Loader").listenerObject = screen;
		screen.SetActive(true);
		holder.SetActive(true);
		return RunUntil(() => Application.loadedLevelName == "World", seconds);
	}

	/// <summary>Runs frames until done, or false after the given real time (server replies arrive on other threads).</summary>
	public bool RunUntil(Func<bool> done, double seconds = 60)
	{
		Stopwatch clock = Stopwatch.StartNew();
		while (!done() && clock.Elapsed.TotalSeconds < seconds) {
			EngineLoop.RunFrame();
			Thread.Sleep(1);
		}
		return done();
	}

	static T Child<T>(GameObject parent, string name) where T : Component
	{
		GameObject child = new GameObject(name);
		child.transform.SetParent(parent.transform, false);
		return child.AddComponent<T>();
	}

	public void Dispose()
	{
		Server?.Dispose();
		EngineLoop.Reset();
		if (Directory.Exists(Folder)) Directory.Delete(Folder, true);
	}
}
