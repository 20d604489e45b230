using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using NodeCanvas;
using PBGame;
using TouchScript.Gestures;
using UnityEngine;
using Xunit;

public class WorldTests
{
	internal static PBBuilding Saved(string uid, BuildingType type, BuildingStatus state, int level, float x)
	{
		return new PBBuilding { Uid = uid, Type = (int)type, State = (int)state, UpgradeLevel = level,
			Position = new List<float> { x, 0, 5 }, Rotation = new List<float> { 0, 90, 0 }, Scale = new List<float> { 1, 1, 1 } };
	}

	/// <summary>Starts with a save holding the finished exhibit on its unlocked island, and builds the World scene with the exhibit's prefabs.</summary>
	internal static WorldScene World(GameBoot boot, Action<PBPlayer> save = null, WorldmapControls.StartMode view = WorldmapControls.StartMode.ArchipelagoView, Action<WorldScene> prefabs = null)
	{
		PBPlayer saved = new PBPlayer { Museum = GameBoot.NewMuseum(), Level = 1 };
		saved.Museum.Buildings = new List<PBBuilding> { Saved("ReefExhibit", BuildingType.EXHIBIT, BuildingStatus.FINISHED, 1, 12) };
		saved.Museum.Islands = new Dictionary<string, PBIsland> { ["ReefIsland"] = new PBIsland { Status = (int)IslandStatus.UNLOCKED } };
		save?.Invoke(saved);
		WorldScene.ServerSave(boot, saved);
		Assert.True(boot.Start());
		WorldScene world = new WorldScene();
		world.Prefab<ExhibitState>(BuildingsFactory.EXHIBIT_PREFAB).gameObject.AddComponent<BoxCollider>();
		world.Prefab("Exhibit_Reef_1").AddComponent<BoxCollider>().size = new Vector3(8, 4, 8);
		WorldmapControls.startMode = view;
		world.BuildMuseum(prefabs);
		return world;
	}

	[Fact]
	public void WorldLoadRebuildsTheSavedMuseum()
	{
		using (GameBoot boot = new GameBoot()) {
			int locksEvaluated = 0;
			NotificationCenter.AllLocksEvaluated counted = () => locksEvaluated++;
			NotificationCenter.OnAllLocksEvaluated += counted;
			// With the Dino exhibit's parking lot on its unlocked island.
			WorldScene world = World(boot, save => {
				save.Museum.Buildings.Add(Saved("DinoParking", BuildingType.PARKING, BuildingStatus.FINISHED, 1, 40));
				save.Museum.Islands["Dino"] = new PBIsland { Status = (int)IslandStatus.UNLOCKED };
			}, prefabs: w => { w.Prefab<ParkingLotState>(BuildingsFactory.PARKING_PREFAB); w.Prefab("Parking_Dino_1"); });
			try {
				Assert.True(boot.RunUntil(() => locksEvaluated > 0, 10));
			} finally {
				NotificationCenter.OnAllLocksEvaluated -= counted;
			}

			world.NoErrors();
			ExhibitState exhibit = world.Placement.buildingsHolder.GetComponentInChildren<ExhibitState>();
			Assert.Equal(new Vector3(12, 0, 5), exhibit.transform.position);
			Assert.Equal(1, exhibit.UpgradeLevel);
			Assert.Same(exhibit, boot.Game.BuildingManager.GetBuildingState("ReefExhibit"));
			Assert.IsType<ParkingLotState>(boot.Game.BuildingManager.GetBuildingState("DinoParking"));
			// The level's model from the remote asset loader, its box grown into the building's own.
			Assert.NotNull(exhibit.transform.Find("Exhibit_Reef_1(Clone)"));
			Assert.Equal(new Vector3(11, 5, 11), exhibit.GetComponent<BoxCollider>().size);
			// DialogModalManager's windows: the HUD shown, the rest waiting; the modal queue unlocked.
			Assert.True(world.Dialogs.GetComponentInChildren<MuseumHUD>().gameObject.activeSelf);
			Assert.False(world.Dialogs.GetComponentInChildren<LockBuildingController>(true).gameObject.activeSelf);
			Assert.False(((ModalQueue)boot.Game.ModalQueue).Locked());
		}
	}

	[Fact]
	public void TheArcticExhibitStandsAndTheDailySnapDrawsFromItsAlbum()
	{
		using (GameBoot boot = new GameBoot()) {
			WorldScene world = World(boot, save => save.Museum.Buildings[0] = Saved("ArcticExhibit", BuildingType.EXHIBIT, BuildingStatus.FINISHED, 1, 12),
				prefabs: w => w.Prefab("Exhibit_Arctic_1"));
			// The first lock pass sets up the daily snap, which puts every built exhibit's album slots in its pool.
			Assert.True(boot.RunUntil(() => boot.Player.DailySnap.SilsAvailable.Count > 0, 10));
			Assert.All(boot.Player.DailySnap.SilsAvailable, sil => Assert.Equal(("ArcticExhibit", "Bear"), (sil.ExhibitUid, sil.AnimalUid)));
			world.RunFrames(30);
			world.NoErrors();
		}
	}

	[Fact]
	public void MapPansZoomsAndATappedBuildingOpensItsContextMenu()
	{
		using (GameBoot boot = new GameBoot()) {
			WorldScene world = World(boot, view: WorldmapControls.StartMode.IslandView);
			ExhibitContextMenu menu = world.Prefab<ExhibitContextMenu>("Exhibit_Context_P");
			world.Prefab("SubmenuTitle_ReefIsland_P");
			// The map looks straight down at every height.
			world.Map.pitchCurve = new AnimationCurve(new Keyframe(0, 90), new Keyframe(1, 90));
			world.RunFrames(60);
			GameObject hud = world.Dialogs.GetComponentInChildren<MuseumHUD>().rootHUD;
			Transform camera = world.MainCamera.transform;
			Vector3 start = camera.position;

			Pan pan = world.Map.GetComponent<Pan>();
			pan.Set(Gesture.GestureState.Began);
			pan.Set(Gesture.GestureState.Changed, new Vector2(200, 0));
			Assert.False(hud.activeSelf);
			pan.Set(Gesture.GestureState.Ended);
			Assert.True(hud.activeSelf);
			world.RunFrames(60);
			Assert.True(camera.position.x < start.x - 1);

			float height = camera.position.y;
			world.Map.GetComponent<Pinch>().Set(Gesture.GestureState.Changed, 0.5f);
			world.RunFrames(60);
			Assert.True(camera.position.y > height + 1);

			ExhibitState exhibit = world.Placement.buildingsHolder.GetComponentInChildren<ExhibitState>();
			world.Map.GetComponent<Tap>().At(world.MainCamera.WorldToScreenPoint(exhibit.transform.position + Vector3.up * 2));
			world.RunFrames(60);
			ExhibitContextMenu shown = world.Menus.GetComponentInChildren<ExhibitContextMenu>();
			Assert.True(shown.gameObject.activeInHierarchy);
			Assert.False(hud.activeSelf);
			world.NoErrors();

			shown.OnStartTourButton();
			Assert.False(shown.gameObject.activeSelf);
			Assert.True(world.Dialogs.GetComponentInChildren<LevelSelectionController>(true).gameObject.activeSelf);
		}
	}

	static bool Open<T>(WorldScene world) where T : Component
	{
		return world.Dialogs.GetComponentInChildren<T>(true).gameObject.activeSelf;
	}

	[Fact]
	public void TakeMeThereFocusesTheBuildingOrOpensItsWindow()
	{
		using (GameBoot boot = new GameBoot()) {
			WorldScene world = World(boot);
			world.Prefab<MarketShopItemCellController>("Market_Shop_Item");
			world.RunFrames(3);
			TakeMeThere takeMeThere = boot.Game.TakeMeThere;
			Transform camera = world.MainCamera.transform;

			// From the archipelago view, the exhibit's listener flies the map down to the exhibit.
			Assert.True(takeMeThere.GoTo("ReefExhibit", TakeMeThere.FOCUS_ACTION));
			world.RunFrames(45);
			Assert.Equal(WorldCameraState.IslandView, world.Map.getCameraState());
			Assert.Equal(40f, camera.position.y, 1);
			Assert.False(Open<LevelSelectionController>(world));

			Assert.True(takeMeThere.GoTo("ReefExhibit", TakeMeThere.TOUR_ACTION));
			Assert.True(Open<LevelSelectionController>(world));
			Assert.True(takeMeThere.GoTo("ReefExhibit", TakeMeThere.COLLECTION_ACTION));
			Assert.True(world.Museum.GetComponentInChildren<CollectionController>(true).gameObject.activeSelf);
			Assert.True(takeMeThere.GoTo("Museum", TakeMeThere.SHOW_IAP_PREMIUM));
			Assert.True(Open<IAPController>(world));
			// A building-type lock goes to the market's category of that type.
			Assert.True(takeMeThere.GoTo(new PBConfig.LockItemConfig { Type = (int)LockItemType.BuildingsType, Value_1 = "4" }));
			Assert.True(Open<MarketCategoryController>(world));
			// Nothing on the map answers for an unknown building.
			Assert.False(takeMeThere.GoTo("NoSuchBuilding", TakeMeThere.FOCUS_ACTION));
			world.NoErrors();
		}
	}

	[Fact]
	public void HudShowsThePlayersValuesAsTheyChange()
	{
		using (GameBoot boot = new GameBoot()) {
			WorldScene world = World(boot, view: WorldmapControls.StartMode.IslandView, prefabs: w => {
				InfoBubblesController bubbles = w.Dialogs.worldHudPrefab.GetComponent<MuseumHUD>().infoBubblesController;
				WorldScene.Wire(bubbles.playerLevel.AddComponent<PlayerLevelInfoBubbleController>());
				WorldScene.Wire(bubbles.tickets.AddComponent<TicketsInfoBubbleController>());
				bubbles.playerLevel.SetActive(false);
				bubbles.tickets.SetActive(false);
			});
			world.RunFrames(3);
			MuseumHUD hud = world.Dialogs.GetComponentInChildren<MuseumHUD>();
			Assert.Equal("0", hud.hudTickersController.regularTicker.numberText.text);
			// The museum's level is its own exhibit's, not built in this save.
			Assert.Equal("0", hud.playerLevelText.text);
			Assert.Equal("/1", hud.maxPlayerLevelText.text);

			// Coins counted up on the ticker, less an amount held back while its coins fly to the HUD.
			boot.Game.PlayerManager.Collect("regular", 250);
			MuseumHUDTickersController.DelayTicker("regular", 50, 2f);
			world.RunFrames(45);
			Assert.Equal("200", hud.hudTickersController.regularTicker.numberText.text);
			world.RunFrames(90);
			Assert.Equal("250", hud.hudTickersController.regularTicker.numberText.text);

			// One info bubble at a time; a touch on the map closes it.
			hud.infoBubblesController.ShowBubble((int)InfoBubblesController.InfoBubble.PLAYER_LEVEL);
			Assert.True(hud.infoBubblesController.playerLevel.activeSelf);
			Assert.EndsWith(" 0", hud.infoBubblesController.playerLevel.GetComponent<PlayerLevelInfoBubbleController>().experienceLevel.text);
			hud.infoBubblesController.ShowBubble((int)InfoBubblesController.InfoBubble.TICKETS);
			Assert.False(hud.infoBubblesController.playerLevel.activeSelf);
			Assert.True(hud.infoBubblesController.tickets.activeSelf);
			world.Map.GetComponent<Tap>().At(new Vector3(10, 10));
			Assert.False(hud.infoBubblesController.tickets.activeSelf);

			// The tour summary's counters: coins counted up from the wallet's amount, the level read fresh.
			CurrencyHUDElement coins = WorldScene.Add<CurrencyHUDElement>(null);
			world.RunFrames(1);
			coins.IncreaseValue(25);
			world.RunFrames(150);
			Assert.Equal("+275", coins.ticker.currentAmountLabel.text);
			PlayerLevelHUDElement level = WorldScene.Add<PlayerLevelHUDElement>(null);
			level.SetPlayerChanges(0, 0);
			Assert.Equal("1", level.levelText.text);
			world.NoErrors();
		}
	}

	/// <summary>Runs one of the game's behaviour-tree actions for an agent, as the tree's action node would.</summary>
	internal static void Execute(ActionTask task, Component agent, Blackboard blackboard)
	{
		task.agent = agent;
		task.blackboard = blackboard;
		typeof(ActionTask).GetMethod("OnExecute", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(task, null);
	}

	internal static GameObject Npc<T>(WorldScene world, string name) where T : NPCAI
	{
		GameObject npc = world.Prefab<T>(name, 0).gameObject;
		npc.AddComponent<NavMeshAgent>().speed = 2.5f;
		WorldScene.Child(npc, "Bubble").AddComponent<BubbleSpeech>();
		return npc;
	}

	[Fact]
	public void NpcsWalkTheMuseumAndTheirSpeechBubblesOpenTheirDialogs()
	{
		using (GameBoot boot = new GameBoot()) {
			NPCDirector director = null;
			WorldScene world = World(boot, save: saved => saved.Museum.Buildings.Add(Saved("Lab", BuildingType.LAB, BuildingStatus.FINISHED, 2, -20)), prefabs: w => {
				w.Prefab<LabState>(BuildingsFactory.LAB_PREFAB).gameObject.AddComponent<BoxCollider>();
				w.Prefab("Lab_2").AddComponent<BoxCollider>();
				w.Prefab<SpeechBubbleController>("Speech_Bubble");
				WorldScene.Child(w.Prefab("Icon_Talk"), "Button").AddComponent<UnityEngine.UI.Button>();
				w.Npcs.CaptainPrefab = Npc<PersonaAI>(w, "Captain");
				w.Npcs.IrisPrefab = Npc<PersonaAI>(w, "Iris");
				w.Npcs.HoboPrefab = Npc<PersonaAI>(w, "Hobo");
				Npc<VisitorsAI>(w, "Tourist").AddComponent<NodeCanvas.BehaviourTrees.BehaviourTreeOwner>().blackboard = w.Prefab<Blackboard>();
				w.Npcs.npcBlackboard = w.Prefab<Blackboard>();
				w.Museum.AddComponent<VisitorsManager>().npcPrefabs = new List<GameObject>();
				director = WorldScene.Add<NPCDirector>(w.Museum, "ReefDirector", 0);
				director.exhibitUid = "ReefExhibit";
				director.gameObject.AddComponent<Blackboard>().SetDataValue("visitors", new List<GameObject>());
				for (int i = 0; i < 3; i++) {
					GameObject point = WorldScene.Child(director.gameObject, "Wander" + i);
					point.transform.position = new Vector3(10 * i, 0, 30);
					director.wanderingPoints.Add(point);
				}
				w.Npcs.islandDirectors = new List<NPCDirector> { director };
			});
			world.RunFrames(3);

			// The captain, Iris (the lab is built) and the hobo, each on its own wander point of the unlocked island.
			PersonaAI[] npcs = world.Npcs.GetComponentsInChildren<PersonaAI>();
			Assert.Equal(new[] { "Captain", "Hobo", "Iris" }, npcs.Select(n => n.NPCId).OrderBy(n => n));
			Assert.Equal(3, npcs.Select(n => n.transform.position).Distinct().Count());
			foreach (PersonaAI npc in npcs) {
				Blackboard blackboard = npc.GetComponent<NodeCanvas.BehaviourTrees.BehaviourTreeOwner>().blackboard;
				Assert.Same(director.wanderingPoints, blackboard.GetDataValue<List<GameObject>>("wanderPoints"));
				Assert.Equal(2.5f, blackboard.GetDataValue<float>("moveSpeed"));
			}

			// The dialog engine hands the finished exhibit its captain's general dialog; the NPC manager's check hands it
			// on to the captain, who shows a bubble (the tree's ShowBubbleSpeech action), and a tap on the bubble opens
			// the dialog with the exhibit's name.
			ExhibitState exhibit = world.Placement.buildingsHolder.GetComponentInChildren<ExhibitState>();
			PersonaAI captain = npcs.Single(n => n.NPCId == "Captain");
			Assert.True(boot.RunUntil(() => captain.buildingDialog != null, 15));
			Assert.Same(exhibit, captain.buildingDialog);
			Assert.Same(exhibit.GetDialog(), captain.dialog);
			Execute(new EvnoMex.NodeCanvas.Actions.ShowBubbleSpeech { iconName = "Icon_Talk", time = 10 }, captain, captain.GetComponent<NodeCanvas.BehaviourTrees.BehaviourTreeOwner>().blackboard);
			Assert.True(captain.IsShowingBubbleSpeech());
			captain.GetComponentInChildren<UnityEngine.UI.Button>().onClick.Invoke();
			Assert.False(captain.IsShowingBubbleSpeech());
			DialogModalController dialog = world.Dialogs.GetComponentInChildren<DialogModalController>(true);
			Assert.True(dialog.gameObject.activeSelf);
			Assert.Equal("Visitors love Reef exhibit.", dialog.messageText.text);
			Assert.Null(captain.buildingDialog);

			// Visitors greet in their bubbles one at a time: a second visitor stays silent until the first bubble ends.
			VisitorsAI[] visitors = new VisitorsAI[2];
			for (int i = 0; i < 2; i++) {
				visitors[i] = ((GameObject)UnityEngine.Object.Instantiate(Resources.Load("Tourist"))).GetComponent<VisitorsAI>();
				visitors[i].SetDialogEngine(world.Museum.GetComponent<DialogEngine>());
				visitors[i].SetDialogId("Tourist");
			}
			world.RunFrames(1);
			EvnoMex.NodeCanvas.Actions.ShowBubbleSpeech greet = new EvnoMex.NodeCanvas.Actions.ShowBubbleSpeech { isText = true, dialogCategory = DialogCategory.GREETING, time = 2 };
			Execute(greet, visitors[0], visitors[0].GetComponent<NodeCanvas.BehaviourTrees.BehaviourTreeOwner>().blackboard);
			Execute(greet, visitors[1], visitors[1].GetComponent<NodeCanvas.BehaviourTrees.BehaviourTreeOwner>().blackboard);
			Assert.Equal("Dlg tourist greeting", visitors[0].GetComponentInChildren<SpeechBubbleController>(true).text.text);
			Assert.Equal(new[] { true, false }, visitors.Select(v => v.IsShowingBubbleSpeech()));
			world.RunFrames(75);
			Execute(greet, visitors[1], visitors[1].GetComponent<NodeCanvas.BehaviourTrees.BehaviourTreeOwner>().blackboard);
			Assert.Equal(new[] { false, true }, visitors.Select(v => v.IsShowingBubbleSpeech()));
			world.NoErrors();
		}
	}

	static bool Check(ConditionTask task, Component agent)
	{
		task.agent = agent;
		typeof(ConditionTask).GetMethod("OnInit", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(task, null);
		return (bool)typeof(ConditionTask).GetMethod("OnCheck", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(task, null);
	}

	/// <summary>
	/// A tour level's scene as its loader leaves it: the loader's config, the session (which adds the level HUD from
	/// LevelPrefabs) and the player's rig, whose main camera carries the ball thrower and the flute.
	/// </summary>
	static LevelSession Tour(GameBoot boot, WorldScene world, Action<LevelSession> session = null)
	{
		boot.Player.Cameras["SavannaCamera"] = new PBCamera();
		HudActions hud = world.Prefab<HudActions>(null, 1);
		hud.ballButton.AddComponent<UnityEngine.UI.Button>();
		// The project's script order starts the session before the HUD reads its camera; the stand-in has no such
		// setting, so the HUD starts disabled and is enabled once the session has started.
		hud.enabled = false;
		LevelPrefabs prefabs = world.Prefab<LevelPrefabs>("LevelPrefabs", 0);
		prefabs.LevelHUDPrefab = hud.gameObject;
		prefabs.LevelTouchscriptPrefab = world.Prefab<TouchScript.Layers.UILayer>(null, 0).gameObject;
		GameObject scene = new GameObject("Level");
		scene.SetActive(false);
		WorldScene.Child(scene, "Loader").AddComponent<LevelLoaderConfig>();
		LevelSession level = WorldScene.Child(scene, "Session").AddComponent<LevelSession>();
		level.levelUid = "Savanna_1";
		level.exhibitUid = "SavannaExhibit";
		session?.Invoke(level);
		GameObject rig = WorldScene.Child(scene, "Player");
		rig.AddComponent<CharacterController>();
		GameObject camera = WorldScene.Child(rig, "Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>();
		camera.AddComponent<CameraController>();
		Rigidbody ball = world.Prefab<BallLogic>(null, 0).gameObject.AddComponent<Rigidbody>();
		ball.gameObject.AddComponent<AudioSource>();
		ball.gameObject.AddComponent<BoxCollider>();
		camera.AddComponent<ThrowItems>().projectile = ball;
		PlayMusic flute = camera.AddComponent<PlayMusic>();
		WorldScene.Wire(flute, 0);
		flute.musicParticleGO1.AddComponent<ParticleSystem>();
		flute.musicParticleGO2.AddComponent<ParticleSystem>();
		scene.SetActive(true);
		world.RunFrames(1);
		UnityEngine.Object.FindObjectOfType<HudActions>().enabled = true;
		world.RunFrames(1);
		return level;
	}

	[Fact]
	public void InATourTheBallAndTheFluteReachTheAnimals()
	{
		using (GameBoot boot = new GameBoot()) {
			Assert.True(boot.Start());
			WorldScene world = new WorldScene();
			Tour(boot, world);
			HudActions hud = UnityEngine.Object.FindObjectOfType<HudActions>();
			Transform camera = Camera.main.transform;
			// A lion 10 m ahead, facing the player: its body collider on the characters' layer leads to its root.
			GameObject lion = new GameObject("Lion");
			lion.transform.position = new Vector3(0, 0, 10);
			lion.transform.rotation = Quaternion.Euler(0, 180, 0);
			Blackboard mind = lion.AddComponent<Blackboard>();
			lion.AddComponent<NavMeshAgent>();
			GameObject body = WorldScene.Child(lion, "Body");
			body.layer = LayerMask.NameToLayer("Characters");
			body.AddComponent<BoxCollider>();
			body.AddComponent<GetRootGameObject>().RootGO = lion;
			GameObject head = WorldScene.Child(WorldScene.Child(lion, "Neck"), "Head");
			head.transform.localPosition = new Vector3(0, 2, 0);
			world.RunFrames(20);

			// The ground, its top 1 m below the player.
			GameObject ground = new GameObject("Ground");
			ground.transform.position = new Vector3(0, -6, 0);
			ground.AddComponent<BoxCollider>().size = new Vector3(40, 10, 40);

			// One ball per half second, thrown ahead at the throw speed.
			BallLogic.ActiveBalls.Clear();
			hud.OnThrowBallClicked();
			hud.OnThrowBallClicked();
			BallLogic ball = Assert.Single(BallLogic.ActiveBalls);
			Assert.Equal(1, ball.Id);
			Assert.Equal(camera.position + camera.forward, ball.transform.position);
			Assert.Equal(camera.forward * 15, ball.rigidbody.velocity);
			// In flight, within the lion's range, it is not yet seen.
			EvnoMex.NodeCanvas.Conditions.DetectBall sees = new EvnoMex.NodeCanvas.Conditions.DetectBall { distance = 10, lineOfSight = false, ball = new NodeCanvas.Variables.BBGameObject(), currentBallId = new NodeCanvas.Variables.BBInt() };
			Assert.False(Check(sees, lion.GetComponent<NavMeshAgent>()));

			// It falls, lands on the ground before the lion (its first contact) and rests there: the lion sees it.
			Assert.True(boot.RunUntil(() => ball.rigidbody.isKinematic, 5));
			Assert.True(ball.IsDetectable);
			Assert.Equal(-0.5f, ball.transform.position.y, 3);
			Assert.InRange(ball.transform.position.z, 5f, 7f);
			Assert.True(Check(sees, lion.GetComponent<NavMeshAgent>()));
			Assert.Same(ball.gameObject, sees.ball.value);
			Assert.Equal(ball.transform.position, sees.ballPosition.value);

			// The flute: its particles play and every character within its radius hears how far away it played.
			hud.PlayFlute();
			PlayMusic flute = camera.GetComponent<PlayMusic>();
			Assert.True(flute.musicParticleGO1.GetComponent<ParticleSystem>().isPlaying);
			Assert.Equal(100f, mind.GetDataValue<float>("sqrDistanceToMusic"), 3);

			// The lion turns its head to the player, then back to rest.
			AnimalSmoothLookAt look = lion.AddComponent<AnimalSmoothLookAt>();
			bool finished = false;
			look.OnFinishLookAt += () => finished = true;
			look.ConfigureLocator("Head", "Neck");
			look.SetExtraLocators(new List<LocatorWeight>());
			look.SetAnimationSpeedCurve(new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1)));
			look.SetPlayerTarget();
			Assert.True(look.Look(5, 0.5f, 1, 0.5f, 10, 1));
			world.RunFrames(15);
			Assert.True(Vector3.Angle(head.transform.forward, camera.position - head.transform.position) < 1);
			Assert.True(boot.RunUntil(() => finished, 5));
			Assert.Equal(Quaternion.identity, head.transform.localRotation);
			world.NoErrors();
		}
	}

	[Fact]
	public void QualityDropsOnTheFirstWorldLoadAndTheTourAppliesIt()
	{
		using (GameBoot boot = new GameBoot()) {
			Assert.True(boot.Start());
			Assert.Equal(GeneralManager.Quality.HIGH, boot.Game.GameQuality);
			WorldScene world = new WorldScene();
			world.StarterPrefabs();
			world.BuildMuseum();
			world.RunFrames(1);
			Assert.Equal(GeneralManager.Quality.LOW, boot.Game.GameQuality);

			// Low quality: the level's low-quality settings hide their objects and swap their materials' shaders.
			GameObject water = new GameObject("Water");
			Material sea = new Material(Shader.Find("Water"));
			Shader flat = Shader.Find("Flat");
			LevelSession level = Tour(boot, world, session => {
				session.levelQualitySettings = WorldScene.Add<LevelQualitySettings>(session.gameObject, "Quality", 0);
				session.levelQualitySettings.disableObjects.Add(water);
				session.levelQualitySettings.lowQualityShaders.Add(new LevelQualitySettings.LowQualityShader { material = sea, shader = flat });
			});
			Assert.False(water.activeSelf);
			Assert.Same(flat, sea.shader);

			// High quality (the debug window's switch) leaves the next tour's level as built.
			world.Dialogs.GetComponentInChildren<DebugController>(true).ChangeQuality(1);
			water.SetActive(true);
			UnityEngine.Object.Destroy(level.gameObject);
			world.RunFrames(1);
			Tour(boot, world, session => {
				session.levelQualitySettings = WorldScene.Add<LevelQualitySettings>(session.gameObject, "Quality", 0);
				session.levelQualitySettings.disableObjects.Add(water);
			});
			Assert.True(water.activeSelf);
			world.NoErrors();
		}
	}

	[Fact]
	public void RecordingATourVideoSwitchesTheRecordersButtonsToDone()
	{
		using (GameBoot boot = new GameBoot()) {
			Assert.True(boot.Start());
			WorldScene world = new WorldScene();
			AudioSource music = boot.Game.GetComponents<AudioSource>()[0];
			music.clip = Resources.Load<AudioClip>("Theme");
			music.Play();
			ReplayKitController recorder = WorldScene.Add<ReplayKitController>(null);
			recorder.stopRecordingButton.SetActive(false);
			recorder.doneRecordingButton.SetActive(false);
			recorder.statusLabel.gameObject.SetActive(false);

			recorder.StartRecording();
			world.RunFrames(1);
			Assert.False(music.isPlaying);
			Assert.False(recorder.startRecordingButton.activeSelf);
			Assert.True(recorder.stopRecordingButton.activeSelf);
			Assert.Equal("REPLAYKIT_RECORDING", recorder.statusLabel.textId);
			recorder.StopRecording();
			world.RunFrames(1);
			Assert.False(recorder.stopRecordingButton.activeSelf);
			Assert.True(recorder.doneRecordingButton.activeSelf);
			Assert.Equal("REPLAYKIT_RECORDED", recorder.statusLabel.textId);
			world.NoErrors();
		}
	}

	[Fact]
	public void OldMainMenuButtonsDoWhatTheirHandlersSay()
	{
		using (GameBoot boot = new GameBoot()) {
			WorldScene world = World(boot);
			MainMenuController menu = WorldScene.Add<MainMenuController>(world.Dialogs.gameObject, "MainMenu", 0);
			menu.gameObject.SetActive(false);
			menu.SetDialogModalManager(world.Dialogs);
			for (int i = 0; i < 3; i++) WorldScene.Child(menu.buttonsContainer, "Button" + i);
			// Shown, its buttons appear one by one: the first after 0.1 s, each next 0.02 s later.
			menu.Show();
			Assert.DoesNotContain(menu.buttonsContainer.GetComponentsInChildren<Transform>(true), t => t.parent == menu.buttonsContainer.transform && t.gameObject.activeSelf);
			world.RunFrames(6);
			Assert.All(menu.buttonsContainer.GetComponentsInChildren<Transform>(true), t => Assert.True(t.gameObject.activeSelf));

			// Each button opens its window; all but settings close the menu.
			foreach ((Action press, Type window) in new (Action, Type)[] {
				(menu.ShowSettings, typeof(SettingsController)), (menu.ShowIAPPremium, typeof(IAPController)), (menu.ShowMarket, typeof(MarketController)) }) {
				menu.Show();
				press();
				Assert.True(((Component)world.Dialogs.GetComponentInChildren(window, true)).gameObject.activeSelf, window.Name);
				Assert.Equal(window == typeof(SettingsController), menu.gameObject.activeSelf);
			}
			world.NoErrors();

			// The oldest menu's buttons load their scenes.
			ButtonsActions buttons = WorldScene.Add<ButtonsActions>(null);
			foreach ((Action press, string level) in new (Action, string)[] { (buttons.OnNewGameClicked, "BaseLevel"), (buttons.OnOptionsClicked, "OptionsMenu"),
				(buttons.OnAlbumClicked, "Results"), (buttons.OnMuseumClicked, "Museum"), (buttons.OnLevelsClicked, "Levels"), (buttons.OnRewardsClicked, "RewardItems") }) {
				press();
				world.RunFrames(1);
				Assert.Equal(level, Application.loadedLevelName);
			}
		}
	}
}
