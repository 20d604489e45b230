/*
 * Opens each window of a DialogModalManager built over a started game and checks what the window
 * shows and what its buttons do to the wallet, islands, buildings and modal queue. World starts
 * the boot, builds an inactive World object holding the HUD effect managers and dialogs, then
 * activates it and runs frames until the manager can open windows. Windows open through manager
 * calls, HUD button handlers, or game actions that fail for lack of coins or workers. Window finds
 * a window even while it is hidden, so Open reads its activeSelf. Wallet sets a currency to an
 * exact amount so each test can predict balances after paying.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PBConfig;
using UnityEngine;
using Xunit;

// The windows that DialogModalManager opens: each from the call that opens it to what its controller does.
public class WindowsTests
{
	/// <summary>The started game with the World scene's DialogModalManager, its window prefabs and the HUD layers it moves.</summary>
	static DialogModalManager World(GameBoot boot)
	{
		Assert.True(boot.Start());
		WorldScene world = new WorldScene();
		GameObject scene = new GameObject("World");
		// Kept inactive until the HUD managers, dialogs and market cell prefab are all in place,
		// then activated in one step.
		scene.SetActive(false);
		WorldScene.Add<HUDFlyingResourceManager>(scene, "FlyingResources");
		WorldScene.Add<HUDCollectEffectManager>(scene, "CollectEffects");
		DialogModalManager manager = world.BuildDialogs(scene, "UI", 1);
		world.Prefab<MarketShopItemCellController>("Market_Shop_Item");
		scene.SetActive(true);
		// Start hands the manager to the modal queue, which it unlocks a frame later.
		world.RunFrames(3);
		return manager;
	}

	/// <summary>
	/// Passes true to include inactive children, so closed windows are found; it returns null when
	/// no such window remains under the manager, which the unbarren test relies on.
	/// </summary>
	static T Window<T>(DialogModalManager manager) where T : Component => manager.GetComponentInChildren<T>(true);

	static bool Open<T>(DialogModalManager manager) where T : Component => Window<T>(manager).gameObject.activeSelf;

	/// <summary>
	/// Sets an exact balance by spending all of it and then collecting the target: with 120 held
	/// and a target of 50, it spends 120 to reach 0, then collects 50.
	/// </summary>
	static void Wallet(GameBoot boot, string currency, long amount)
	{
		IPlayerManager playerManager = boot.Game.PlayerManager;
		playerManager.Spend(currency, playerManager.CurrencyAmount(currency));
		playerManager.Collect(currency, amount);
	}

	[Fact]
	public void UpgradeWindowShowsTheNextLevelAndItsButtonStartsTheUpgrade()
	{
		using (GameBoot boot = new GameBoot()) {
			DialogModalManager manager = World(boot);
			GeneralManager game = boot.Game;
			GameObject museum = new GameObject("Museum");
			museum.SetActive(false);
			museum.AddComponent<NPCManager>();
			museum.SetActive(true);
			GameObject building = new GameObject("Bank");
			// The bank stays inactive; every dependency is handed in through its setters rather
			// than found in the scene.
			building.SetActive(false);
			BankState bank = building.AddComponent<BankState>();
			bank.SetPlayer(game.Player); bank.SetMuseum(game.Player.Museum); bank.SetConfig(game.Config);
			bank.SetPlayerManager(game.PlayerManager); bank.SetTimeManager(game.TimeManager); bank.SetDialogModalManager(manager);
			bank.SetBuildingManager(game.BuildingManager); bank.SetLockManager(game.LockManager); bank.SetLocalizationManager(game.LocalizationManager);
			bank.SetBuildingDO(new PBGame.PBBuilding { Uid = "Bank", Type = (int)BuildingType.BANK, State = (int)BuildingStatus.FINISHED });
			// The wallet holds exactly the upgrade price, so paying it leaves 0 regular coins.
			long price = bank.UpgradePrice.Currencies["regular"];
			Wallet(boot, "regular", price);
			// A level 0 building whose config has completion texts.
			bank.BuildingConfig.CompleteFlavorText = new List<string> { "BANK_COMPLETE_1" };

			manager.ShowUpgradeModal(bank);
			UpgradeModalController window = Window<UpgradeModalController>(manager);
			Assert.True(window.gameObject.activeSelf);
			Assert.Equal("Bank", window.buildingNameLabel.textId);
			Assert.Equal(("0", "1"), (window.prevLevelLabel.text, window.nextLevelLabel.text));
			Assert.Equal(MinoVo.Util.FormatCurrency(price), window.coinsAmount.text);

			// The upgrade button closes the window, pays the price and starts the upgrade.
			window.OnUpgradeButton();
			Assert.False(window.gameObject.activeSelf);
			Assert.Equal(0, game.PlayerManager.CurrencyAmount("regular"));
			Assert.True(bank.IsUnderConstructionOrUpgrading());
		}
	}

	[Fact]
	public void NotEnoughWindowBuysTheShortfallWithPremiumThenRetries()
	{
		using (GameBoot boot = new GameBoot()) {
			DialogModalManager manager = World(boot);
			IPlayerManager playerManager = boot.Game.PlayerManager;
			Island island = boot.Game.IslandManager.GetIsland("Arctic");
			long price = island.GetUnlockPrice().Currencies["regular"];
			// The premium cost of the whole price; the wallet gets one more than that, so exactly
			// 1 premium remains after buying the shortfall.
			long premium = playerManager.GetResourceCostInPremium("regular", price);
			Wallet(boot, "regular", 0);
			Wallet(boot, "premium", premium + 1);

			// With no regular coins the unlock cannot be paid, so the NotEnough window opens
			// instead, showing the full price as the shortfall.
			island.UserPayUnlock();
			NotEnoughController window = Window<NotEnoughController>(manager);
			Assert.True(window.gameObject.activeSelf);
			Assert.Equal(MinoVo.Util.FormatCurrency(price), window.amount1Text.text);
			Assert.Equal(MinoVo.Util.FormatCurrency(premium), window.premiumAmount.text);

			// OK buys the shortfall with premium and retries the unlock, which spends the bought
			// coins: regular is back at 0 and the island is UNLOCKING.
			window.OK();
			Assert.False(window.gameObject.activeSelf);
			Assert.Equal(1, playerManager.CurrencyAmount("premium"));
			Assert.Equal(0, playerManager.CurrencyAmount("regular"));
			Assert.Equal(IslandStatus.UNLOCKING, island.GetStatus());
		}
	}

	[Fact]
	public void StoreWindowOpensFromTheHudAndWhenPremiumIsShortSellingNothing()
	{
		using (GameBoot boot = new GameBoot()) {
			DialogModalManager manager = World(boot);
			manager.GetWorldHUDController().OnPremiumButtonClicked();
			Assert.True(Open<IAPController>(manager));
			// Closed first, so the later check sees the store reopened by the NotEnough window
			// rather than still open from the HUD.
			Window<IAPController>(manager).Close();

			Wallet(boot, "premium", 0);
			bool bought = false;
			// With no premium, OK cannot buy the 500 coins; it opens the store instead, and the
			// callback does not run.
			manager.ShowNoMoreCurrencyModal(new Price { Currencies = new Dictionary<string, long> { ["regular"] = 500 } }, () => bought = true);
			Window<NotEnoughController>(manager).OK();
			Assert.True(Open<IAPController>(manager));
			Assert.False(bought);
			Assert.Equal(0, boot.Game.PlayerManager.CurrencyAmount("premium"));
		}
	}

	[Fact]
	public void NotEnoughRollsWindowTopsTicketsUpWithPremium()
	{
		using (GameBoot boot = new GameBoot()) {
			DialogModalManager manager = World(boot);
			IPlayerManager playerManager = boot.Game.PlayerManager;
			Wallet(boot, "tickets", 1);
			Wallet(boot, "premium", 10);
			// The premium price of 2 tickets, the amount the window offers; with 1 ticket held,
			// buying them leaves 3 tickets and 10 minus the cost in premium.
			long cost = playerManager.GetResourceCostInPremium("tickets", 2);
			bool started = false;

			manager.ShowNoMoreRollsModal(() => started = true, "Arctic_1");
			NotEnoughRollsController window = Window<NotEnoughRollsController>(manager);
			Assert.Equal("2x", window.amountText.text);
			Assert.Equal(MinoVo.Util.FormatCurrency(cost), window.premiumAmount.text);

			window.OK();
			Assert.True(started);
			Assert.Equal(3, playerManager.CurrencyAmount("tickets"));
			Assert.Equal(10 - cost, playerManager.CurrencyAmount("premium"));
			// The purchase is counted as one roll pack on the museum, and the callback passed to
			// ShowNoMoreRollsModal runs.
			Assert.Equal(1, boot.Player.Museum.NumberOfRollPacksPurchased);
		}
	}

	[Fact]
	public void NoWorkersWindowNamesTheIslandThatHoldsTheWorker()
	{
		using (GameBoot boot = new GameBoot()) {
			DialogModalManager manager = World(boot);
			Island arctic = boot.Game.IslandManager.GetIsland("Arctic");
			// Enough coins to unlock Arctic, whose unlock takes the worker; any other island from
			// the config is then tried with that worker busy.
			Wallet(boot, "regular", 100000);
			arctic.UserPayUnlock();
			// Picks the first configured island uid other than Arctic; First throws if Arctic is
			// the only island.
			string other = boot.Game.Config.Get<IslandConfig>().Keys.Cast<string>().First(uid => uid != "Arctic");

			boot.Game.IslandManager.GetIsland(other).UserPayUnlock();
			NoWorkersController window = Window<NoWorkersController>(manager);
			Assert.True(window.gameObject.activeSelf);
			// The window names the island whose unlock holds the worker, and the second island
			// stays LOCKED.
			Assert.Equal(arctic.GetConfig().Name, window.constructionBuildingName.textId);
			Assert.Equal(IslandStatus.LOCKED, boot.Game.IslandManager.GetIsland(other).GetStatus());
		}
	}

	[Fact]
	public void MarketWindowListsTheCategoriesAndOpensTheChosenOnesItems()
	{
		using (GameBoot boot = new GameBoot()) {
			DialogModalManager manager = World(boot);
			IMarketManager market = boot.Game.MarketManager;
			manager.GetWorldHUDController().OnMarketButtonClicked();
			MarketController window = Window<MarketController>(manager);
			Assert.True(window.gameObject.activeSelf);
			// One active button per market category; extra buttons stay hidden.
			Assert.Equal(market.GetCategories().Count, window.categoriesButton.Count(b => b.gameObject.activeSelf));

			// Choosing a category closes the market window and opens the category window, whose
			// cell titles match that category's item names in order.
			window.categoriesButton[0].OnClick();
			Assert.False(window.gameObject.activeSelf);
			Assert.True(Open<MarketCategoryController>(manager));
			string[] items = market.GetItemsByCategory(market.GetCategories()[0].Uid).Select(i => i.Name).ToArray();
			Assert.NotEmpty(items);
			Assert.Equal(items, Window<MarketCategoryController>(manager).scrollContent.GetComponentsInChildren<MarketShopItemCellController>().Select(c => c.title.text));
		}
	}

	[Fact]
	public void TakeMeThereToAnItemTypeOpensTheMarketCategoryHoldingIt()
	{
		using (GameBoot boot = new GameBoot()) {
			DialogModalManager manager = World(boot);
			// The request gives only an item type; the manager resolves its category, and the
			// opened window shows one child per item in that category.
			manager.OnTakeMeThere(new Dictionary<string, object> { [TakeMeThere.CATEGORY_KEY] = (int)BuildingType.DECORATION });
			Assert.True(Open<MarketCategoryController>(manager));
			string category = boot.Game.MarketManager.GetCategoryForItemType((int)BuildingType.DECORATION);
			Assert.Equal(boot.Game.MarketManager.GetItemsByCategory(category).Count, Window<MarketCategoryController>(manager).scrollContent.transform.childCount);
		}
	}

	[Fact]
	public void MysteryBoxButtonOpensTheAskFriendsWindow()
	{
		using (GameBoot boot = new GameBoot()) {
			DialogModalManager manager = World(boot);
			manager.GetWorldHUDController().OnMysteryBoxButtonClicked();
			Assert.True(Open<AskFriendsController>(manager));
		}
	}

	[Fact]
	public void InboxButtonOpensTheInboxClearedOfOldCells()
	{
		using (GameBoot boot = new GameBoot()) {
			DialogModalManager manager = World(boot);
			InboxController window = Window<InboxController>(manager);
			// A leftover child placed before opening; after one frame the content has no children,
			// so opening the inbox clears old cells.
			new GameObject("OldCell").transform.SetParent(window.scrollContent.transform, false);
			manager.GetWorldHUDController().OnInboxButtonClicked();
			EngineLoop.RunFrame();
			Assert.True(window.gameObject.activeSelf);
			Assert.Equal(0, window.scrollContent.transform.childCount);
		}
	}

	[Fact]
	public void LevelUpWindowShowsTheLevelsRewardsAndGrantsThemOnClose()
	{
		using (GameBoot boot = new GameBoot()) {
			DialogModalManager manager = World(boot);
			PlayerLevelConfig level2 = (PlayerLevelConfig)boot.Game.Config.Get<PlayerLevelConfig>()["2"];
			IPlayerManager playerManager = boot.Game.PlayerManager;
			long premium = playerManager.CurrencyAmount("premium");

			// Queued: it waits while another window holds the queue.
			boot.Game.ModalQueue.Lock();
			playerManager.AddXPToPlayer(level2.RequiredXP);
			EngineLoop.RunFrame();
			Assert.False(Open<LevelUpController>(manager));
			boot.Game.ModalQueue.Unlock();
			boot.RunUntil(() => Open<LevelUpController>(manager), 5);
			LevelUpController window = Window<LevelUpController>(manager);
			Assert.True(window.gameObject.activeSelf);
			Assert.EndsWith(" 2", window.levelText.text);
			// Each reward shows as "+" and its value; Take keeps only as many of the two amount
			// labels as the level has rewards.
			Assert.Equal(level2.Reward.Values.Select(v => "+" + v), new[] { window.currencyAmount1.text, window.currencyAmount2.text }.Take(level2.Reward.Count));
			// Showing the window clears the pending level-up flag.
			Assert.False(playerManager.IsLevelUpModalPending());

			window.Close();
			// The reward is granted only on close: premium rises by level 2's premium reward,
			// parsed from its string value.
			Assert.Equal(premium + long.Parse(level2.Reward["premium"]), playerManager.CurrencyAmount("premium"));
		}
	}

	[Fact]
	public void PremiumConfirmationShowsThePriceAndConfirms()
	{
		using (GameBoot boot = new GameBoot()) {
			DialogModalManager manager = World(boot);
			bool confirmed = false;
			manager.ShowPremiumConfirmation(25, () => confirmed = true);
			PremiumConfirmationController window = Window<PremiumConfirmationController>(manager);
			Assert.True(window.gameObject.activeSelf);
			// The window shows the 25 premium passed in, and Yes runs the callback and closes the
			// window.
			Assert.Equal(MinoVo.Util.FormatCurrency(25), window.amountText.text);
			window.OnYesClicked();
			Assert.True(confirmed);
			Assert.False(window.gameObject.activeSelf);
		}
	}

	[Fact]
	public void UnbarrenWindowShowsTheIslandAndItsUnlockButtonPays()
	{
		using (GameBoot boot = new GameBoot()) {
			DialogModalManager manager = World(boot);
			Island island = boot.Game.IslandManager.GetIsland("Arctic");
			long price = island.GetUnlockPrice().Currencies["regular"];
			Wallet(boot, "regular", price);

			manager.ShowUnBarrenModal(island);
			UnbarrenController window = Window<UnbarrenController>(manager);
			Assert.True(window.gameObject.activeSelf);
			// Arctic's window uses this text id in its first text.
			Assert.Equal("BARRENMODAL_FROST_P1_TEXT1", window.text1.textId);
			Assert.Equal(MinoVo.Util.FormatCurrency(price), window.unlockPanel.coinsLabel.text.text);

			// After the click and one frame, the island is UNLOCKING, the exact price has been
			// paid, and no UnbarrenController is left under the manager.
			window.OnUnlockButtonClick();
			EngineLoop.RunFrame();
			Assert.Equal(IslandStatus.UNLOCKING, island.GetStatus());
			Assert.Equal(0, boot.Game.PlayerManager.CurrencyAmount("regular"));
			Assert.Null(Window<UnbarrenController>(manager));
		}
	}
}
