using System;
using System.Collections.Generic;
using System.Linq;
using PBConfig;
using PBGame;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The events: daily snap, ferris wheel, world drops, promotions and item rewards, on the shipped config.
public class EventsTests
{
	static WorldScene world;

	/// <summary>
	/// The World scene after the start: the HUD effect managers, the main camera and DialogModalManager with every
	/// prefab it instantiates, activated as the scene loads, then run until a lock evaluation has ended.
	/// </summary>
	static DialogModalManager World(GameBoot boot)
	{
		Assert.True(boot.Start());
		return Scene(boot);
	}

	static DialogModalManager Scene(GameBoot boot)
	{
		world = new WorldScene();
		GameObject scene = new GameObject("World");
		scene.SetActive(false);
		WorldScene.Add<HUDFlyingResourceManager>(scene, "FlyingResources");
		WorldScene.Add<HUDCollectEffectManager>(scene, "CollectEffects");
		WorldScene.Add<Camera>(scene, "MainCamera").gameObject.tag = "MainCamera";
		WorldScene.Add<ContextMenuManager>(scene, "ContextMenus");
		DialogModalManager manager = world.BuildDialogs(scene, "DialogModalManager", 3);
		// The lists of the snap's and the wheel's prefabs (ten of each), and the sil prefab with its sillhouette.
		DailySnapController snap = manager.dailySnapModalPrefab.GetComponent<DailySnapController>();
		snap.silsRows = Ten<HorizontalLayoutGroup>(snap.gameObject, "silsRows");
		snap.silPrefab = WorldScene.Add<DailySnapSillhouette>(world.Shelf, "silPrefab").gameObject;
		FerrisWheelController wheel = manager.ferrisWheelModalPrefab.GetComponent<FerrisWheelController>();
		wheel.prizeItems = Ten<FerrisWheelPrize>(wheel.gameObject, "prizeItems");
		wheel.visitorsAnimator = Ten<Animator>(wheel.gameObject, "visitorsAnimator");
		// What the daily snap prefabs hold beyond their fields: animators, the letters' row and a letter's text.
		snap.gameObject.AddComponent<Animator>();
		snap.keywordLetters = WorldScene.Add<HorizontalLayoutGroup>(snap.gameObject, "Letters");
		snap.silPrefab.AddComponent<Animator>();
		snap.keywordLetterPrefab.AddComponent<Animator>();
		WorldScene.Add<Text>(snap.keywordLetterPrefab, "Letter");
		// Until a first pass of the lock evaluation ends, the daily snap and the promotions wait.
		bool evaluated = false;
		NotificationCenter.AllLocksEvaluated onEvaluated = () => evaluated = true;
		NotificationCenter.OnAllLocksEvaluated += onEvaluated;
		scene.SetActive(true);
		Assert.True(boot.RunUntil(() => evaluated, 20));
		NotificationCenter.OnAllLocksEvaluated -= onEvaluated;
		return manager;
	}

	static List<T> Ten<T>(GameObject parent, string name) where T : Component
	{
		return Enumerable.Range(0, 10).Select(i => WorldScene.Add<T>(parent, name + i, 2)).ToList();
	}

	/// <summary>A building of the saved museum, finished at level 1, registered as its scene object does.</summary>
	static void Own(Building building, string uid)
	{
		building.LoadBuildingConfig();
		building.SetBuildingDO(new PBBuilding { Uid = uid, State = (int)BuildingStatus.FINISHED, UpgradeLevel = 1 });
		building.Init();
	}

	/// <summary>A picture of a Stego scored as a tour would; its score picks the album slot (1, 4 and 7 open slots 1 to 3).</summary>
	static void Picture(GameBoot boot, float score)
	{
		PBPicture picture = new PBPicture { MainAnimal = "Stego", ExhibitUid = "FossilExhibit", AverageScore = score, Filename = "stego" + score };
		boot.Game.CollectionManager.OnPictureScored(new PictureScoreData { exhibitUid = "FossilExhibit", picture = picture });
	}

	static T Window<T>(DialogModalManager manager) where T : Component => manager.GetComponentInChildren<T>(true);

	/// <summary>The promotion window, once the login check (three frames after the first lock evaluation) has shown it.</summary>
	static PromotionModalController ShownPromotion(GameBoot boot, DialogModalManager manager)
	{
		PromotionModalController promotion = null;
		Assert.True(boot.RunUntil(() => (promotion = Window<PromotionModalController>(manager)) != null && promotion.gameObject.activeSelf, 5));
		return promotion;
	}

	/// <summary>
	/// A returning player whose snap of yesterday has ended, with the Stego's three album slots waiting in the pool and
	/// one Stego photographed: the start's first lock evaluation draws today's snap.
	/// </summary>
	static GameBoot SnapDue(GameBoot boot)
	{
		PBPlayer saved = new PBPlayer { Museum = new PBMuseum { Bank = new PBBank { Uid = "Bank" }, NumPicturesPerAnimal = new Dictionary<string, int> { ["Stego"] = 1 } }, Level = 1, TutorialStep = 2 };
		saved.DailySnap = new PBDailySnap { EndTime = DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 86400, Ended = true,
			SilsAvailable = Enumerable.Range(0, 3).Select(i => new PBDailySnapSil { ExhibitUid = "FossilExhibit", AnimalUid = "Stego", SlotIndex = i }).ToList() };
		WorldScene.ServerSave(boot, saved);
		return boot;
	}

	[Fact]
	public void DailySnapDrawsTheDaysSilsTakesThePicturesAndPaysThePrize()
	{
		using (GameBoot boot = new GameBoot()) {
			DialogModalManager manager = World(SnapDue(boot));
			DailySnapManager snap = boot.Game.DailySnapManager;
			PBDailySnap day = boot.Player.DailySnap;

			// The first lock evaluation drew today's snap: the weights whose Lua condition passes, the three sils.
			Assert.True(snap.isAvailable);
			Assert.Equal("Daily", day.WeightsConfigUid);
			Assert.Equal("ZOO", day.Keyword);
			Assert.Equal(new[] { 0, 1, 2 }, day.CurrentSils.Select(s => s.SlotIndex).OrderBy(i => i));
			Assert.NotNull(day.Prize);

			// Once the start's social sign-in is done (the social stats handler, first to see a picture, reads its user).
			Assert.True(boot.RunUntil(() => MinoVo.Social.localUser != null, 10));
			foreach (float score in new[] { 2f, 5f, 8f }) Picture(boot, score);
			Assert.Equal(3, snap.numSilsWithPicture);

			manager.GetWorldHUDController().OnDailySnapButton();
			DailySnapController window = Window<DailySnapController>(manager);
			Assert.True(window.gameObject.activeSelf);
			foreach (DailySnapSillhouette sil in window.GetComponentsInChildren<DailySnapSillhouette>()) window.OnDailySnapSillhouetteClicked(sil);
			Assert.True(snap.isComplete);
			Assert.True(window.collectRewardButton.interactable);

			PBDailySnapPrize prize = day.Prize;
			long before = boot.Player.Wallet.GetAmount(prize.Type);
			window.OnCollectRewardButton();
			Assert.Equal(before + prize.Amount, boot.Player.Wallet.GetAmount(prize.Type));
			Assert.Equal(1, snap.TimesCompleted);
			Assert.False(snap.isAvailable);
			// Then the wheel, once the snap window has closed.
			FerrisWheelController wheel = Window<FerrisWheelController>(manager);
			Assert.True(boot.RunUntil(() => wheel.gameObject.activeSelf, 10));
			Assert.False(window.gameObject.activeSelf);
		}
	}

	[Fact]
	public void TheSnapsTakeMeThereStartsATourOfTheSilsLevel()
	{
		using (GameBoot boot = new GameBoot()) {
			DialogModalManager manager = World(SnapDue(boot));
			manager.GetWorldHUDController().OnDailySnapButton();
			DailySnapController window = Window<DailySnapController>(manager);
			DailySnapSillhouette sil = window.GetComponentsInChildren<DailySnapSillhouette>().First();
			window.OnDailySnapSillhouetteClicked(sil);
			world.RunFrames(5);
			boot.Player.Wallet.IncEarnedAmount("tickets", 1);
			long tickets = boot.Game.TicketManager.GetCurrentAmountOfTickets();

			// The Stego's album slot lies on FossilValley: a ticket is used and that level's tour loads.
			window.OnTakeMeThereButton();
			Assert.Equal("FossilValley", UnityEngine.Object.FindObjectOfType<LevelLoaderConfig>().LevelConfig.Uid);
			Assert.Equal(("FossilValley", "FossilExhibit"), (boot.Game.CurrentLevelUid, boot.Game.CurrentExhibitUid));
			Assert.Equal(tickets - 1, boot.Game.TicketManager.GetCurrentAmountOfTickets());
		}
	}

	[Fact]
	public void EnteringTheWorldOpensTheSnapFirstEachDayAndAfterATourThatCompletesASil()
	{
		using (GameBoot boot = new GameBoot()) {
			DialogModalManager manager = World(SnapDue(boot));
			DailySnapController window = Window<DailySnapController>(manager);
			// The day's first entry queues the snap three frames after the first lock evaluation, behind the snap promotion.
			ShownPromotion(boot, manager).Close();
			Assert.True(boot.RunUntil(() => window.gameObject.activeSelf, 2));
			Assert.True(boot.RunUntil(() => MinoVo.Social.localUser != null, 10));
			// The snap's Take Me There tours the sil's level; back in the World, the window opens only when a picture took a sil.
			DailySnapController Tour(float? score)
			{
				world.RunFrames(5);
				boot.Player.Wallet.IncEarnedAmount("tickets", 1);
				LoaderScene();
				window.OnTakeMeThereButton();
				Assert.True(boot.RunUntil(() => Application.loadedLevelName == "FossilValley", 20));
				new GameObject("LevelSession").AddComponent<LevelSession>();
				EngineLoop.RunFrame();
				if (score != null) Picture(boot, score.Value);
				LoaderScene();
				boot.Game.LoadWorldmap();
				Assert.True(boot.RunUntil(() => Application.loadedLevelName == "World", 20));
				window = Window<DailySnapController>(manager = Scene(boot));
				ShownPromotion(boot, manager).Close();
				world.RunFrames(5);
				return window;
			}
			Assert.False(Tour(null).gameObject.activeSelf);
			// Opened from the HUD for the next Take Me There.
			manager.GetWorldHUDController().OnDailySnapButton();
			Assert.True(Tour(2f).gameObject.activeSelf);
			Assert.Equal(1, boot.Game.DailySnapManager.numSilsWithPicture);
		}
	}

	[Fact]
	public void ASnapWhoseTimeRunsOutEndsAtTheNextCheck()
	{
		using (GameBoot boot = new GameBoot()) {
			World(SnapDue(boot));
			DailySnapManager snap = boot.Game.DailySnapManager;
			Assert.True(snap.isAvailable);
			int ended = 0;
			NotificationCenter.OnDailySnapEnded += () => ended++;
			// A second left: the time runs out, and the check every 10 s of museum time ends the snap (then, a day
			// after its start, draws the next one).
			boot.Player.DailySnap.EndTime = boot.Game.TimeManager.CurrentTimeStamp() + 1;
			// Each frame's museum time, handed on as MuseumManager does.
			for (int frame = 0; frame < 30 * 15 && ended == 0; frame++) { EngineLoop.RunFrame(); snap.Update(new PassTime(1f / 30)); }
			Assert.Equal(1, ended);
		}
	}

	[Fact]
	public void TheHudShowsTheSnapsTimeLeftWhileItRuns()
	{
		using (GameBoot boot = new GameBoot()) {
			MuseumHUD hud = World(SnapDue(boot)).GetWorldHUDController();
			DailySnapManager snap = boot.Game.DailySnapManager;
			Assert.True(snap.isAvailable);
			Assert.True(hud.dailySnapAnimator.GetBool("Active"));

			// Each frame writes the time left (hours, minutes, seconds), as the snap window does.
			EngineLoop.RunFrame();
			Assert.Contains(hud.dailySnapTimerText.text, new[] { snap.timeLeft, snap.timeLeft + 0.1 }.Select(t => MinoVo.Util.SecondsToStringFormat(t, MinoVo.TimeStringFormatType.ALL, 3)));

			// Once the snap ends, the HUD drops it.
			snap.CollectRewardAndComplete();
			EngineLoop.RunFrame();
			Assert.True(hud.dailySnapAnimator.GetBool("Deactive"));
			Assert.Equal("", hud.dailySnapTimerText.text);
		}
	}

	[Fact]
	public void DailySnapDebugPanelResetsTheDayOnTheGamesSnap()
	{
		using (GameBoot boot = new GameBoot()) {
			World(boot);
			Own(new Exhibit(boot.Game.Config, boot.Player.Museum, boot.Player, "FossilExhibit", null, null, boot.Game.PlayerManager, boot.Game.LockManager,
				boot.Game.BuildingManager, boot.Game.LocalNotificationManager, boot.Game.LocalizationManager), "FossilExhibit");
			boot.Player.Museum.IncreasePicturesOfAnimal("Stego");
			DailySnapDebugController panel = WorldScene.Add<DailySnapDebugController>(world.Shelf, "DailySnapDebug");
			foreach (ScrollRect list in new[] { panel.AvailableSils, panel.CurrentSils, panel.UsedSils }) list.content = list.GetComponent<RectTransform>();
			panel.DailySnapSillhouetteDebug_Prefab = WorldScene.Add<DailySnapSillhouetteDebug>(world.Shelf, "SilRow").gameObject;
			panel.transform.SetParent(null);

			// The start found no exhibit of the player's to draw from; the reset draws from the one now owned.
			Assert.Empty(boot.Player.DailySnap.CurrentSils);
			panel.OnResetDayButton();
			EngineLoop.RunFrame();
			Assert.True(boot.Game.DailySnapManager.isAvailable);
			DailySnapSillhouetteDebug[] rows = panel.CurrentSils.content.GetComponentsInChildren<DailySnapSillhouetteDebug>();
			Assert.Equal(3, rows.Length);
			Assert.All(rows, row => Assert.Equal("[ walk ]", row.EncounterIds.text));
			Assert.Equal(new[] { "0", "1", "2" }, rows.Select(row => row.SlotIndexText.text).OrderBy(t => t));
		}
	}

	[Fact]
	public void FerrisWheelSpinsPaysThePrizeAndSellsReSpinsAtThePredicatesPrice()
	{
		using (GameBoot boot = new GameBoot()) {
			DialogModalManager manager = World(boot);
			IWalletManager wallet = boot.Player.Wallet;
			wallet.IncEarnedAmount("premium", 7);
			string[] currencies = { "regular", "premium", "tickets" };
			long[] Amounts() => currencies.Select(c => wallet.GetAmount(c)).ToArray();

			// The day's seed (as a new daily snap sets it); the wheel opens on the prizes that seed draws.
			boot.Game.FerrisWheelManager.Reset();
			manager.ShowFerrisWheelModal();
			FerrisWheelController wheel = Window<FerrisWheelController>(manager);
			Assert.True(wheel.gameObject.activeSelf);
			string[] prizes = wheel.prizeItems.Select(p => p.prizeText.text).OrderBy(t => t).ToArray();

			// Spin; the animation's events end it and reveal the prize; the button then collects it.
			long[] before = Amounts();
			wheel.OnSpinClicked();
			wheel.wheelEvents.OnSpinAnimationEnd();
			wheel.backCanvasEvents.OnPrizeRevealing();
			wheel.OnSpinClicked();
			int won = int.Parse(wheel.regularWinnerPrizeText.text.Split(' ')[0]);
			Assert.Equal(new[] { (long)won }, Amounts().Zip(before, (a, b) => a - b).Where(d => d != 0));

			// A re-spin costs the first price of the prize row whose Lua predicate passes ("Daily": 5, then 10).
			Assert.Equal("5", wheel.reSpinPriceText.text);
			long premium = wallet.GetAmount("premium");
			wheel.OnSpinClicked();
			Assert.Equal(premium - 5, wallet.GetAmount("premium"));
			wheel.wheelEvents.OnSpinAnimationEnd();
			wheel.OnSpinClicked();
			Assert.Equal("10", wheel.reSpinPriceText.text);
			// Short of 10 gems, the re-spin takes nothing and the wheel waits.
			premium = wallet.GetAmount("premium");
			Assert.True(premium < 10);
			wheel.OnSpinClicked();
			Assert.Equal(premium, wallet.GetAmount("premium"));
			Assert.Equal(1, boot.Player.FerrisWheel.CurrentReSpinTry);

			// Opened again on the same seed, the wheel holds the same prizes.
			wheel.Close();
			EngineLoop.RunFrame();
			manager.ShowFerrisWheelModal();
			Assert.Equal(prizes, wheel.prizeItems.Select(p => p.prizeText.text).OrderBy(t => t));
		}
	}

	[Fact]
	public void TheFerrisDebugPanelShowsTheWheelsStatsAndRaisesItsButtonsEvents()
	{
		using (GameBoot boot = new GameBoot()) {
			DialogModalManager manager = World(boot);
			boot.Game.FerrisWheelManager.Reset();
			manager.ShowFerrisWheelModal();
			FerrisWheelController wheel = Window<FerrisWheelController>(manager);
			wheel.OnSpinClicked();
			PBFerrisWheel record = boot.Player.FerrisWheel;
			FerrisDebugController panel = WorldScene.Add<FerrisDebugController>(world.Shelf, "FerrisDebug");
			panel.transform.SetParent(null);
			EngineLoop.RunFrame();

			Assert.Equal(new[] { "0", "1", "0", "1", "1" }, new[] { panel.currentReSpinTryText, panel.numTimesPlayedText, panel.reSpinTriesText,
				panel.numTimesDisplayedText, panel.numTimesDisplayedWeeklyText }.Select(t => t.text));
			Assert.Equal(MinoVo.Util.UnixTimeStampToDateTime((double)record.LastTimePlayed).ToString(), panel.lastTimePlayedText.text);
			Assert.True(record.LastTimePlayed > 0);

			int raised = 0;
			panel.OnRollDice += () => raised++;
			panel.OnReGenerate += () => raised += 10;
			panel.OnRollDiceButton();
			panel.OnReGenerateButton();
			Assert.Equal(11, raised);
		}
	}

	[Fact]
	public void AGoldenTicketTourBringsTheWheelBackInItsReSpin()
	{
		using (GameBoot boot = new GameBoot()) {
			// A level 2 player, on whose wheel one slot may be the golden ticket.
			WorldScene.ServerSave(boot, new PBPlayer { Museum = GameBoot.NewMuseum(), Level = 2, TutorialStep = 2 });
			DialogModalManager manager = World(boot);
			FerrisWheelManager wheels = boot.Game.FerrisWheelManager;
			// The day's seed whose draw, made as the wheel makes it on showing, lands on the golden ticket.
			boot.Player.FerrisWheel.RandomSeed = Enumerable.Range(1, 1000).First(seed => {
				wheels.InitRandomGenerator(seed);
				List<FerrisWheel.Prize> prizes = wheels.GetPrizes();
				wheels.GetPrizeConfigToUse();
				return wheels.GetReward(prizes).Type == "minilevel";
			});
			manager.ShowFerrisWheelModal();
			FerrisWheelController wheel = Window<FerrisWheelController>(manager);
			wheel.OnSpinClicked();
			wheel.wheelEvents.OnSpinAnimationEnd();
			wheel.backCanvasEvents.OnPrizeRevealing();
			Assert.True(wheel.goldenReward.activeSelf);

			// Its button takes the tour of the prize's mini level, where a picture takes an album slot.
			LoaderScene();
			wheel.OnSpinClicked();
			Assert.True(boot.RunUntil(() => Application.loadedLevelName == "Dino_Night", 20));
			new GameObject("LevelSession").AddComponent<LevelSession>();
			EngineLoop.RunFrame();
			Picture(boot, 8f);

			// Back in the World, the wheel comes back in its re-spin.
			LoaderScene();
			boot.Game.LoadWorldmap();
			Assert.True(boot.RunUntil(() => Application.loadedLevelName == "World", 20));
			wheel = Window<FerrisWheelController>(Scene(boot));
			Assert.True(boot.RunUntil(() => wheel.gameObject.activeSelf, 10));
			Assert.True(wheel.reSpinButton.activeSelf);
			Assert.Equal("5", wheel.reSpinPriceText.text);
			Assert.False(wheels.StartedTour());
		}
	}

	/// <summary>The loader scene's root ("LoadingWithCaptain" holds one).</summary>
	static void LoaderScene()
	{
		GameObject root = new GameObject("LevelLoaderRoot");
		GameObject loader = WorldScene.Child(root, "Loader");
		loader.SetActive(false);
		loader.AddComponent<LevelLoader>().rootGameObject = root;
	}

	[Fact]
	public void WorldDropsSpawnOnTheIslandAndATouchPaysItsReward()
	{
		using (GameBoot boot = new GameBoot()) {
			// The last drops fell long ago, on an open island with a parking lot that allows two gifts and two trash bags.
			WorldScene.ServerSave(boot, new PBPlayer { Level = 1, TutorialStep = 2, Museum = new PBMuseum { Bank = new PBBank { Uid = "Bank" },
				Islands = new Dictionary<string, PBIsland> { ["Dino"] = new PBIsland { Status = (int)IslandStatus.UNLOCKED_FACTS } },
				WorldDrops = new PBWorldDrops { Drops = new List<PBWorldDrop>(), LastDropTime = new List<double> { 0, 0, 0 } } } });
			World(boot);
			GeneralManager g = boot.Game;
			Own(new ParkingLot(g.Config, g.Player.Museum, g.Player, "DinoParking", null, null, g.PlayerManager, g.LockManager, g.BuildingManager,
				g.LocalNotificationManager, g.LocalizationManager), "DinoParking");
			foreach (string drop in new[] { "WorldDrop_Gift_P", "WorldDrop_Trash_P" })
				world.Prefab<Animator>(drop);

			// The island's map object with its drop spots, far apart.
			GameObject map = new GameObject("Map");
			map.SetActive(false);
			WorldDropsManager drops = WorldScene.Add<WorldDropsManager>(map, "WorldDrops");
			IslandDropsManager island = WorldScene.Add<IslandDropsManager>(map, "Dino");
			island.islandUid = "Dino";
			for (int i = 0; i < 4; i++) WorldScene.Child(island.offlineLocations.gameObject, "Spot" + i).transform.position = new Vector3(50 * i, 0, 0);
			drops.islands = new[] { island };
			// The island's visitor director, with one visitor out on the island.
			GameObject visitor = WorldScene.Child(map, "Visitor");
			visitor.transform.position = new Vector3(500, 0, 0);
			island.npcDirector.gameObject.AddComponent<NodeCanvas.Blackboard>().SetDataValue("visitors", new List<GameObject> { visitor });
			map.SetActive(true);

			Assert.True(boot.RunUntil(() => drops.dropDOs != null && drops.dropDOs.Drops.Count == 4, 5));
			Assert.All(drops.dropDOs.Drops, d => Assert.Equal("Dino", d.IslandUId));
			WorldDrop[] spawned = island.GetComponentsInChildren<WorldDrop>();
			Assert.Equal(2, spawned.Count(d => d.dropType == WorldDrop.DropType.Gift));

			IWalletManager wallet = boot.Player.Wallet;
			long premium = wallet.GetAmount("premium"), regular = wallet.GetAmount("regular");
			spawned.First(d => d.dropType == WorldDrop.DropType.Gift).Touch();
			spawned.First(d => d.dropType == WorldDrop.DropType.Trash).Touch();
			Assert.Equal(premium + 3, wallet.GetAmount("premium"));
			Assert.Equal(regular + 5, wallet.GetAmount("regular"));
			Assert.Equal(2, drops.dropDOs.Drops.Count);

			// Within the config's 60 s delay a drop of either type falls where the visitor walks, and pays when touched.
			float start = Time.time;
			Assert.True(boot.RunUntil(() => drops.dropDOs.Drops.Count == 3, 30));
			Assert.InRange(Time.time - start, 0, 61);
			WorldDrop fallen = island.GetComponentsInChildren<WorldDrop>().Single(d => d.transform.position == visitor.transform.position);
			premium = wallet.GetAmount("premium");
			regular = wallet.GetAmount("regular");
			fallen.Touch();
			Assert.Equal(fallen.dropType == WorldDrop.DropType.Gift ? premium + 3 : premium, wallet.GetAmount("premium"));
			Assert.Equal(fallen.dropType == WorldDrop.DropType.Trash ? regular + 5 : regular, wallet.GetAmount("regular"));
			Assert.Equal(2, drops.dropDOs.Drops.Count);
		}
	}

	[Fact]
	public void PromotionsShowWhileTheirLuaConditionHoldsAndTakeThePlayerThere()
	{
		using (GameBoot boot = new GameBoot()) {
			// The promotion's art is on the asset host only, not in the build's Resources.
			EngineLoop.LeaveOutOfResources("Promo_Snap");
			RemoteAssetsTests.Serve(boot, "assets/Promo_Snap", new Texture2D(3, 2).EncodeToPNG());
			DialogModalManager manager = World(SnapDue(boot));
			DailySnapController snapWindow = Window<DailySnapController>(manager);
			MuseumHudPromotionButton Button()
			{
				MuseumHudPromotionButton b = WorldScene.Add<MuseumHudPromotionButton>(world.Shelf, "PromotionButton");
				b.transform.SetParent(manager.GetWorldHUDController().transform, false);
				EngineLoop.RunFrame();
				return b;
			}

			// With the snap on, the login check shows the snap promotion.
			PromotionModalController promotion = ShownPromotion(boot, manager);
			Assert.Equal("1", boot.Player.Flags["Promot_snap"]);
			// Its image, downloaded to the cache, shows the served file.
			Assert.True(boot.RunUntil(() => promotion.asyncRawImage.GetComponent<RawImage>().texture?.width == 3, 10));
			Assert.True(System.IO.File.Exists(RemoteAssetLoader.GetCachePath("Promo_Snap")));
			promotion.OnButtonClick();
			Assert.True(snapWindow.gameObject.activeSelf);
			snapWindow.Close();

			// The HUD button's Lua predicate picks the snap button too, timed by its duration.
			MuseumHudPromotionButton button = Button();
			Assert.Equal("Promo snap", button.labelText.text);
			Assert.True(boot.RunUntil(() => button.image.GetComponent<RawImage>().texture?.width == 3, 10));
			Assert.Equal(1, RemoteAssetsTests.Requests(boot, "assets/Promo_Snap"));
			Assert.NotEqual("", button.timerText.text);
			button.OnClick();
			Assert.True(snapWindow.gameObject.activeSelf);
			snapWindow.Close();

			// Once the snap is done, neither holds: no promotion, and the button offers feedback.
			boot.Game.DailySnapManager.CollectRewardAndComplete();
			Assert.False(PromotionModalController.ShouldShow(false));
			Assert.Equal("Promo feedback", Button().labelText.text);
		}
	}

	[Fact]
	public void AnOpenWindowHoldsTheQueuedDialogsUntilItStopsBeingShown()
	{
		using (GameBoot boot = new GameBoot()) {
			DialogModalManager manager = World(SnapDue(boot));
			DailySnapController snapWindow = Window<DailySnapController>(manager);
			PromotionModalController promotion = ShownPromotion(boot, manager);
			// The day's snap, queued at World entry too, waits behind the promotion until it closes.
			world.RunFrames(5);
			Assert.False(snapWindow.gameObject.activeSelf);
			promotion.Close();
			Assert.True(boot.RunUntil(() => snapWindow.gameObject.activeSelf, 2));
			// Shown again from the HUD while open, it still counts once; hidden without its Close, it holds nothing.
			manager.GetWorldHUDController().OnDailySnapButton();
			snapWindow.gameObject.SetActive(false);
			PlayerLevelConfig level2 = (PlayerLevelConfig)boot.Game.Config.Get<PlayerLevelConfig>()["2"];
			boot.Game.PlayerManager.AddXPToPlayer(level2.RequiredXP);
			Assert.True(Window<LevelUpController>(manager).gameObject.activeSelf);
		}
	}

	[Fact]
	public void TheSnapPromotionAndThePhotographedStegosAlbumShowTheirShippedDescriptions()
	{
		using (GameBoot boot = new GameBoot()) {
			DialogModalManager manager = World(SnapDue(boot));
			List<string> missing = WorldScene.Log((text, stack, type) => WorldScene.MissingText(text, type) ? text : null);
			PromotionModalController promotion = ShownPromotion(boot, manager);
			Assert.Equal(("Promo snap desc", "Promo snap desc 2"), (promotion.descriptionText1.text, promotion.descriptionText2.text));
			promotion.Close();
			// The album of the Stego, photographed once, opens on its page.
			CollectionController album = manager.transform.parent.GetComponentInChildren<CollectionController>(true);
			album.animalsLoopScrollRect.prefabSource.prefabName = world.Prefab<CollectionAnimalCellController>("AnimalCell").name;
			manager.ShowAlbumCollection("FossilExhibit", "Stego");
			Assert.Equal("Album stego desc", album.descriptionText.text);
			Assert.Empty(missing);
		}
	}

	/// <summary>A random number service that answers the given numbers in turn.</summary>
	class Rolls : IRandomNumberService
	{
		readonly Queue<int> next;
		public Rolls(params int[] rolls) { next = new Queue<int>(rolls); }
		public float Range(float min, float max) => next.Dequeue();
		public int Range(int min, int max) => next.Dequeue();
	}

	[Fact]
	public void ItemRewardsAreDrawnFromTheLevelsPoolsThroughTheRandomService()
	{
		using (GameBoot boot = new GameBoot(online: false)) {
			Assert.True(boot.Start());
			// The game's manager pooled the shipped rewards at the start: three regular items, then maybe an artifact and an extra.
			IList<ItemRewardConfig> drawn = boot.Game.ItemRewardManager.GetRewards("FossilValley");
			Assert.InRange(drawn.Count, 3, 5);
			Assert.All(drawn, item => Assert.Equal("FossilValley", item.LevelUid));

			// Each category roll (1 to 100) falls in a slice (gift shop 1-20, uncommon 21-50, common 51-100), each item roll
			// in its pool (one item here); 15 or less adds the artifact; the extra roll picks premium 1-10, resource 11-20.
			ItemRewardManager rewards = new ItemRewardManager(boot.Game.Config, new Rolls(20, 1, 21, 1, 100, 1, 15, 1, 11, 1));
			rewards.GenerateRewardPools();
			Assert.Equal(new[] { "GiftShopItem", "Uncommon", "Common", "Artifact", "Resource" }, rewards.GetRewards("FossilValley").Select(item => item.CategoryUid));
			rewards = new ItemRewardManager(boot.Game.Config, new Rolls(1, 1, 50, 1, 51, 1, 16, 21));
			rewards.GenerateRewardPools();
			Assert.Equal(new[] { "GiftShopItem", "Uncommon", "Common" }, rewards.GetRewards("FossilValley").Select(item => item.CategoryUid));
		}
	}
}
