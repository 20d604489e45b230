using System;
using System.Collections.Generic;
using PBGame;
using UnityEngine;
using Xunit;

// The start: the first scene runs through login to the World scene.
public class StartTests
{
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
			WorldScene.ServerSave(boot, saved);

			Assert.True(boot.Start());

			Assert.Equal("World", Application.loadedLevelName);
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
			List<string> missing = WorldScene.Log((text, stack, type) => text.StartsWith("LocalizationManager") ? text : null);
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
			Assert.True(((Config)boot.Game.Config).HasConfig("MuseumConfig"));
			Assert.Equal(1, boot.Player.CurrentLevel);
			Assert.Equal(0, boot.Player.Wallet.GetAmount("regular"));
			AssertInitBuiltManagers(boot.Game);
		}
	}
}
