/*
 * Drives a GameBoot through its Start from the first scene to the World scene, online against a
 * server and offline from bundled files, and checks what the start leaves behind: the loaded
 * scene, the requests the server received, the player's wallet and level, the loaded configs and
 * the built managers. Some tests seed the server's saves or the persistent data folder before
 * calling Start, because Start reads them. Each boot sits in a using block so it is disposed when
 * the test ends.
 */
using System;
using System.Collections.Generic;
using System.IO;
using PBConfig;
using PBGame;
using UnityEngine;
using Xunit;

// The start: the first scene runs through login to the World scene.
public class StartTests
{
	/// <summary>
	/// Non-null managers after Start are the sign that initialization ran through; three tests
	/// share this check after a start that returned true.
	/// </summary>
	static void AssertInitBuiltManagers(GeneralManager game)
	{
		Assert.NotNull(game.PlayerManager);
		Assert.NotNull(game.IslandManager);
		Assert.NotNull(game.LockManager);
		Assert.NotNull(game.CollectionManager);
		Assert.NotNull(game.QuestManager);
		Assert.NotNull(game.SocialGiftManager);
	}

	[Fact]
	public void OnlineStartTakesThePlayerFromTheServersLogin()
	{
		using (GameBoot boot = new GameBoot()) {
			// A save the server last received for this device's uid: 7 regular coins, unlike the starter save.
			PBPlayer saved = new PBPlayer { Museum = GameBoot.NewMuseum(), Level = 1 };
			saved.Wallet["regular"] = new PBWalletCurrency { Earned = 7 };
			// Stored before Start so that login returns it; 7 coins tell this save apart from the
			// starter save, which the offline test shows holds 0.
			WorldScene.ServerSave(boot, saved);

			Assert.True(boot.Start());

			Assert.Equal("World", Application.loadedLevelName);
			// The online start must send both the config and the login request to the server.
			Assert.Contains("config", boot.Server.Received);
			Assert.Contains("login", boot.Server.Received);
			Assert.Equal(7, boot.Player.Wallet.GetAmount("regular"));
			AssertInitBuiltManagers(boot.Game);
		}
	}

	[Fact]
	public void TheStartFindsEveryTextItShows()
	{
		using (GameBoot boot = new GameBoot()) {
			// The callback keeps a log text only when MissingText flags it for its log type and
			// returns null otherwise, so an empty list after Start means no shown text was
			// reported missing.
			List<string> missing = WorldScene.Log((text, stack, type) => WorldScene.MissingText(text, type) ? text : null);
			Assert.True(boot.Start());
			Assert.Equal("Loading", boot.LoadingScreen.loadingText.text);
			Assert.Empty(missing);
		}
	}

	[Fact]
	public void OfflineStartUsesTheBundledConfigAndSave()
	{
		using (GameBoot boot = new GameBoot(online: false)) {
			Assert.True(boot.Start());

			Assert.Equal("World", Application.loadedLevelName);
			Assert.False(RPCService.IsConnected);
			// Offline, the configs come from the bundle, which must include MuseumConfig, and the
			// bundled save starts at level 1 with no regular coins.
			Assert.True(((Config)boot.Game.Config).HasConfig("MuseumConfig"));
			Assert.Equal(1, boot.Player.CurrentLevel);
			Assert.Equal(0, boot.Player.Wallet.GetAmount("regular"));
			AssertInitBuiltManagers(boot.Game);
		}
	}

	[Fact]
	public void AnOfflineStartWithADamagedCachedRequiredFilesListThatIsNotBundledStillLoads()
	{
		using (GameBoot boot = new GameBoot(online: false)) {
			// This device cached a newer required-files list from the server, then the file was damaged.
			PBConfigMetadataDict cached = PBConfigSerializerWrapper.DeserializeConfigMetadata(Path.Combine(Application.streamingAssetsPath, "Configs", "ConfigMeta.bin"));
			// The persistent ConfigMeta.bin now names a RequiredFilesConfig file under hash "0123"
			// that the bundle lacks, and that file holds plain text rather than a serialized
			// config; with no server, Start must still return true and build every manager.
			cached["RequiredFilesConfig"] = new PBConfigMetadata { Hash = "0123" };
			Directory.CreateDirectory(Application.persistentDataPath);
			PBConfigSerializerWrapper.SerializeConfigMetadata(cached, Path.Combine(Application.persistentDataPath, "ConfigMeta.bin"));
			File.WriteAllText(Path.Combine(Application.persistentDataPath, "RequiredFilesConfig-0123.bin"), "damaged");

			Assert.True(boot.Start());
			AssertInitBuiltManagers(boot.Game);
		}
	}

	[Fact]
	public void AnOfflineRestartOnTheSameDayRunsTheClockFromTheDevicesUtcTimeAndFiresNoDayEvent()
	{
		using (GameBoot first = new GameBoot()) {
			Assert.True(first.Start());
			// Read from the first boot before the second one is built, so the environment variable
			// can point the second boot back at the folder the online start wrote.
			string device = Application.persistentDataPath;
			using (GameBoot again = new GameBoot(online: false)) {
				// The same device, where the online start stored today's day and week.
				Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", device);
				int changes = 0;
				// Both handlers count into one total, so any day or week change fired during the
				// second start makes the count nonzero.
				NotificationCenter.OnDayOfWeekChanged += () => changes++;
				NotificationCenter.OnWeekOfYearChanged += () => changes++;

				Assert.True(again.Start());

				Assert.Equal(0, changes);
				// Offline there is no server time, so the clock must run within 60 seconds of the
				// device's UTC time in Unix seconds.
				Assert.InRange(again.Game.TimeManager.CurrentTimeStamp() - DateTimeOffset.UtcNow.ToUnixTimeSeconds(), -60, 60);
			}
		}
	}

	[Fact]
	public void ADamagedCachedTableThatIsNotBundledIsFetchedAgain()
	{
		using (GameBoot boot = new GameBoot()) {
			// The server's world drops table is newer than the bundled one; this device cached it, then the file was damaged.
			string assets = Path.Combine(boot.Folder, "server-assets"), configs = Path.Combine(assets, "Configs");
			Directory.CreateDirectory(configs);
			File.Copy(Path.Combine(Application.streamingAssetsPath, "Game.bin"), Path.Combine(assets, "Game.bin"));
			foreach (string file in Directory.GetFiles(Path.Combine(Application.streamingAssetsPath, "Configs")))
				File.Copy(file, Path.Combine(configs, Path.GetFileName(file).StartsWith("WorldDropsConfig-") ? "WorldDropsConfig-0123.bin" : Path.GetFileName(file)));
			PBConfigMetadataDict cached = PBConfigSerializerWrapper.DeserializeConfigMetadata(Path.Combine(Application.streamingAssetsPath, "Configs", "ConfigMeta.bin"));
			cached["WorldDropsConfig"].Hash = "0123";
			Directory.CreateDirectory(Application.persistentDataPath);
			PBConfigSerializerWrapper.SerializeConfigMetadata(cached, Path.Combine(Application.persistentDataPath, "ConfigMeta.bin"));
			File.WriteAllText(Path.Combine(Application.persistentDataPath, "WorldDropsConfig-0123.bin"), "damaged");
			using (GameServer server = new GameServer(assets, Path.Combine(boot.Folder, "saves"))) {
				// Points the RPC service at this local server, which serves those assets and keeps
				// saves in its own folder.
				RPCService.PROD_SERVER = server.Url;

				Assert.True(boot.Start());

				// A DropsDelay of 60 read after Start shows the table loaded despite the damaged
				// cached file, and the cached metadata still names hash "0123".
				Assert.Equal(60, ((WorldDropsConfig)boot.Game.Config.Get<WorldDropsConfig>()["drops"]).DropsDelay);
				Assert.Equal("0123", PBConfigSerializerWrapper.DeserializeConfigMetadata(Path.Combine(Application.persistentDataPath, "ConfigMeta.bin"))["WorldDropsConfig"].Hash);
			}
		}
	}
}
