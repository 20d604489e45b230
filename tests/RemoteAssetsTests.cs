/*
 * Exercises downloads, bundle loads and error-log uploads against a local server. Each test writes
 * the bytes the server should answer with using Serve, starts a GameBoot, and pumps engine frames
 * with RunUntil until a condition holds. It then counts the recorded request paths with Requests,
 * so a count of one shows that repeated asks reuse one download. Logs reads the uploaded error
 * reports the same way.
 */
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Remote files, asset bundles and the error-log upload, each answered by the game server stand-in.
public class RemoteAssetsTests
{
	/// <summary>
	/// Serve places the bytes at boot.Folder/server-assets/path and creates any missing folders.
	/// The same path string, for example "assets/Loading_Winter.png", is what Requests later
	/// counts.
	/// </summary>
	internal static void Serve(GameBoot boot, string path, byte[] bytes)
	{
		string file = Path.Combine(boot.Folder, "server-assets", path);
		Directory.CreateDirectory(Path.GetDirectoryName(file));
		File.WriteAllBytes(file, bytes);
	}

	internal static int Requests(GameBoot boot, string path)
	{
		// Counts under the lock on Received, so the list is not read while another holder of that
		// lock changes it.
		lock (boot.Server.Received) return boot.Server.Received.Count(r => r == path);
	}

	[Fact]
	public void ALoadingScreenOnTheServerDownloadsOnceThenShowsFromTheCache()
	{
		using (GameBoot boot = new GameBoot()) {
			Serve(boot, "assets/Loading_Winter.png", new Texture2D(3, 2).EncodeToPNG());
			Assert.True(boot.Start());
			boot.Game.GameSettings.general.loadingScreen.Value = "Loading_Winter.png";

			boot.Game.WorldLoaded(); // as the World scene's MuseumInitializer does
			// The cache file appearing shows that WorldLoaded started the download.
			Assert.True(boot.RunUntil(() => File.Exists(RemoteAssetLoader.GetCachePath("Loading_Winter.png"))));
			DynamicLoading.DownloadLoadingScreen(boot.Game.GetComponent<RemoteAssetLoader>()); // a later world load's
			// Runs frames with a condition that never holds, up to its limit of 1. Any request
			// from the second DownloadLoadingScreen lands before the count.
			boot.RunUntil(() => false, 1);
			Assert.Equal(1, Requests(boot, "assets/Loading_Winter.png"));

			// The next loading screen shows it.
			GameObject screen = new GameObject("LoadingScreen");
			// The object is built inactive so dynamicImage is set before activation runs the
			// component's setup. RunFrame then lets it pick up the cached image. A width of 3
			// matches the 3x2 texture served.
			screen.SetActive(false);
			DynamicLoading loading = screen.AddComponent<DynamicLoading>();
			loading.dynamicImage = screen.AddComponent<RawImage>();
			screen.SetActive(true);
			EngineLoop.RunFrame();
			Assert.Equal(3, loading.dynamicImage.texture.width);
		}
	}

	[Fact]
	public void ALoadingScreenMissingOnTheServerClearsItsSetting()
	{
		using (GameBoot boot = new GameBoot()) {
			Assert.True(boot.Start());
			GameSettings settings = boot.Game.GameSettings;
			settings.general.loadingScreen.Value = "Loading_Gone.png";

			boot.Game.WorldLoaded();

			// A file the server lacks resets the setting and leaves no cache file behind.
			Assert.True(boot.RunUntil(() => settings.general.loadingScreen.Value == ""));
			Assert.Equal(1, Requests(boot, "assets/Loading_Gone.png"));
			Assert.False(File.Exists(RemoteAssetLoader.GetCachePath("Loading_Gone.png")));
		}
	}

	[Fact]
	public void AFileGivenByItsUrlIsDownloadedOnceAndThenFoundWhereItIsKept()
	{
		using (GameBoot boot = new GameBoot()) {
			Serve(boot, "assets/Promo_1.png", new byte[] { 1, 2, 3 });
			Assert.True(boot.Start());
			RemoteAssetLoader ral = boot.Game.GetComponent<RemoteAssetLoader>();
			string url = boot.Server.Url + "assets/Promo_1.png", first = null, second = null;

			ral.LoadFileAsync(url, (name, path) => first = path);
			Assert.True(boot.RunUntil(() => first != null));
			ral.LoadFileAsync(url, (name, path) => second = path);
			// Only one request for the URL shows that the second call was answered from the kept
			// file, at the same path.
			Assert.True(boot.RunUntil(() => second != null, 5));

			Assert.Equal(first, second);
			Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(second));
			Assert.Equal(1, Requests(boot, "assets/Promo_1.png"));
		}
	}

	[Fact]
	public void ASoundInTheAudioBundleAnswersThroughTheAudioManager()
	{
		using (GameBoot boot = new GameBoot()) {
			AudioClip shutter = new AudioClip { name = "Snap_Shutter" };
			EngineLoop.AddBundleAsset("Snap_Shutter", shutter);
			// The bundle's bytes list asset names one per line, matching the name registered with
			// AddBundleAsset.
			Serve(boot, "bundles/AudioBundle.unity3d", System.Text.Encoding.UTF8.GetBytes("Snap_Shutter\n"));
			Assert.True(boot.Start());

			AudioClip played = null;
			Assert.True(boot.RunUntil(() => {
				// The request repeats on every pass of RunUntil until a callback delivers the
				// clip. The single bundle request below shows that repeats reuse one download.
				boot.Game.AudioManager.LoadAudioClip("Snap_Shutter", clip => played = clip);
				return played != null;
			}));

			Assert.Same(shutter, played);
			Assert.Equal(1, Requests(boot, "bundles/AudioBundle.unity3d"));
		}
	}

	[Fact]
	public void AnEncounterPrefabInABundleOnlyLoadsAfterTheBundleDownload()
	{
		using (GameBoot boot = new GameBoot()) {
			Serve(boot, "bundles/Savanna.unity3d", System.Text.Encoding.UTF8.GetBytes("Savanna_LionPride\n"));
			Assert.True(boot.Start());
			GameObject lions = new GameObject("Savanna_LionPride");
			EngineLoop.AddBundleAsset("Savanna_LionPride", lions);
			RemoteAssetLoader ral = boot.Game.GetComponent<RemoteAssetLoader>();
			// Maps the asset name to its bundle so the loader knows which file to fetch.
			ral.AddBundleIndex("Savanna_LionPride", "Savanna.unity3d", 1); // as the bundle index lists it

			// The level loader's encounter load: not in Resources, so from the downloaded bundle.
			Object loaded = null;
			EncounterLazyLoading encounter = new GameObject("Lazy").AddComponent<EncounterLazyLoading>();
			encounter.OnEncounterLoaded += (id, asset) => loaded = asset;
			encounter.LoadScenario(ral, "Savanna_LionPride", null, 0);
			Assert.True(boot.RunUntil(() => loaded != null));

			Assert.Same(lions, loaded);
			// Resources has nothing under this name, so the asset can only have come from the
			// bundle.
			Assert.Null(Resources.Load("Savanna_LionPride"));
			Assert.Equal(1, Requests(boot, "bundles/Savanna.unity3d"));
		}
	}

	[Fact]
	public void APrefabAskedForWhileItsBundlesCallbacksRunStillArrives()
	{
		using (GameBoot boot = new GameBoot()) {
			Serve(boot, "bundles/Savanna.unity3d", System.Text.Encoding.UTF8.GetBytes("Savanna_LionPride\nSavanna_Zebras\n"));
			Assert.True(boot.Start());
			GameObject lions = new GameObject("Savanna_LionPride"), zebras = new GameObject("Savanna_Zebras");
			EngineLoop.AddBundleAsset("Savanna_LionPride", lions);
			EngineLoop.AddBundleAsset("Savanna_Zebras", zebras);
			RemoteAssetLoader ral = boot.Game.GetComponent<RemoteAssetLoader>();
			ral.AddBundleIndex("Savanna_LionPride", "Savanna.unity3d", 1);
			ral.AddBundleIndex("Savanna_Zebras", "Savanna.unity3d", 1);

			// As a building's prefab load does; the first prefab's arrival asks for a second one from its bundle.
			Object second = null;
			// The second request is made from inside the first one's callback, while the bundle's
			// callbacks are still running. One request in total shows it was served from the
			// bundle already downloaded.
			ral.LoadAssetOrAsyncDownload<Object>("Savanna_LionPride", first => ral.LoadAssetOrAsyncDownload<Object>("Savanna_Zebras", asset => second = asset));
			Assert.True(boot.RunUntil(() => second != null, 10));

			Assert.Same(zebras, second);
			Assert.Equal(1, Requests(boot, "bundles/Savanna.unity3d"));
		}
	}

	[Fact]
	public void AnErrorLoggedInTheGameReachesTheServerWithItsUidAndVersion()
	{
		using (GameBoot boot = new GameBoot()) {
			Assert.True(boot.Start());

			// Errors starting with "LocalizationManager" must not be uploaded, as the final
			// assertion checks.
			Debug.LogError("LocalizationManager: no text for KEY"); // one the game leaves out
			Debug.LogError("Snap failed: no camera");

			NameValueCollection log = null;
			// The assignment inside the condition keeps the matching report for the checks that
			// follow.
			Assert.True(boot.RunUntil(() => (log = Logs(boot).FirstOrDefault(l => l["Message"] == "Snap failed: no camera")) != null));
			Assert.Equal(RPCService.GetUID(), log["Uid"]);
			Assert.Equal(PlatformUtil.GetCFBundleVersion(), log["BundleVersion"]);
			Assert.NotEmpty(log["BundleVersion"]);
			Assert.DoesNotContain(Logs(boot), l => l["Message"].StartsWith("LocalizationManager"));
		}
	}

	static NameValueCollection[] Logs(GameBoot boot)
	{
		// Copies the reports under the lock so callers can enumerate them without holding it.
		lock (boot.Server.Logs) return boot.Server.Logs.ToArray();
	}
}
