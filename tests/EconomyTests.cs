/*
 * Each test loads the shipped starter save, edits it, places it on the game server and boots the
 * game through its real start. It then drives one economy flow through the game's own entry points
 * and asserts on wallets, workers, timers and the save. Start must run before World, because World
 * builds the museum scene over the game that Start left running. Game reads the GeneralManager
 * singleton, which every helper and test shares. Pass advances museum time through the clock
 * instead of waiting. NoErrors closes most tests by checking that the scene logged no errors along
 * the way.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PBConfig;
using PBGame;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The economy: each part from its entry point through the game's own classes, on the shipped config
// (MakeData/Rows.Economy.cs), in the World scene that WorldScene (WorldScene.cs) builds.
public class EconomyTests
{
	/// <summary>The starter save as shipped, changed by the test, put on the game server stand-in; then the start.</summary>
	static void Start(GameBoot boot, Action<PBPlayer> change = null, int sleptSeconds = 0)
	{
		// Deserialized fresh from streaming assets on every call, so one test's edits never reach
		// the next test's copy.
		PBPlayer saved;
		using (FileStream file = File.OpenRead(Path.Combine(Application.streamingAssetsPath, "Game.bin")))
			saved = (PBPlayer)new PBGameSerializer.PBGameSerializer().Deserialize(file, null, typeof(PBPlayer));
		// The edit runs before ServerSave, so the server copy the game loads already holds the
		// test's buildings, islands and workers.
		change?.Invoke(saved);
		WorldScene.ServerSave(boot, saved);
		// Setting the save file's write time sleptSeconds into the past makes the save that old.
		// In TimeAwayAdvancesACollectingExhibitsCycle, 300 turns a saved 600 s collect cycle into
		// roughly 300 s left.
		File.SetLastWriteTimeUtc(boot.Server.SaveFile(RPCService.GetUID()), DateTime.UtcNow.AddSeconds(-sleptSeconds));
		// On until the first lock pass, which the managers waiting on it (the daily snap's set-up) answer and leave.
		bool evaluated = false;
		// The handler is kept in a local so the same delegate can be removed in the finally block.
		NotificationCenter.AllLocksEvaluated pass = () => evaluated = true;
		NotificationCenter.OnAllLocksEvaluated += pass;
		try {
			// Start must report success before any frames run; RunUntil then pumps the game until
			// the flag flips or its limit of 10 is reached.
			Assert.True(boot.Start());
			Assert.True(boot.RunUntil(() => evaluated, 10));
		} finally {
			// Removed in finally so the static event stops holding this test's handler even when
			// an assert throws.
			NotificationCenter.OnAllLocksEvaluated -= pass;
		}
	}

	/// <summary>
	/// Builds a save record with a fixed position (10, 0, 5), zero rotation and unit scale. Type
	/// and state are stored as ints, as the save format keeps them.
	/// </summary>
	static PBBuilding Saved(string uid, BuildingType type, BuildingStatus state, int level)
	{
		return new PBBuilding { Uid = uid, Type = (int)type, State = (int)state, UpgradeLevel = level,
			Position = new List<float> { 10, 0, 5 }, Rotation = new List<float> { 0, 0, 0 }, Scale = new List<float> { 1, 1, 1 } };
	}

	/// <summary>The museum, with the exhibit (a collecting building) and lab prefabs, their models, the building tooltips and the test's own prefabs.</summary>
	static WorldScene World(Action<WorldScene> prefabs = null)
	{
		// The caller's prefabs are registered first, before the shared ones below (DecorationScene
		// uses this hook).
		WorldScene world = new WorldScene();
		prefabs?.Invoke(world);
		// The exhibit prefab gets a collider plus the manager and collect components. Placed
		// exhibits are cloned from it, so they can be touched and can collect.
		GameObject exhibit = world.Prefab<ExhibitState>(BuildingsFactory.EXHIBIT_PREFAB).gameObject;
		exhibit.AddComponent<BoxCollider>();
		exhibit.AddComponent<ExhibitManager>();
		exhibit.AddComponent<BuildingCollect>();
		world.Prefab<LabState>(BuildingsFactory.LAB_PREFAB).gameObject.AddComponent<BoxCollider>();
		// Colliders on the Arctic exhibit's three level models, the lab's level-1 model and two
		// submenu titles.
		foreach (string model in new[] { "Exhibit_Arctic_0", "Exhibit_Arctic_1", "Exhibit_Arctic_2", "Lab_1", "SubmenuTitle_Arctic_P", "SubmenuTitle_Main_P" })
			world.Prefab(model).AddComponent<BoxCollider>();
		world.StarterPrefabs();
		world.UpgradeEffectPrefabs();
		world.Prefab("BuildingUpgradedWorldEffect_Exhibit_P");
		world.Prefab<FloatingText2D>("FloatingText").gameObject.AddComponent<Text>();
		world.Prefab<ConstructionTooltip>("ConstructionTooltip_P");
		world.Prefab<CompleteTooltip>("CompleteTooltip_P");
		CollectTooltip collect = world.Prefab<CollectTooltip>("CollectTooltip_P");
		// The collect tooltip gets its coin image child, and the tap effect is anchored at the
		// tooltip itself.
		WorldScene.Child(collect.gameObject, "CoinCollect_Image");
		collect.tapEffectAnchor = collect.transform;
		collect.tapEffectPrefab = world.Prefab<CoinTapEffectController>().gameObject;
		world.Prefab<HUDFlyingResource>("FlyingResource_P");
		// BuildMuseum hands the world back so the dialog prefabs' fields can be filled before the
		// museum comes up.
		world.BuildMuseum(w => {
			// The unbarren window's price labels.
			UnbarrenUnlockPanelController panel = w.Dialogs.unbarrenModalPrefab.GetComponent<UnbarrenController>().unlockPanel;
			// Both labels are one shared PriceLabel, so coinsLabel shows whatever the panel last
			// wrote to either of them.
			panel.coinsLabel = panel.resourceLabel = new UnbarrenUnlockPanelController.PriceLabel {
				panel = WorldScene.Child(panel.gameObject, "Price"), icon = WorldScene.Add<Image>(panel.gameObject), text = WorldScene.Add<Text>(panel.gameObject) };
			// The lab window's region and camera cells.
			CameraUpgradeController lab = w.Dialogs.labModalPrefab.GetComponent<CameraUpgradeController>();
			lab.verticalCellPrefab = w.Prefab<CameraUpgradeVerticalCell>().gameObject;
			CameraUpgradeHorizontalCell cell = w.Prefab<CameraUpgradeHorizontalCell>();
			// The horizontal cell starts with its selection mark hidden.
			cell.selectionMark.SetActive(false);
			lab.horizontalCellPrefab = cell.gameObject;
		});
		// Three frames let the placed buildings and dialogs finish their start-up before a test
		// touches them.
		world.RunFrames(3);
		return world;
	}

	static void LabAndCamera(PBPlayer saved)
	{
		// Replaces the save's buildings with a single finished level-1 lab and gives the player
		// one camera with default fields.
		saved.Museum.Buildings = new List<PBBuilding> { Saved("Lab", BuildingType.LAB, BuildingStatus.FINISHED, 1) };
		saved.Cameras = new Dictionary<string, PBCamera> { ["ArcticCamera"] = new PBCamera() };
	}

	/// <summary>
	/// Static, so every read goes through the GeneralManager singleton as it stands at the call.
	/// </summary>
	static GeneralManager Game => Singleton<GeneralManager>.Instance;

	/// <summary>
	/// Asks PlayerManager rather than the wallet, so it also reports currencies held in the vault,
	/// such as "stone" in the last test.
	/// </summary>
	static long Amount(string currency) => Game.PlayerManager.CurrencyAmount(currency);

	/// <summary>A window or panel as its prefab holds it: built inactive with its fields filled.</summary>
	static T Window<T>(int depth = 2) where T : Component
	{
		// The object is inactive before AddComponent, so Unity holds back the component's Awake
		// and OnEnable until the caller activates it, after Wire has filled its fields.
		GameObject go = new GameObject(typeof(T).Name);
		go.SetActive(false);
		T window = go.AddComponent<T>();
		WorldScene.Wire(window, depth);
		return window;
	}

	/// <summary>
	/// Returns the first T found under the buildings holder. Tests call it when the save holds only
	/// one building of that kind.
	/// </summary>
	static T Placed<T>(WorldScene world) where T : Component => world.Placement.buildingsHolder.GetComponentInChildren<T>();

	/// <summary>Museum time passes (the clock's debug skip), then the frames that see it.</summary>
	static void Pass(GameBoot boot, WorldScene world, int seconds)
	{
		// The clock skip alone is not enough; the two frames let buildings, islands and tickets
		// see the new time.
		boot.Game.TimeManager.AddTime(seconds);
		world.RunFrames(2);
	}

	[Fact]
	public void ConstructionAndUpgradeArePaidTakeAWorkerAndAreClaimedOnTheCompleteTooltip()
	{
		using (GameBoot boot = new GameBoot()) {
			// One empty exhibit. In the flow below, fixing the ruin costs 100 coins (1000 to 900),
			// and the upgrade costs 200 (900 to 700).
			Start(boot, p => p.Museum.Buildings = new List<PBBuilding> { Saved("ArcticExhibit", BuildingType.EXHIBIT, BuildingStatus.EMPTY, 0) });
			WorldScene world = World();
			IPlayer player = boot.Player;
			player.Wallet.IncEarnedAmount("regular", 1000);
			ExhibitState exhibit = Placed<ExhibitState>(world);

			// Paying and taking a worker happen at once. The 60 s build then holds that worker
			// until the timer ends.
			exhibit.StartFixingRuins();
			Assert.Equal((900L, 1), (player.Wallet.GetAmount("regular"), player.Workers));
			Assert.Equal((true, 60f), (exhibit.IsUnderConstructionOrUpgrading(), exhibit.ConstructionRemainingTime()));
			Pass(boot, world, 60);
			// Once the timer ends the worker is returned, but the building stays unclaimed until
			// the tap.
			Assert.Equal((true, 0), (exhibit.HasCompletedConstruction(), player.Workers));
			long value = player.Museum.Value;
			// The tap claims the build: level 1, museum value +10, and the Arctic camera is added
			// to the player's cameras.
			exhibit.Touch();
			Assert.Equal((1, true), (exhibit.UpgradeLevel, exhibit.IsFinished()));
			Assert.Equal(value + 10, player.Museum.Value);
			Assert.True(player.Cameras.ContainsKey("ArcticCamera"));

			// The second level takes a worker again, costs 200 coins and runs 120 s; claiming it
			// adds 25 to the value.
			exhibit.Upgrade();
			Assert.Equal((700L, 1, 120f), (player.Wallet.GetAmount("regular"), player.Workers, exhibit.ConstructionRemainingTime()));
			Pass(boot, world, 120);
			exhibit.Touch();
			Assert.Equal((2, 0), (exhibit.UpgradeLevel, player.Workers));
			Assert.Equal(value + 10 + 25, player.Museum.Value);
			world.NoErrors();
		}
	}

	[Fact]
	public void InstantFinishIsPaidInPremiumFromTheConstructionTooltip()
	{
		using (GameBoot boot = new GameBoot()) {
			Start(boot, p => p.Museum.Buildings = new List<PBBuilding> { Saved("ArcticExhibit", BuildingType.EXHIBIT, BuildingStatus.EMPTY, 0) });
			WorldScene world = World();
			boot.Player.Wallet.IncEarnedAmount("regular", 100);
			boot.Player.Wallet.IncEarnedAmount("premium", 10);
			ExhibitState exhibit = Placed<ExhibitState>(world);
			exhibit.StartFixingRuins();
			// Twenty frames let the construction tooltip appear over the exhibit.
			world.RunFrames(20);
			ConstructionTooltip tooltip = exhibit.GetCurrentTooltip().GetComponent<ConstructionTooltip>();
			// The price is computed for the 60 s still left on the build; the shipped table gives
			// 1 premium for it, and the label shows that number.
			long price = Game.InstantFinishPrices.GetPrice(exhibit.ConstructionRemainingTime());
			Assert.Equal((1L, price.ToString()), (price, tooltip.instantFinishLabel.text));

			// The tooltip's button asks for the premium confirmation, whose yes runs the instant finish.
			tooltip.InstantFinish();
			PremiumConfirmationController confirmation = world.Dialogs.GetComponentInChildren<PremiumConfirmationController>();
			Assert.Equal(price.ToString(), confirmation.amountText.text);
			confirmation.OnYesClicked();
			// The yes answer takes 1 of the 10 premium and zeroes the timer at once. The completed
			// state is seen one frame later.
			Assert.Equal((9L, 0f), (Amount("premium"), exhibit.ConstructionRemainingTime()));
			world.RunFrames(1);
			Assert.True(exhibit.HasCompletedConstruction());
			world.NoErrors();
		}
	}

	[Fact]
	public void CollectTooltipTakesTheShopsCoinsAndTheBankAnswersFromTheSave()
	{
		using (GameBoot boot = new GameBoot()) {
			Start(boot, p => {
				p.Museum.Buildings = new List<PBBuilding> { Saved("ArcticExhibit", BuildingType.EXHIBIT, BuildingStatus.FINISHED, 1) };
				// A debt of 300 with 100 paid leaves one outstanding loan with a balance of 200.
				p.Museum.Bank.Debt_1 = 300;
				p.Museum.Bank.PayedDebt_1 = 100;
			});
			WorldScene world = World();
			ExhibitState exhibit = Placed<ExhibitState>(world);
			// Ten minutes, less the frames of the first lock pass.
			Assert.InRange(exhibit.BuildingDO.CollectRemainingTime, 599f, 600f);
			// After 300 s the Collect tooltip is already up. The tap pays 50 coins and restarts
			// the cycle at its full 600 s.
			Pass(boot, world, 300);
			Assert.Equal(TooltipType.Collect, exhibit.CurrenTooltipType);
			exhibit.Touch();
			Assert.Equal(50L, Amount("regular"));
			Assert.Equal(600f, exhibit.BuildingDO.CollectRemainingTime);

			// The bank building, as the World scene holds it, reads the BankManager that GeneralManager built.
			GameObject holder = new GameObject("Bank");
			// Kept inactive so BankState does not start until InjectDependencies has filled its
			// fields and the building record is set.
			holder.SetActive(false);
			holder.AddComponent<BoxCollider>();
			BankState bank = holder.AddComponent<BankState>();
			BuildingsFactory.InjectDependencies(holder);
			bank.SetBuildingDO(Saved("Bank", BuildingType.BANK, BuildingStatus.FINISHED, 1));
			Assert.Same(Game.BankManager, bank.BankManager);
			Assert.Equal((1u, 200L), (bank.BankManager.OutstandingLoans, bank.BankManager.GetLoanBalance()));
			Assert.Equal(1000, bank.BankManager.GetMaxRegularCapacity());
			// The Lua side's bank object reports the same 200, so scripts read the same manager.
			Assert.Equal(200L, Game.LuaManager.Evaluate<long>("bank:GetLoanBalance()"));
			world.NoErrors();
		}
	}

	[Fact]
	public void CollectedCoinsFlyFromTheTapToTheHudsCoinCounter()
	{
		using (GameBoot boot = new GameBoot()) {
			Start(boot, p => p.Museum.Buildings = new List<PBBuilding> { Saved("ArcticExhibit", BuildingType.EXHIBIT, BuildingStatus.FINISHED, 1) });
			WorldScene world = World();
			Transform counter = new GameObject("CoinsCounter").transform;
			// The counter sits at (100, 500, 0) and becomes the flying coins' target.
			counter.position = new Vector3(100, 500, 0);
			HUDFlyingResourceManager.instance.coinsTarget = counter;
			Pass(boot, world, 300);

			Placed<ExhibitState>(world).Touch();

			HUDFlyingResource coins = null;
			// The lambda assigns coins as a side effect, so the flying object is captured as soon
			// as it exists.
			Assert.True(boot.RunUntil(() => (coins = UnityEngine.Object.FindObjectOfType<HUDFlyingResource>()) != null, 10));
			Assert.True(HUDFlyingResourceManager.IsAnimating());
			world.RunFrames(1);
			Vector2 from = coins.transform.position, last = from;
			// Runs up to 60 frames while coins is still alive (a destroyed Unity object tests
			// false). last keeps its position from the frame before it vanished.
			for (int i = 0; coins && i < 60; i++) {
				last = coins.transform.position;
				EngineLoop.RunFrame();
			}
			// On the counter at the end of its flight, when it is gone.
			Assert.True(Vector2.Distance(last, counter.position) < 0.01f * Vector2.Distance(from, counter.position));
			Assert.False(HUDFlyingResourceManager.IsAnimating());
			world.NoErrors();
		}
	}

	[Fact]
	public void TicketsRegenerateWithMuseumTimeAndATourUsesOne()
	{
		using (GameBoot boot = new GameBoot()) {
			Start(boot);
			WorldScene world = World();
			TicketManager tickets = Game.TicketManager;
			// The starter save begins with one generated ticket. Passing the remaining time plus
			// one second, with the cast truncating the fraction, yields the second.
			Assert.Equal(1L, tickets.GetTicketsGenerated());
			float next = boot.Player.NextTicketRemainingTime;
			Pass(boot, world, (int)next + 1);
			Assert.Equal(2L, tickets.GetTicketsGenerated());

			// As the tour start does: a ticket is there, one is used.
			Assert.True(tickets.GetCurrentAmountOfTickets() > 0);
			// Consuming with false takes a generated ticket (2 to 1); consuming with true leaves
			// generated at 1 and bought at 0.
			tickets.ConsumeTicket(false);
			Assert.Equal(1L, tickets.GetTicketsGenerated());
			tickets.ConsumeTicket(true);
			Assert.Equal((1L, 0L), (tickets.GetTicketsGenerated(), tickets.GetTicketsBought()));
			// An hour of museum time and a few frames fill the tickets to their maximum and stop
			// the regeneration timer.
			Pass(boot, world, 3600);
			world.RunFrames(5);
			Assert.True(tickets.HasMaxTickets());
			Assert.Equal(0f, boot.Player.NextTicketRemainingTime);
			world.NoErrors();
		}
	}

	/// <summary>The Arctic island as the World scene holds it, with the tooltips of its barren look.</summary>
	static IslandState ArcticIsland(WorldScene world)
	{
		foreach (string prefab in new[] { "BarrenTooltip_Main", "Generic_Ruin_Tooltip_P" })
			world.Prefab(prefab);
		// The barren tooltip gets a canvas, and its progress group starts hidden.
		BarrenIslandTooltip barren = world.Prefab<BarrenIslandTooltip>("BarrenIslandTooltip");
		barren.gameObject.AddComponent<Canvas>();
		barren.progressGroup.gameObject.SetActive(false);
		// IslandUid is set while the object is still inactive, so the island state sees "Arctic"
		// when it first comes up.
		IslandState islandState = Window<IslandState>();
		islandState.IslandUid = "Arctic";
		islandState.gameObject.SetActive(true);
		world.RunFrames(2);
		return islandState;
	}

	[Fact]
	public void IslandIsPaidFromTheUnbarrenWindowUnlocksInTimeAndIsClaimedOnItsTooltip()
	{
		using (GameBoot boot = new GameBoot()) {
			Start(boot);
			WorldScene world = World();
			IslandState islandState = ArcticIsland(world);
			Island island = Game.IslandManager.GetIsland("Arctic");
			// 600 coins against a 500-coin unlock leaves 100. The unlock also takes a worker and
			// runs 600 s.
			boot.Player.Wallet.IncEarnedAmount("regular", 600);
			long xp = Game.PlayerManager.CurrentXP;

			// The tap on the barren island opens the unbarren window, whose button pays.
			islandState.Touch();
			UnbarrenController window = world.Dialogs.GetComponentInChildren<UnbarrenController>();
			Assert.Equal("500", window.unlockPanel.coinsLabel.text.text);
			window.OnUnlockButtonClick();
			Assert.Equal((100L, 1, IslandStatus.UNLOCKING), (Amount("regular"), boot.Player.Workers, island.GetStatus()));
			Assert.Equal(600f, island.GetUnlockRemainingTime(), 0);

			Pass(boot, world, 600);
			// When the unlock timer ends, the island is ready and its worker is free, but the
			// island is not yet unlocked.
			Assert.Equal((IslandStatus.UNLOCK_READY, 0), (island.GetStatus(), boot.Player.Workers));
			// The tap on the ready island moves the World camera to it, and the unlock follows.
			islandState.Touch();
			// RunUntil is needed because the camera move spans frames before the unlock completes;
			// the unlock adds 40 XP.
			Assert.True(boot.RunUntil(() => island.IsUnlocked(), 10));
			Assert.True(boot.Player.Museum.IsIslandUnlocked("Arctic"));
			Assert.Equal(xp + 40, Game.PlayerManager.CurrentXP);
			world.NoErrors();
		}
	}

	[Fact]
	public void AnIslandUnlockRunsAllItsHandlersAndFinishesItsOwnRuinInPremiumOnly()
	{
		using (GameBoot boot = new GameBoot()) {
			// Unix seconds are used because the island's WorkStartTime is stored that way.
			long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
			Start(boot, p => {
				// Ahead of the Arctic's ruin, one on the Reef island, still locked; the lab's island ("Main") is not unlocked either.
				p.Museum.Buildings = new List<PBBuilding> { Saved("ReefExhibit", BuildingType.EXHIBIT, BuildingStatus.EMPTY, 0),
					Saved("ArcticExhibit", BuildingType.EXHIBIT, BuildingStatus.EMPTY, 0), Saved("Lab", BuildingType.LAB, BuildingStatus.FINISHED, 1) };
				// The unlock started 700 s ago. With the 600 s unlock seen in the previous test,
				// it is ready within a few frames.
				p.Museum.Islands = new Dictionary<string, PBIsland> { ["Arctic"] = new PBIsland { Status = (int)IslandStatus.UNLOCKING, WorkStartTime = now - 700 } };
			});
			WorldScene world = World();
			IslandState islandState = ArcticIsland(world);
			Island island = Game.IslandManager.GetIsland("Arctic");
			ExhibitState exhibit = world.Placement.buildingsHolder.GetComponentsInChildren<ExhibitState>().Single(e => e.GetUid() == "ArcticExhibit");
			LabState lab = Placed<LabState>(world);
			// Premium for the ruin's instant rebuild, nothing for the lab's upgrade.
			boot.Player.Wallet.IncEarnedAmount("premium", exhibit.DirectFastFinishPrice);
			bool last = false;
			// last records that the unlock event fired. The handler is attached only around the
			// tap, so earlier events are not counted.
			IslandManager.IslandUnlocked handler = config => last = true;

			// The unlock's check: the Arctic's ruin is rebuilt at once in premium; the other islands' buildings are left as they were.
			Assert.True(boot.RunUntil(() => island.GetStatus() == IslandStatus.UNLOCK_READY, 5));
			IslandManager.OnIslandUnlocked += handler;
			islandState.Touch();
			Assert.True(boot.RunUntil(() => island.IsUnlocked(), 10));
			IslandManager.OnIslandUnlocked -= handler;
			Assert.True(last);
			// No "no workers" dialog appears, so the ruin's rebuild did not ask for a worker.
			Assert.False(world.Dialogs.GetComponentInChildren<NoWorkersController>(true).gameObject.activeSelf);
			Assert.Equal(0L, Amount("premium"));
			world.RunFrames(2);
			Assert.True(exhibit.HasCompletedConstruction());
			// The lab stays at level 1 with no upgrade, and the Reef ruin stays empty in the save.
			Assert.Equal((1, false), (lab.UpgradeLevel, lab.IsUpgrading()));
			Assert.Equal(BuildingStatus.EMPTY, (BuildingStatus)boot.Player.Museum.Buildings.Single(b => b.Uid == "ReefExhibit").State);
			world.NoErrors();
		}
	}

	[Fact]
	public void LensUpgradeInTheLabIsPaidFinishedAndRaisesTheCamera()
	{
		using (GameBoot boot = new GameBoot()) {
			Start(boot, LabAndCamera);
			WorldScene world = World();
			Lab lab = Placed<LabState>(world).Lab;
			boot.Player.Wallet.IncEarnedAmount("regular", 50);
			boot.Player.Wallet.IncEarnedAmount("premium", 5);
			long xp = Game.PlayerManager.CurrentXP;

			// Opens the lab's camera window with null as the second argument.
			world.Dialogs.ShowLabMenu(lab, null);
			CameraUpgradeController window = world.Dialogs.GetComponentInChildren<CameraUpgradeController>();
			// The upgrade takes all 50 coins and 1 of the 5 premium, raises zoom to 1 and adds 15
			// XP. The lab is free again right away, with no job running.
			window.cameraDetail.OnUpgradeClick();
			Assert.Equal((0L, 4L), (Amount("regular"), Amount("premium")));
			Assert.Equal(1, boot.Player.Cameras["ArcticCamera"].Zoom);
			Assert.Equal(xp + 15, Game.PlayerManager.CurrentXP);
			Assert.False(lab.IsLabWorking());
			Assert.True(lab.IsLabAvailable());
			// The last level: no level is left to buy, and a tour's camera zooms by that level's value.
			boot.Player.Wallet.IncEarnedAmount("regular", 80);
			window.cameraDetail.OnUpgradeClick();
			Assert.Equal(2, boot.Player.Cameras["ArcticCamera"].Zoom);
			CameraManager cameras = (CameraManager)Game.PlayerManager.CameraManager;
			Assert.False(cameras.IsAttributeUpgradeAvailable("ArcticCamera", CameraManager.ZOOM));
			Assert.Equal(1.5f, cameras.GetCamera("ArcticCamera").Zoom);
			world.NoErrors();
		}
	}

	[Fact]
	public void ALensJobFinishedBeforeTheLensWindowOpensIsDoneAndTheWindowOffersTheMissingCoins()
	{
		using (GameBoot boot = new GameBoot()) {
			Start(boot, LabAndCamera);
			WorldScene world = World();
			Lab lab = Placed<LabState>(world).Lab;
			boot.Player.Wallet.IncEarnedAmount("regular", 50);
			// Premium is exactly the instant-finish price for 120 s, so a premium of 0 afterwards
			// shows the fast finish used all of it.
			boot.Player.Wallet.IncEarnedAmount("premium", Game.InstantFinishPrices.GetPrice(120));

			// The lens window's panel hears of every lab job, also one finished before it was ever shown.
			Assert.Equal(StartCameraUpgradeResult.SUCCESS, lab.StartCameraUpgrade("ArcticCamera", "Zoom"));
			// The fast finish completes the job at once: zoom becomes 1, both currencies are 0,
			// and the lab is free with no completed job waiting.
			Assert.True(lab.FastFinishWork());
			Assert.Equal((0L, 0L, 1), (Amount("regular"), Amount("premium"), boot.Player.Cameras["ArcticCamera"].Zoom));
			Assert.True(lab.IsLabAvailable() && !lab.IsLabWorkComplete());

			// The next level's 80 coins are missing: the window's upgrade button offers them and spends no gem on an
			// instant finish of a job it did not start.
			boot.Player.Wallet.IncEarnedAmount("premium", 1);
			world.Dialogs.ShowLabMenu(lab, null);
			world.Dialogs.GetComponentInChildren<CameraUpgradeController>().cameraDetail.OnUpgradeClick();
			Assert.True(world.Dialogs.GetComponentInChildren<NotEnoughController>().gameObject.activeSelf);
			Assert.Equal((0L, 1L), (Amount("regular"), Amount("premium")));
			Assert.False(lab.IsLabWorking());
			world.NoErrors();
		}
	}

	[Fact]
	public void ARefusedLabUpgradeFromItsWindowTakesNothingAndStartsNothing()
	{
		using (GameBoot boot = new GameBoot()) {
			Start(boot, LabAndCamera);
			WorldScene world = World();
			LabState lab = Placed<LabState>(world);
			boot.Player.Wallet.IncEarnedAmount("regular", 100);

			// The next level costs 300 coins and there are no gems: the window's button offers the coins and goes on to
			// no instant finish (nor to the premium shop for one).
			UpgradeModalController window = world.Dialogs.GetComponentInChildren<UpgradeModalController>(true);
			// labLocksPanel is moved under statsView_4 before the modal is shown.
			window.labLocksPanel.transform.SetParent(window.statsView_4.transform, false);
			world.Dialogs.ShowUpgradeModal(lab);
			// With 100 of the 300 coins, the button opens the not-enough window only. Coins,
			// premium and workers stay unchanged, and the lab does not start upgrading.
			window.OnUpgradeButton();
			Assert.True(world.Dialogs.GetComponentInChildren<NotEnoughController>().gameObject.activeSelf);
			Assert.False(world.Dialogs.GetComponentInChildren<IAPController>(true).gameObject.activeSelf);
			Assert.Equal((100L, 0L, 0), (Amount("regular"), Amount("premium"), boot.Player.Workers));
			Assert.Equal((1, false), (lab.UpgradeLevel, lab.IsUpgrading()));
			world.NoErrors();
		}
	}

	[Fact]
	public void AnExpansionRefusedForWantOfAWorkerOrCoinsAddsNoSlotAndRuinsArePaid()
	{
		using (GameBoot boot = new GameBoot()) {
			Start(boot, p => {
				// The lab's upgrade holds the only worker for another 600 s.
				PBBuilding lab = Saved("Lab", BuildingType.LAB, BuildingStatus.UPGRADING, 1);
				lab.RemainingTime = 600;
				p.Museum.Buildings = new List<PBBuilding> { Saved("ArcticExhibit", BuildingType.EXHIBIT, BuildingStatus.EMPTY, 0), lab };
				p.Workers = 1;
			});
			WorldScene world = World();
			boot.Player.Wallet.IncEarnedAmount("regular", 50);
			ExhibitState exhibit = Placed<ExhibitState>(world);

			// With no free worker, the first click shows the no-workers dialog. After the 600 s
			// pass, the worker is free but 50 coins fall short, so the not-enough window opens.
			exhibit.OnUpgradeClicked();
			Assert.True(world.Dialogs.GetComponentInChildren<NoWorkersController>().gameObject.activeSelf);
			Pass(boot, world, 600);
			exhibit.OnUpgradeClicked();
			Assert.True(world.Dialogs.GetComponentInChildren<NotEnoughController>().gameObject.activeSelf);
			Assert.Equal((50L, true), (Amount("regular"), exhibit.IsEmpty()));
			PBExhibitData data = boot.Player.Museum.ExhibitsData["ArcticExhibit"];
			// A refused click leaves the exhibit data at level 0 with no slots.
			Assert.Equal((0, 0), (data.CurrentLevel, data.TotalPicSlots));

			// With the ruin's price, it is rebuilt, paid, with the first level's slots.
			boot.Player.Wallet.IncEarnedAmount("regular", 50);
			// At 100 coins the rebuild costs all of them and starts construction. The exhibit data
			// moves to level 1 with 3 picture slots.
			exhibit.OnUpgradeClicked();
			Assert.Equal((0L, true), (Amount("regular"), exhibit.IsUnderConstructionOrUpgrading()));
			Assert.Equal((1, 3), (data.CurrentLevel, data.TotalPicSlots));
			world.NoErrors();
		}
	}

	[Fact]
	public void TimeAwayAdvancesACollectingExhibitsCycle()
	{
		using (GameBoot boot = new GameBoot()) {
			Start(boot, p => {
				PBBuilding arctic = Saved("ArcticExhibit", BuildingType.EXHIBIT, BuildingStatus.FINISHED, 1);
				arctic.CollectState = PBBuilding.CollectStates.COLLECTING;
				// A 600 s cycle in progress. After the 300 s sleep and the start-up frames, the
				// assert expects between 280 and 300 s left.
				arctic.CollectRemainingTime = 600;
				// Beside it an exhibit with no collect data, whose cycle never starts.
				p.Museum.Buildings = new List<PBBuilding> { arctic, Saved("SavannaExhibit", BuildingType.EXHIBIT, BuildingStatus.FINISHED, 1) };
			}, 300);
			WorldScene world = World();
			PBBuilding[] saved = boot.Player.Museum.Buildings.ToArray();
			Assert.InRange(saved[0].CollectRemainingTime, 280, 300);
			Assert.Equal(PBBuilding.CollectStates.EMPTY, saved[1].CollectState);
			world.NoErrors();
		}
	}

	[Fact]
	public void TheHudShowsTheMuseumLevelAsSoonAsItsExhibitIsBuilt()
	{
		using (GameBoot boot = new GameBoot()) {
			Start(boot, p => {
				// An exhibit with the Exhibit.EXHIBIT_ID uid, on a Dino island already marked
				// unlocked.
				p.Museum.Buildings = new List<PBBuilding> { Saved(Exhibit.EXHIBIT_ID, BuildingType.EXHIBIT, BuildingStatus.EMPTY, 0) };
				p.Museum.Islands = new Dictionary<string, PBIsland> { ["Dino"] = new PBIsland { Status = (int)IslandStatus.UNLOCKED } };
			});
			WorldScene world = World();
			// The Dino models are registered after World, before the exhibit first builds a level
			// model.
			foreach (string model in new[] { "Exhibit_Dino_0", "Exhibit_Dino_1" })
				world.Prefab(model).AddComponent<BoxCollider>();
			boot.Player.Wallet.IncEarnedAmount("regular", 100);
			MuseumHUD hud = world.Dialogs.GetComponentInChildren<MuseumHUD>();
			// The HUD shows "0" before the build and "1" right after the claiming tap.
			Assert.Equal("0", hud.playerLevelText.text);

			ExhibitState exhibit = Placed<ExhibitState>(world);
			exhibit.StartFixingRuins();
			Pass(boot, world, 60);
			exhibit.Touch();
			Assert.Equal("1", hud.playerLevelText.text);
			world.NoErrors();
		}
	}

	[Fact]
	public void ExhibitExpandsFromItsUpgradeButtonAndGainsPictureSlots()
	{
		using (GameBoot boot = new GameBoot()) {
			Start(boot, p => {
				p.Museum.Buildings = new List<PBBuilding> { Saved("ArcticExhibit", BuildingType.EXHIBIT, BuildingStatus.FINISHED, 1) };
				// Level 1 with 3 slots. The window shows 5 slots at the next level, 2 new ones,
				// and the upgrade uses all 200 coins.
				p.Museum.ExhibitsData = new Dictionary<string, PBExhibitData> { ["ArcticExhibit"] = new PBExhibitData { CurrentLevel = 1, TotalPicSlots = 3 } };
			});
			WorldScene world = World();
			boot.Player.Wallet.IncEarnedAmount("regular", 200);
			ExhibitState exhibit = Placed<ExhibitState>(world);

			ExhibitUpgradeController window = Window<ExhibitUpgradeController>();
			window.gameObject.SetActive(true);
			window.SetBuildingState(exhibit);
			window.OnShow();
			Assert.Equal(("5", "(2 new frames)"), (window.numFramesText.text, window.nextNumFramesText.text));
			exhibit.OnUpgradeClicked();
			Assert.Equal((0L, true), (Amount("regular"), exhibit.IsUpgrading()));
			PBExhibitData data = boot.Player.Museum.ExhibitsData["ArcticExhibit"];
			// Starting the upgrade already writes level 2 and 5 slots into the save's exhibit
			// data.
			Assert.Equal((2, 5), (data.CurrentLevel, data.TotalPicSlots));
			world.NoErrors();
		}
	}

	/// <summary>The placeholder and the decoration's building (each with its box and mesh), its model, and the ground its placement aims at.</summary>
	static void DecorationScene(WorldScene world)
	{
		// The placeholder and the decoration building each get a collider and a renderer with a
		// Diffuse material.
		foreach (GameObject prefab in new[] { world.Prefab("Placeholder"), world.Prefab<DecorationState>(BuildingsFactory.DECORATION_PREFAB).gameObject }) {
			prefab.AddComponent<BoxCollider>();
			prefab.AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Diffuse"));
		}
		world.Prefab("Deco_Bench").AddComponent<BoxCollider>();
		// The ground is 500 by 500 on the Terrain layer.
		GameObject ground = new GameObject("Ground") { layer = LayerMask.NameToLayer("Terrain") };
		ground.AddComponent<BoxCollider>().size = new Vector3(500, 1, 500);
	}

	/// <summary>
	/// Every placed decoration under the buildings holder, so the count reflects both placements.
	/// </summary>
	static DecorationState[] Benches(WorldScene world) => world.Placement.buildingsHolder.GetComponentsInChildren<DecorationState>();

	[Fact]
	public void TwoBenchesBoughtFromTheMarketArePaidShowTheirModelAndComeBackAtTheNextStart()
	{
		using (GameBoot boot = new GameBoot()) {
			Start(boot, p => p.Museum.Buildings = new List<PBBuilding> { Saved("ArcticExhibit", BuildingType.EXHIBIT, BuildingStatus.FINISHED, 1) });
			WorldScene world = World(DecorationScene);
			boot.Player.Wallet.IncEarnedAmount("regular", 100);
			long value = boot.Player.Museum.Value;

			// Each is bought where the camera looks, loaded on its placeholder, and placed with the edit HUD's OK button.
			IMarketManager market = Game.MarketManager;
			// The single item in the market's first category.
			IShopItem bench = market.GetItemsByCategory(market.GetCategories()[0].Uid).Single();
			MuseumHUD hud = world.Dialogs.GetComponentInChildren<MuseumHUD>();
			for (int i = 1; i <= 2; i++) {
				// Each purchase starts from the same view: 50 up and 50 back, looking at the
				// origin.
				world.MainCamera.transform.position = new Vector3(0, 50, -50);
				world.MainCamera.transform.LookAt(Vector3.zero);
				world.Museum.GetComponent<MuseumManager>().Purchase(bench);
				// Waits until the i-th bench exists before its OK button is pressed.
				Assert.True(boot.RunUntil(() => Benches(world).Length == i, 5));
				hud.OnDecoOkButtonClicked();
			}
			world.RunFrames(3);
			// 100 coins less two benches leaves 40, so each costs 30. The museum value rises by 10
			// in total.
			Assert.Equal(40L, Amount("regular"));
			Assert.Equal(value + 10, boot.Player.Museum.Value);
			Assert.All(Benches(world), b => Assert.NotNull(b.transform.Find("Deco_Bench(Clone)")));
			PBBuilding[] placed = boot.Player.Museum.Buildings.Where(b => b.Uid == "Bench").ToArray();
			Assert.Equal(2, placed.Length);
			// Both saved benches are decorations at a height of 0.5.
			Assert.All(placed, b => Assert.Equal(((int)BuildingType.DECORATION, 0.5f), (b.Type, b.Position[1])));
			world.NoErrors();

			// The next start places both again, and the dialog engine still hands the exhibit its captain's dialog.
			PBPlayer saved = boot.Player.PlayerDO;
			using (GameBoot next = new GameBoot()) {
				WorldScene.ServerSave(next, saved);
				Assert.True(next.Start());
				WorldScene again = World(DecorationScene);
				Assert.Equal(2, Benches(again).Length);
				Assert.All(Benches(again), b => Assert.NotNull(b.transform.Find("Deco_Bench(Clone)")));
				// RunUntil is needed because the exhibit's dialog arrives some frames after start.
				Assert.True(next.RunUntil(() => Placed<ExhibitState>(again).GetDialog() != null, 10));
				again.NoErrors();
			}
		}
	}

	[Fact]
	public void ACanceledBenchStaysGoneWhenTheNextOneIsPlaced()
	{
		using (GameBoot boot = new GameBoot()) {
			Start(boot, p => p.Museum.Buildings = new List<PBBuilding> { Saved("ArcticExhibit", BuildingType.EXHIBIT, BuildingStatus.FINISHED, 1) });
			WorldScene world = World(DecorationScene);
			MuseumHUD hud = world.Dialogs.GetComponentInChildren<MuseumHUD>();
			boot.Player.Wallet.IncEarnedAmount("regular", 100);
			IShopItem bench = Game.MarketManager.GetItemsByCategory(Game.MarketManager.GetCategories()[0].Uid).Single();
			// Canceling the first bench destroys its placeholder; ending the second placement must not reach it.
			foreach (Action placementEnd in new Action[] { hud.OnDecoCancelButtonClicked, hud.OnDecoOkButtonClicked }) {
				world.MainCamera.transform.position = new Vector3(0, 50, -50);
				world.MainCamera.transform.LookAt(Vector3.zero);
				world.Museum.GetComponent<MuseumManager>().Purchase(bench);
				// Expecting exactly one bench each round shows that the canceled one is gone
				// before the next is bought.
				Assert.True(boot.RunUntil(() => Benches(world).Length == 1, 5));
				placementEnd();
				world.RunFrames(2);
			}
			DecorationState placed = Assert.Single(Benches(world));
			// The remaining bench is no longer under a placeholder, so placement ended for it.
			Assert.Null(placed.GetComponentInParent<BuildingPlaceholder>());
			world.NoErrors();
		}
	}

	[Fact]
	public void PremiumBuysTheMissingCoinsAndRollsFromTheNotEnoughWindows()
	{
		using (GameBoot boot = new GameBoot()) {
			Start(boot);
			IPlayerManager playerManager = Game.PlayerManager;
			boot.Player.Wallet.IncEarnedAmount("regular", 50);
			boot.Player.Wallet.IncEarnedAmount("premium", 10);
			bool retried = false;

			NotEnoughController coins = Window<NotEnoughController>();
			coins.Init(playerManager);
			// Holding 50 of 250 coins, the window shows 200 missing and prices them at 2 premium.
			coins.SetPrice(new Price { Currencies = new Dictionary<string, long> { ["regular"] = 250 } });
			coins.SetCallback(() => retried = true);
			Assert.Equal(("200", "2"), (coins.amount1Text.text, coins.premiumAmount.text));
			// OK buys the missing coins, leaving 250 coins and 8 premium, and then runs the
			// callback.
			coins.OK();
			Assert.Equal((250L, 8L, true), (Amount("regular"), Amount("premium"), retried));

			NotEnoughRollsController rolls = Window<NotEnoughRollsController>();
			rolls.Init(Game.Config, playerManager);
			rolls.gameObject.SetActive(true);
			rolls.OnShow();
			// The roll pack leaves 3 tickets and 5 premium, and counts one pack bought in the
			// save.
			rolls.OK();
			Assert.Equal((3L, 5L), (Amount("tickets"), Amount("premium")));
			Assert.Equal(1, boot.Player.Museum.NumberOfRollPacksPurchased);
		}
	}

	[Fact]
	public void XPRaisesThePlayerLevelAndFindsRaiseTheMuseumValue()
	{
		using (GameBoot boot = new GameBoot()) {
			Start(boot);
			IPlayerManager playerManager = Game.PlayerManager;
			// The config is cast to a dictionary keyed by level uid strings, here "2" and "3".
			IDictionary<string, PlayerLevelConfig> levels = (IDictionary<string, PlayerLevelConfig>)Game.Config.Get<PlayerLevelConfig>();
			long needed = levels["2"].RequiredXP, next = levels["3"].RequiredXP;
			PlayerLevelConfig reached = null;
			int valueChanges = 0;
			NotificationCenter.PlayerLevelUp levelUp = level => reached = level;
			MuseumValueManager.MuseumValueChanged changed = () => valueChanges++;
			NotificationCenter.OnPlayerLevelUp += levelUp;
			MuseumValueManager.OnMuseumValueChanged += changed;
			try {
				// Half of level 2's XP leaves the player at level 1, with no level-up event.
				playerManager.AddXPToPlayer(needed / 2);
				Assert.Equal((1, (PlayerLevelConfig)null), (boot.Player.CurrentLevel, reached));
				// The find adds 30 to the museum value and enough XP to pass level 2 and reach
				// halfway to level 3. Example: with 100 and 300 required, 50 plus 150 ends at 200.
				NotificationCenter.TriggerOnArtifactFound(30, (int)(needed - needed / 2 + (next - needed) / 2));
			} finally {
				NotificationCenter.OnPlayerLevelUp -= levelUp;
				MuseumValueManager.OnMuseumValueChanged -= changed;
			}
			Assert.Equal((2, "2"), (boot.Player.CurrentLevel, reached.Uid));
			// Level is fractional: halfway from level 2 to 3 gives 2.5, compared to two decimals.
			Assert.Equal(2.5f, boot.Player.Level, 2);
			Assert.True(playerManager.IsLevelUpModalPending());
			Assert.Equal(needed + (next - needed) / 2, playerManager.CurrentXP);
			Assert.Equal((30L, 1), (boot.Player.Museum.Value, valueChanges));
		}
	}

	[Fact]
	public void TheDebugPanelTakesALevel3PlayerDownToTheStartOfLevel2()
	{
		using (GameBoot boot = new GameBoot()) {
			Start(boot);
			WorldScene world = World();
			IPlayerManager playerManager = Game.PlayerManager;
			IDictionary<string, PlayerLevelConfig> levels = (IDictionary<string, PlayerLevelConfig>)Game.Config.Get<PlayerLevelConfig>();
			// 50 XP past level 3's requirement. The debug step down sets XP to exactly level 2's
			// requirement, with no progress.
			playerManager.AddXPToPlayer(levels["3"].RequiredXP + 50);
			Assert.Equal(3, boot.Player.CurrentLevel);

			world.Dialogs.GetComponentInChildren<DebugController>(true).DecPlayerLevel();
			Assert.Equal((2, levels["2"].RequiredXP), (boot.Player.CurrentLevel, playerManager.CurrentXP));
			Assert.Equal(0f, playerManager.XPProgress());
			world.NoErrors();
		}
	}

	[Fact]
	public void TheClockRunsFromTheServersTimeAndTheTimeSleptPassesOnTheMuseum()
	{
		using (GameBoot boot = new GameBoot()) {
			long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
			string uid = RPCService.GetUID();
			// An install stamp three days back in the save's folder gives DaysSinceInstall 3.
			File.WriteAllText(Path.Combine(Path.GetDirectoryName(boot.Server.SaveFile(uid)), uid + ".install"), (now - 3 * 86400).ToString());
			Start(boot, p => {
				// A construction with 600 s left. The 3600 s sleep below completes it by the time
				// the scene has run a few frames.
				PBBuilding building = Saved("ArcticExhibit", BuildingType.EXHIBIT, BuildingStatus.UNDER_CONSTRUCTION, 0);
				building.RemainingTime = 600;
				p.Museum.Buildings = new List<PBBuilding> { building };
				// The island's unlock started 550 s ago on the clock, so 1 to 50 s remain. That
				// depends on WorkStartTime, not on the backdated save.
				p.Museum.Islands = new Dictionary<string, PBIsland> { ["Arctic"] = new PBIsland { Status = (int)IslandStatus.UNLOCKING, WorkStartTime = now - 550 } };
				p.Workers = 1;
			}, 3600);
			// The clock must read the current time, allowing up to 120 s for the start.
			Assert.InRange(Game.TimeManager.CurrentTimeStamp(), now, now + 120);
			Assert.Equal(3, Game.TimeManager.DaysSinceInstall);
			Assert.InRange(Game.IslandManager.GetIsland("Arctic").GetUnlockRemainingTime(), 1, 50);

			WorldScene world = World();
			world.RunFrames(5);
			Assert.True(Placed<ExhibitState>(world).HasCompletedConstruction());
			Assert.True(Game.TicketManager.HasMaxTickets());
			world.NoErrors();
		}
	}

	[Fact]
	public void PauseSaveAndAutosaveWriteTheSignedLocalSaveAndTheServersAndTheNextLoginTakesTheNewer()
	{
		using (GameBoot first = new GameBoot()) {
			Start(first);
			string uid = RPCService.GetUID(), persistent = Application.persistentDataPath;
			// The server copy is deleted, so its reappearance proves that the pause wrote it.
			File.Delete(first.Server.SaveFile(uid));
			first.Player.Wallet.IncEarnedAmount("regular", 100);
			Game.OnApplicationPause(true);
			Assert.True(first.RunUntil(() => File.Exists(first.Server.SaveFile(uid)), 20));
			first.Player.Wallet.IncEarnedAmount("regular", 50);
			// Game time runs 100 times faster so the autosave bumps SaveNumber within the RunUntil
			// limit.
			Time.timeScale = 100;
			int saves = first.Player.PlayerDO.SaveNumber;
			Assert.True(first.RunUntil(() => first.Player.PlayerDO.SaveNumber > saves, 20));

			byte[] local = File.ReadAllBytes(LocalGameSave.GetFilename());
			// The HMAC stored in PlayerPrefs must match the one computed over the local file's
			// bytes.
			Assert.Equal(PlayerPrefs.GetString(LocalGameSave.SAVEHMAC_KEY), LocalGameSave.GetSaveHMAC(local));
			PBPlayer stored = (PBPlayer)new PBGameSerializer.PBGameSerializer().Deserialize(new MemoryStream(local), null, typeof(PBPlayer));
			// Both saves count: SaveNumber 2, with 150 coins earned.
			Assert.Equal((2, 150L), (stored.SaveNumber, stored.Wallet["regular"].Earned));
			Assert.Null(LocalGameSave.Load(2));
			string serverSave = File.ReadAllText(first.Server.SaveFile(uid));
			using (GameBoot next = new GameBoot()) {
				// The second boot reads the first one's persistent path and is given the server
				// copy too, so both saves agree on SaveNumber 2 with 150 coins.
				Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", persistent);
				File.WriteAllText(next.Server.SaveFile(uid), serverSave);
				Assert.True(next.Start());
				Assert.Equal((2, 150L), (next.Player.PlayerDO.SaveNumber, next.Player.Wallet.GetAmount("regular")));
			}
		}
	}

	[Fact]
	public void SpendingMoreThanHeldOrWithoutAFreeWorkerGetsTheCodesOwnAnswer()
	{
		using (GameBoot boot = new GameBoot()) {
			Start(boot, LabAndCamera);
			WorldScene world = World();
			IPlayerManager playerManager = Game.PlayerManager;
			boot.Player.Wallet.IncEarnedAmount("regular", 140);
			boot.Player.Vault.IncEarnedAmount("stone", 5);
			// 100 coins and 10 stone against 140 and 5: the whole price is refused and nothing is
			// taken. The premium spend fails with none held.
			Price price = new Price { Currencies = new Dictionary<string, long> { ["regular"] = 100, ["stone"] = 10 } };
			Assert.False(playerManager.Spend(price));
			Assert.False(playerManager.Spend("premium", 1));
			Assert.Equal((140L, 5L, 0L), (Amount("regular"), Amount("stone"), Amount("premium")));
			boot.Player.Vault.IncEarnedAmount("stone", 5);
			// With 10 stone, the same price succeeds and takes both parts, leaving 40 coins and 0
			// stone.
			Assert.True(playerManager.Spend(price));
			Assert.Equal((40L, 0L), (Amount("regular"), Amount("stone")));


			Lab lab = Placed<LabState>(world).Lab;
			// Taking the single free worker makes the upgrade answer NO_WORKERS_AVAILABLE. With it
			// returned, 40 coins fall short of both the upgrade and the lens job.
			playerManager.TakeWorker();
			Assert.Equal(StartUpgradeResult.NO_WORKERS_AVAILABLE, lab.StartUpgrade());
			playerManager.ReturnWorker();
			Assert.Equal(StartUpgradeResult.NOT_ENOUGH_MONEY, lab.StartUpgrade());
			Assert.Equal(StartCameraUpgradeResult.NOT_ENOUGH_MONEY, lab.StartCameraUpgrade("ArcticCamera", "Zoom"));
			// After the refusals, coins, workers and the lab's availability are unchanged.
			Assert.Equal((40L, 0, true), (Amount("regular"), boot.Player.Workers, lab.IsLabAvailable()));
			world.NoErrors();
		}
	}
}
