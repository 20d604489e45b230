/*
 * Integration tests that drive a tour of the game from start to finish: picking a level, loading
 * it, shooting an animal, scoring the shot, ending the tour, choosing pictures, the summary, and
 * side features such as film rolls, sharing, picture sync, item rewards and debug tools. The
 * nested Tour fixture boots the game offline and wires by hand the GameObject hierarchies each
 * scene needs, then advances the engine loop frame by frame. The static helpers Child, Inactive,
 * Add, Prefab and WithFields build those hierarchies. Tour's steps must run in scene order
 * (TourScene, TakePicture, EndTour, PostTourScene) because each step reads the components that
 * earlier steps stored in Tour's fields. Every test disposes its tour through using, and most
 * assert at the end that no errors were logged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using PBGame;
using PictureSelection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

// Tours on the shipped config's Savanna_1 level: each test builds the objects its scenes would hold,
// as few as the code looks up, and runs the game's own classes from the tour's entry point.
public class TourTests
{
	/// <summary>
	/// The shipped config ties these three names together: the level belongs to the exhibit, and
	/// loading it ends in the named scene, which StartAndLoad waits for.
	/// </summary>
	const string Exhibit = "SavannaExhibit", Level = "Savanna_1", Scene = "Savanna_1_Scene";

	/// <summary>A game (by default started offline, the player owning the level's camera) and the scenes of a tour.</summary>
	internal sealed class Tour : IDisposable
	{
		/// <summary>
		/// Owns the running game; Dispose passes straight to it, so each Tour must be disposed
		/// before the next one boots.
		/// </summary>
		public readonly GameBoot Boot;
		/// <summary>
		/// Null until Started runs. A Tour built with the GameBoot constructor must call Started
		/// itself before any test asserts on Errors.
		/// </summary>
		public List<string> Errors;
		/// <summary>
		/// Window is set by PickLevel, and Session, Shot and UI by BuildTourScene; each stays null
		/// until its step has run.
		/// </summary>
		public LevelSelectionController Window;
		public LevelSession Session;
		public TakeShot Shot;
		public LevelUIController UI;
		public GeneralManager Game => Boot.Game;
		public IPlayer Player => Boot.Player;
		/// <summary>
		/// The balance of the "regular" currency; payout tests read it before and after and compare
		/// the two values.
		/// </summary>
		public long Coins => Player.Wallet.GetAmount("regular");

		/// <summary>
		/// Boot must be assigned by the chained constructor before Start is called on it. The
		/// level's camera is then keyed by its uid, as the all-levels test does with
		/// config.CameraUid.
		/// </summary>
		public Tour() : this(new GameBoot(online: false))
		{
			Assert.True(Boot.Start());
			// Registers the Savanna_1 encounter prefab and begins collecting errors before any
			// level work, so errors from the first frames are counted too.
			Started("Savanna_LionPride", "Lion");
			Player.Cameras["SavannaCamera"] = new PBCamera();
			// The world's exhibit state has made the exhibit's album (ExhibitState) before the level window opens.
			Game.CollectionManager.GetCollection(Exhibit);
			Player.Wallet.IncEarnedAmount("tickets_gen", 1L);
			// The window backdrop.
			EngineLoop.AddResource("ModalBackground_P", Prefab("ModalBackground_P", go => go.AddComponent<Button>()));
			// Over 2 s of game time since the start's save, so that the tour's save is not skipped as too soon.
			Frames(90);
		}

		/// <summary>The scenes of a tour of the game, which the caller starts.</summary>
		public Tour(GameBoot boot)
		{
			Boot = boot;
		}

		/// <summary>Once the game has started: the errors logged from now on (exceptions and missing texts), and the
		/// encounter prefab that the level's tour draws (found in Resources first), holding the animal.</summary>
		public void Started(string encounter, string animal)
		{
			// Scoring's social stats update reads the social user, whom the start's login has not
			// set here; that update's failure is caught and logged, and the tour goes on.
			Errors = WorldScene.Log((message, stack, type) => type == LogType.Exception && !stack.Contains("SocialManager.UpdateUserStats")
				|| WorldScene.MissingText(message, type) ? message + "\n" + stack : null);
			// Registered under the encounter's own name, so that the level load can fetch it. The
			// load tests assert that this is the one name in downloadedEncounters.
			EngineLoop.AddResource(encounter, Prefab(encounter, Encounter(animal)));
		}

		/// <summary>
		/// The stop condition is never met, so the run lasts the whole given frame count.
		/// </summary>
		public void Frames(int count) => EngineLoop.RunUntil(() => false, count);
		/// <summary>
		/// Tests assert on the result, so a condition that still fails when the boot's run limit is
		/// reached fails the test.
		/// </summary>
		public bool Until(Func<bool> done) => Boot.RunUntil(done, 20);

		/// <summary>The level window on the exhibit's map, one level button; Show selects the given level.</summary>
		public void PickLevel()
		{
			// The window stays inactive while its fields are filled; Unity defers Awake on
			// components of an inactive object until it is activated.
			GameObject window = Inactive("LevelSelection");
			Window = window.AddComponent<LevelSelectionController>();
			Window.goButtonPanel = Child(window, "Go");
			Window.nextButton = Add<Button>(window, "Next");
			Window.previousButton = Add<Button>(window, "Previous");
			Window.slotsContent = Child(window, "Slots");
			// An empty prefab: nothing in these tests reads what the locked-reason object holds.
			Window.lockedReasonPrefab = Prefab("LockedReason", go => { });
			// The first test expects exactly one such cell under slotsContent once Show has run.
			Window.slotCellPrefab = Prefab("SlotCell", cell => {
				LevelSelectionSlotController slot = cell.AddComponent<LevelSelectionSlotController>();
				slot.title = Add<Text>(cell, "Title");
				slot.silhouette = Add<RawImage>(cell, "Silhouette");
				slot.lowerIcons = new[] { Add<Image>(cell, "Ball"), Add<Image>(cell, "Flute"), Add<Image>(cell, "Zoom") };
			});
			// The map carries the exhibit uid and the single "Level1" button, and levelButtons
			// lists only that button.
			LevelSelectionMapController map = Add<LevelSelectionMapController>(window, "Map");
			map.exhibitUid = Exhibit;
			LevelSelectionButtonController button = Add<LevelSelectionButtonController>(map.gameObject, "Level1");
			button.gameObject.AddComponent<Button>();
			button.selectedState = Child(button.gameObject, "Selected");
			button.lockedState = Child(button.gameObject, "Locked");
			button.unlockedState = Child(button.gameObject, "Unlocked");
			button.lockIcon = Child(button.gameObject, "LockIcon");
			button.lockReason = Add<Text>(button.gameObject, "LockReason");
			map.levelButtons = new[] { button.GetComponent<Button>() };
			// The config goes in first, then the exhibit and level, and Show comes last. After
			// this the first test finds the Go panel active.
			Window.Init(Game.Config);
			Window.SetExhibitUid(Exhibit, Level);
			Window.Show();
		}

		/// <summary>The loader scene's root ("LoadingWithCaptain" and "PictureSelectionLoadingLevel" hold one).</summary>
		public static void LoaderScene()
		{
			// Tests call this right before each step that loads a level through the loader
			// (StartLevel, AnimationOutroEnd, the summary's OnNextClicked, Retry, Quit). The root
			// exists once, and its LevelLoader points back at it.
			GameObject root = new GameObject("LevelLoaderRoot");
			GameObject loader = Child(root, "Loader");
			loader.SetActive(false);
			// The Loader child is deactivated before LevelLoader is added, so the loader's Awake
			// waits until the load activates it.
			loader.AddComponent<LevelLoader>().rootGameObject = root;
		}

		/// <summary>Picks the level, starts it and runs the loading to the level's scene.</summary>
		public void StartAndLoad()
		{
			PickLevel();
			LoaderScene();
			Window.StartLevel();
			// Application.loadedLevelName is Unity's name of the last loaded scene; a load that
			// never reaches the level scene makes this assertion fail.
			Assert.True(Until(() => Application.loadedLevelName == Scene));
		}

		/// <summary>The level's scene: the session, the main camera with TakeShot; the session adds the HUD.</summary>
		public void TourScene()
		{
			StartAndLoad();
			// BuildTourScene gets no extras here; tests that need extra camera components call it
			// themselves.
			BuildTourScene();
		}

		/// <summary>The scene objects, with what the scene's camera holds besides (e.g. its controller) and what the
		/// scene holds besides (e.g. the rail).</summary>
		public void BuildTourScene(Action<GameObject> more = null)
		{
			// Registered before the scene becomes active, so the session finds the touch layer and
			// HUD prefabs under the "LevelPrefabs" resource when it starts.
			EngineLoop.AddResource("LevelPrefabs", Prefab("LevelPrefabs", p => {
				LevelPrefabs prefabs = p.AddComponent<LevelPrefabs>();
				prefabs.LevelTouchscriptPrefab = Prefab("Touch", t => t.AddComponent<TouchScript.Layers.UILayer>());
				prefabs.LevelHUDPrefab = Prefab("LevelHUD", Hud);
			}));
			// The scene is built inactive and only activated once every component, including any
			// the callback adds, is in place, so they all wake together.
			GameObject scene = Inactive("Scene");
			Session = Add<LevelSession>(scene, "LevelSession");
			GameObject camera = Child(scene, "Main Camera");
			camera.tag = "MainCamera";
			camera.AddComponent<Camera>();
			camera.AddComponent<AudioSource>();
			Shot = camera.AddComponent<TakeShot>();
			// The callback receives the camera object, before the scene is activated.
			more?.Invoke(camera);
			scene.SetActive(true);
			// The HUD's Start reads the session's camera: it runs after the session's Start, as the project's script
			// execution order has it (the stand-in has no such setting, so the prefab's HUD starts disabled).
			Frames(1);
			UnityEngine.Object.FindObjectOfType<HudActions>().enabled = true;
			Frames(1);
			// LevelUIController sits on the same HUD object as HudActions, since Hud adds both to
			// the prefab root.
			UI = UnityEngine.Object.FindObjectOfType<LevelUIController>();
		}

		/// <summary>Shoots, then ends the preview as its fly-out animation's events do.</summary>
		public Capture TakePicture()
		{
			// The count before the shot lets Taken wait for the list to grow past it, so the
			// capture returned is the one this shot added.
			int count = Session.captures.Count;
			Shot.TakePicture();
			return Taken(count);
		}

		/// <summary>The shot after count captures, once its preview is ended as its fly-out animation's events do.</summary>
		public Capture Taken(int count)
		{
			// The capture can arrive several frames after the shot, so the method waits for it
			// rather than reading the list at once.
			Assert.True(Until(() => Session.captures.Count > count));
			// The preview object comes from the HUD prefab built in Hud. UnPause runs before
			// UnloadPreview, in the same order as the fly-out's animation events.
			PreviewController preview = UI.picturePreview.GetComponent<PreviewController>();
			preview.UnPause();
			preview.UnloadPreview();
			// Last gives the newest capture, which is the one that made the count grow.
			return Session.captures.Last();
		}

		/// <summary>Out of film, the player leaves through the no-more-pictures popup; otherwise the player's vehicle
		/// rides its rail to the end, where the end trigger meets it. The iris wipe's end (an animation event) then loads
		/// picture selection.</summary>
		public void EndTour()
		{
			// The old no-more-pictures popup is active only when film has run out; in that case
			// leaving goes through its exit button instead of the rail.
			if (UI.oldNoMorePictures.activeSelf) {
				UI.oldNoMorePictures.GetComponent<NoMorePicturesController>().OnExitClick();
			} else {
				// A rail that the test built earlier is reused, so a second vehicle is never
				// spawned.
				Ride = Ride ?? Rail();
				// The Animator's "iriswipe" bool is the sign that the end trigger has met the
				// vehicle.
				Assert.True(Until(() => UI.GetComponent<Animator>().GetBool("iriswipe")));
			}
			// The loader root must exist before AnimationOutroEnd starts the load of picture
			// selection.
			LoaderScene();
			UI.AnimationOutroEnd();
			Assert.True(Until(() => Application.loadedLevelName == "PictureSelection"));
		}

		/// <summary>
		/// Set by EndTour or by a test; EndTour only builds a rail when this is still null.
		/// </summary>
		public Transform Ride;
		/// <summary>
		/// The end of the rail, where the end trigger stands; the rail test asserts that the
		/// vehicle finishes exactly here.
		/// </summary>
		public static readonly Vector3 RailEnd = new Vector3(0, 0, 60);

		/// <summary>The player's vehicle on a straight rail 20 m long (its path asset written where GoSpline reads it),
		/// stopping at animals within its 4 m box (a kinematic body's trigger), and the rail end's trigger with the iris wipe.</summary>
		public Transform Rail()
		{
			// The path file lives under persistentDataPath, and FollowPath.pathName gets the full
			// path to it.
			string rail = Path.Combine(Application.persistentDataPath, "Rail.asset");
			using (BinaryWriter writer = new BinaryWriter(File.Create(rail)))
				foreach (float f in new[] { 0f, 0f, 40f, RailEnd.x, RailEnd.y, RailEnd.z }) writer.Write(f);
			// The end trigger is placed at RailEnd with a trigger collider, so the vehicle's box
			// reaches it at the end of the path.
			GameObject end = new GameObject("EndTrigger", typeof(EndTriggerIrisWipe));
			end.transform.position = RailEnd;
			end.AddComponent<BoxCollider>().isTrigger = true;
			// The vehicle stays inactive until FollowPath's fields are set, so it never starts
			// without a path.
			GameObject player = Inactive("Player");
			player.tag = "Player";
			player.AddComponent<BoxCollider>().size = new Vector3(4, 4, 4);
			player.GetComponent<BoxCollider>().isTrigger = true;
			// Unity raises trigger events only when one of the two colliders has a Rigidbody.
			// Making the body kinematic keeps physics from moving it, so only FollowPath drives
			// it.
			player.AddComponent<Rigidbody>().isKinematic = true;
			player.AddComponent<PausePlayerVehicle>();
			FollowPath ride = player.AddComponent<FollowPath>();
			ride.pathName = rail;
			ride.defaultSpeed = 10;
			// With no speed records and an empty curve, defaultSpeed is the only speed this rail
			// sets.
			ride.speeds = new SpeedRecord[0];
			ride.speedCurve = new AnimationCurve();
			player.SetActive(true);
			return player.transform;
		}

		public PostTourController PostTour;
		public PictureSelectionController Selection;
		public PictureScoreController Score;
		public TourSummaryController Summary;

		/// <summary>The picture selection scene: the post-tour flow with its selection (two slots), score and summary.</summary>
		public void PostTourScene()
		{
			// The whole post-tour hierarchy is built inactive and woken together by SetActive at
			// the end. The single frame after that lets the controllers start and fill the strip
			// with the tour's captures.
			GameObject root = Inactive("PostTour");
			root.AddComponent<Animator>();
			PostTour = root.AddComponent<PostTourController>();
			PostTour.rootGameObject = root;
			PostTour.captainExpression = Add<CaptainExpression>(root, "Captain");
			PostTour.captainFacialAnimator = PostTour.captainExpression.gameObject.AddComponent<Animator>();
			PostTour.captainPositionAnimator = Add<Animator>(root, "CaptainPosition");
			GameObject selection = Child(root, "Selection");
			selection.AddComponent<Animator>();
			Selection = PostTour.selectionController = selection.AddComponent<PictureSelectionController>();
			Selection.picturesContainer = Child(selection, "Pictures");
			// Select looks for PictureControllers under this container, so the strip's pictures
			// must end up here.
			Selection.picturesContainer.AddComponent<RectTransform>();
			Selection.picturePrefab = Prefab("Picture", picture => {
				picture.AddComponent<RectTransform>();
				PictureController controller = picture.AddComponent<PictureController>();
				controller.scalingContent = Child(picture, "Scaling");
				controller.image = Add<RawImage>(picture, "Image");
				controller.animator = picture.AddComponent<Animator>();
			});
			Selection.captainImage = Child(root, "CaptainImage");
			Selection.captainAnimator = Selection.captainImage.AddComponent<Animator>();
			Selection.rateButton = Add<Button>(selection, "Rate");
			Selection.slotDropSound = Add<UIAudioSource>(selection, "DropSound");
			// Two slots, as the summary says; Select drops a picture into whichever one is free.
			Add<SlotController>(selection, "Slot1");
			Add<SlotController>(selection, "Slot2");
			// The same score window builder as Scoring, but here the post-tour controller owns it.
			Score = PostTour.scoreController = ScoreWindow(root);
			Summary = PostTour.tourSummaryController = Add<TourSummaryController>(root, "Summary");
			Summary.dialogText = Add<Text>(Summary.gameObject, "Dialog");
			Summary.animalsFoundText = Add<Text>(Summary.gameObject, "AnimalsFound");
			Summary.marketPicSoldText = Add<Text>(Summary.gameObject, "Sold");
			Summary.galleryPicsText = Add<Text>(Summary.gameObject, "Gallery");
			Summary.animalThumbnail = Add<Image>(Summary.gameObject, "Thumbnail");
			Summary.replaykitButton = Child(Summary.gameObject, "ReplayKit");
			// The tutorial data is given the selection controller and a close button of its own.
			TutorialPictureSelectionData tutorial = root.AddComponent<TutorialPictureSelectionData>();
			tutorial.pictureSelectionController = Selection;
			tutorial.pictureSelectionCloseButton = Add<Button>(selection, "Close");
			root.SetActive(true);
			Frames(1);
		}

		/// <summary>Drags the strip's picture of this capture up into a free slot, over a few frames.</summary>
		public void Select(Capture capture)
		{
			// First throws if the strip holds no picture for this capture, which fails the test at
			// once.
			PictureController picture = Selection.picturesContainer.GetComponentsInChildren<PictureController>().First(p => p.capture == capture);
			// One event object goes to all three drag calls. It has no event system, and its
			// position moves 300 units up between the begin and the drag.
			PointerEventData drag = new PointerEventData(null) { position = Vector2.zero };
			picture.OnBeginDrag(drag);
			// Three frames pass between the drag's begin and its move, as they would in a real
			// drag.
			Frames(3);
			drag.position = new Vector2(0, 300);
			picture.OnDrag(drag);
			picture.OnEndDrag(drag);
		}

		/// <summary>
		/// Encounter tags the animal's body "Animal". With no tagged object, FindGameObjectWithTag
		/// returns null and this throws; with several, it returns one of them.
		/// </summary>
		public Transform Lion => GameObject.FindGameObjectWithTag("Animal").transform;

		public void Dispose()
		{
			Boot.Dispose();
		}
	}

	/// <summary>The level HUD prefab: the HUD and the level UI with their popups.</summary>
	static void Hud(GameObject hud)
	{
		// Disabled in the prefab, so HudActions does not start before the session; Instantiate
		// copies this disabled state, and BuildTourScene enables the copy after one frame.
		HudActions actions = hud.AddComponent<HudActions>();
		actions.enabled = false;
		Child(hud, "CameraFrame_RawImage").AddComponent<RectTransform>().sizeDelta = new Vector2(960, 540);
		actions.animalPointedText = Add<Text>(hud, "AnimalPointed");
		actions.picsLeftText = Add<Text>(hud, "PicsLeft");
		actions.zoom = Add<Text>(hud, "Zoom");
		actions.pauseButton = Child(hud, "Pause");
		actions.ballButton = Add<Button>(hud, "Ball").gameObject;
		actions.fluteButton = Child(hud, "Flute");
		actions.remainingPicsAnimator = hud.AddComponent<Animator>();
		actions.zoomBar = Add<LevelHudZoomBarController>(hud, "ZoomBar");
		actions.zoomBar.text = Add<Text>(actions.zoomBar.gameObject, "Text");
		actions.zoomBar.unlockedBarImage = Add<Image>(actions.zoomBar.gameObject, "Unlocked");
		actions.zoomBar.currentZoomBarImage = Add<Image>(actions.zoomBar.gameObject, "Current");
		// Inactive at first. The debug test expects it to be active in the hierarchy after a shot
		// taken with debugInfoInPictures, its Text fields filled.
		actions.debugPictureInfoPanel = WithFields<DebugPictureInfoPanel>(Inactive(hud, "PictureInfo"), typeof(Text)).gameObject;
		LevelUIController ui = hud.AddComponent<LevelUIController>();
		ui.HUD = actions;
		// Each popup starts inactive. Tests read activeSelf to learn when the game opened one:
		// noMorePictures when film runs out, miniRollsController when film is offered.
		ui.picturePreview = Inactive(hud, "Preview");
		ui.picturePreview.AddComponent<PreviewController>().picture = Add<RawImage>(ui.picturePreview, "Picture");
		ui.pauseMenu = Inactive(hud, "PauseMenu").AddComponent<PauseMenuController>();
		ui.noMorePictures = Inactive(hud, "NoMorePictures");
		ui.noMorePictures.AddComponent<NoMorePicturesController>();
		// A second no-more-pictures popup; EndTour checks this one's state to choose how the tour
		// ends.
		ui.oldNoMorePictures = Inactive(hud, "OldNoMorePictures");
		ui.oldNoMorePictures.AddComponent<NoMorePicturesController>();
		ui.miniRollsController = Inactive(hud, "MiniRolls").AddComponent<MiniRollsController>();
		ui.miniRollsController.descriptionText = Add<Text>(ui.miniRollsController.gameObject, "Description");
	}

	/// <summary>An encounter prefab: the animal 4 m in front of the origin, facing back, with one body hitbox.</summary>
	static Action<GameObject> Encounter(string uid) => encounter => {
		// The animal is placed 4 m along z and turned 180 degrees, so it faces back toward the
		// origin, where the tour scene's camera keeps its default pose. The framing test moves it
		// to z = 40 to get a small shot.
		GameObject body = Child(encounter, uid);
		body.tag = "Animal";
		body.transform.localPosition = new Vector3(0, 0, 4);
		body.transform.localRotation = Quaternion.Euler(0, 180, 0);
		Animal animal = body.AddComponent<Animal>();
		animal.AnimalUId = uid;
		// The one hitbox is 2.4 m square and 0.2 m deep. GetRootGameObject leads from it back to
		// the body, which carries the Animal.
		GameObject hitbox = Child(body, "Body");
		hitbox.layer = LayerMask.NameToLayer("Characters");
		hitbox.AddComponent<BoxCollider>().size = new Vector3(2.4f, 2.4f, 0.2f);
		hitbox.AddComponent<GetRootGameObject>().RootGO = body;
		animal.Hitboxes = new[] { hitbox };
	};

	/// <summary>The picture score window with the cells, texts and badges that scoring writes to.</summary>
	static PictureScoreController ScoreWindow(GameObject parent)
	{
		// Cell builds one score row with a localized title and a score Text. The scoring test
		// reads "10" from the size row's text.
		PictureScoreController score = Add<PictureScoreController>(parent, "PictureScore");
		GameObject go = score.gameObject;
		PictureScoreCellController Cell(string name)
		{
			PictureScoreCellController cell = Add<PictureScoreCellController>(go, name);
			cell.title = Add<LocalizedText>(cell.gameObject, "Title");
			cell.score = Add<Text>(cell.gameObject, "Score");
			return cell;
		}
		score.facingScore = Cell("Facing");
		score.sizeScore = Cell("Size");
		score.positionScore = Cell("Position");
		score.image = Add<RawImage>(go, "Image");
		score.silhoutteImage = Add<Image>(go, "Silhouette");
		score.silhoutteImage2 = Add<Image>(go, "Silhouette2");
		score.dialogText = Add<Text>(go, "Dialog");
		score.animalNameText = Add<Text>(go, "AnimalName");
		score.shotTypeText = Add<Text>(go, "ShotType");
		score.debugInfo = Add<Text>(go, "Debug");
		score.newBetterSlotText = Add<LocalizedText>(go, "NewBetter");
		score.specialText = Add<LocalizedText>(go, "Special");
		score.scoreText = Add<LocalizedText>(go, "ScoreType");
		score.nextPictureButton = Add<Button>(go, "Next");
		score.pictureBottomBar = Child(go, "BottomBar");
		// The counters and the badge animate when shown; they stay hidden here.
		GameObject hidden = Inactive(go, "Hidden");
		score.totalScore = Add<FinalScoreTicker>(hidden, "TotalScore");
		score.finalScore = Add<PictureScoringFinalScore>(hidden, "FinalScore");
		score.questionBadge = Add<QuestionBadgeReveal>(hidden, "QuestionBadge");
		return score;
	}

	/// <summary>A score window of its own, scoring the given pictures.</summary>
	static PictureScoreController Scoring(params Capture[] pictures)
	{
		// A window of its own, under a new root, so it scores captures without the post-tour flow.
		// Init runs before the pictures are assigned, and tests then call SetupNextImage to score
		// the first picture.
		PictureScoreController score = ScoreWindow(new GameObject("Scoring"));
		score.Init();
		score.SelectedPictures = pictures.ToList();
		return score;
	}

	/// <summary>Gives every public Text, Slider... field of the component its own child object.</summary>
	static T WithFields<T>(GameObject go, params Type[] types) where T : Component
	{
		// Type.GetFields() returns the public fields. Array.IndexOf matches types exactly, so a
		// field typed as a subclass or base of a listed type is left empty. For example,
		// ItemRewardCellController's LocalizedText nameText gets a child named "nameText" that
		// holds a LocalizedText.
		T component = go.AddComponent<T>();
		foreach (FieldInfo field in typeof(T).GetFields())
			if (Array.IndexOf(types, field.FieldType) >= 0) field.SetValue(component, Child(go, field.Name).AddComponent(field.FieldType));
		return component;
	}

	static GameObject Inactive(string name)
	{
		// The object is deactivated before any component is added, so every Awake waits until a
		// SetActive(true) that the caller chooses.
		GameObject go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	static GameObject Inactive(GameObject parent, string name)
	{
		GameObject go = Child(parent, name);
		go.SetActive(false);
		return go;
	}

	static GameObject Child(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		// worldPositionStays false keeps the child's local pose at zero under its parent, so
		// positions set later are relative to the parent.
		child.transform.SetParent(parent.transform, false);
		return child;
	}

	static T Add<T>(GameObject parent, string name) where T : Component => Child(parent, name).AddComponent<T>();

	/// <summary>A prefab: built under an inactive holder that survives level loads.</summary>
	static GameObject Prefab(string name, Action<GameObject> build)
	{
		// Each prefab gets its own inactive holder. Its components never wake while it sits there,
		// and DontDestroyOnLoad keeps it through the level loads the tests trigger. The prefab
		// itself stays active, so copies made from it start active.
		GameObject holder = Inactive("Prefabs");
		UnityEngine.Object.DontDestroyOnLoad(holder);
		GameObject prefab = Child(holder, name);
		build(prefab);
		return prefab;
	}

	[Fact]
	public void PickingAndStartingATourUsesATicketAndSavesBeforeSavingIsOff()
	{
		using (Tour tour = new Tour()) {
			tour.PickLevel();
			Assert.True(tour.Window.goButtonPanel.activeSelf);
			Assert.Single(tour.Window.slotsContent.GetComponentsInChildren<LevelSelectionSlotController>(true));
			// Saves and tickets are recorded before StartLevel so the test can check that it makes
			// exactly one save and spends exactly one ticket.
			int saves = tour.Player.PlayerDO.SaveNumber;
			long tickets = tour.Game.TicketManager.GetCurrentAmountOfTickets();

			tour.Window.StartLevel();

			Assert.Equal(saves + 1, tour.Player.PlayerDO.SaveNumber);
			Assert.True(tour.Game.PlayerManager.disableSaving);
			Assert.Equal(tickets - 1, tour.Game.TicketManager.GetCurrentAmountOfTickets());
			Assert.Equal(Level, tour.Game.CurrentLevelUid);
			// The window hides some frames after StartLevel, so the test waits for it instead of
			// reading it at once.
			Assert.True(tour.Until(() => !tour.Window.gameObject.activeSelf));
			Assert.Equal(Level, UnityEngine.Object.FindObjectOfType<LevelLoaderConfig>().LevelConfig.Uid);
			Assert.Empty(tour.Errors);
		}
	}

	[Fact]
	public void LoadingTheLevelDownloadsTheEncountersThatItsLuaConditionsAllowAndCountsTheTour()
	{
		using (Tour tour = new Tour()) {
			tour.StartAndLoad();

			LevelLoaderConfig loaded = UnityEngine.Object.FindObjectOfType<LevelLoaderConfig>();
			// The only encounter downloaded is the one Started registered; the count of one is
			// part of the check.
			Assert.Equal("Savanna_LionPride", Assert.Single(loaded.downloadedEncounters).name);
			// A normal start counts the tour, so the museum's MaxTourOnLevel for the level rises
			// from 0 to 1.
			Assert.Equal(1, loaded.CurrentTour);
			Assert.Equal(1, tour.Player.Museum.MaxTourOnLevel(Exhibit, Level));
			Assert.Empty(tour.Errors);
		}
	}

	[Fact]
	public void ATourOnAGivenBucketLoadsThatBucketsEncountersWithoutCountingATour()
	{
		using (Tour tour = new Tour()) {
			Tour.LoaderScene();

			// Unlike StartAndLoad, this load leaves MaxTourOnLevel at 0 while still reporting tour
			// 1 and loading the same encounter.
			tour.Game.LoadLevelOnTourBucket(tour.Game.GetLevelConfig(Level), 1, true);

			Assert.True(tour.Until(() => Application.loadedLevelName == Scene));
			LevelLoaderConfig loaded = UnityEngine.Object.FindObjectOfType<LevelLoaderConfig>();
			Assert.IsType<TourBucketSpawner>(loaded.Spawner);
			Assert.True(loaded.UnlockSlots);
			Assert.Equal(1, loaded.CurrentTour);
			Assert.Equal("Savanna_LionPride", Assert.Single(loaded.downloadedEncounters).name);
			Assert.Equal(0, tour.Player.Museum.MaxTourOnLevel(Exhibit, Level));
			Assert.Empty(tour.Errors);
		}
	}

	[Fact]
	public void TakingAPictureCapturesTheLionInFrameAndWritesThePictureAndItsThumbnail()
	{
		using (Tour tour = new Tour()) {
			tour.TourScene();
			Assert.Equal(1, tour.Session.GetCurrentTour());
			// The tour opens with two pictures left; the out-of-film test uses that: two shots
			// empty the roll.
			Assert.Equal(2, tour.Shot.RemainingPics);

			Capture capture = tour.TakePicture();

			Assert.Equal("Lion", capture.MainAnimalId);
			Assert.Equal(1, tour.Player.Museum.PicturesTaken);
			Assert.Equal(1, tour.Shot.RemainingPics);
			foreach (string file in new[] { capture.Filename, capture.ThumbnailFilename })
				Assert.Equal(0x89, File.ReadAllBytes(MinoVo.Util.GetPicturePath(file))[0]);
			Assert.True(tour.Errors.Count == 0, string.Join("\n", tour.Errors));
		}
	}

	[Fact]
	public void ScoringAPictureRunsEveryAwardOnTheScoreConfigAndGivesThePictureItsScores()
	{
		using (Tour tour = new Tour()) {
			tour.TourScene();
			Capture capture = tour.TakePicture();
			PictureScoreController score = Scoring(capture);

			Assert.Same(capture, score.SetupNextImage());

			PBPicture picture = score.CurrentPicture;
			// Keys containing an underscore are left out and the rest sorted. Of the four asserted
			// awards, TotalScore 30 matches Position + Size + Facing (10 + 10 + 10), and 30 / 3
			// gives the average of 10; GroupAward's 0 is not part of that sum.
			Assert.Equal(new[] { "FacingAward", "GroupAward", "PoseAward", "PositionAward", "SizeAward" }, picture.Score.Keys.Where(k => !k.Contains('_')).OrderBy(k => k));
			Assert.Equal(10f, picture.Score["PositionAward"]);
			Assert.Equal(10f, picture.Score["SizeAward"]);
			Assert.Equal(10f, picture.Score["FacingAward"]);
			Assert.Equal(0f, picture.Score["GroupAward"]);
			Assert.Equal(10f, picture.AverageScore);
			Assert.Equal(30, picture.TotalScore);
			Assert.Equal(new[] { "Lion" }, picture.Animals);
			Assert.Equal(Level, picture.Level);
			Assert.Equal("10", score.sizeScore.score.text);
			Assert.Empty(tour.Errors);
		}
	}

	[Fact]
	public void AFullFrameShotFillsTheFirstOpenSlotWithMasteryAndASmallShotIsSoldAsAPostcard()
	{
		using (Tour tour = new Tour()) {
			tour.TourScene();
			Capture framed = tour.TakePicture();
			// Moving the lion from 4 m to 40 m makes it small in the frame; the second picture
			// then scores 10, 2 and 10.
			tour.Lion.localPosition = new Vector3(0, 0, 40);
			Capture far = tour.TakePicture();
			PictureScoreController score = Scoring(framed, far);
			long coins = tour.Coins;
			// The next picture's score, as its window shows it, then on to the next.
			PictureScoredInfo Next()
			{
				score.SetupNextImage();
				PictureScoredInfo scored = score.GetCurrentPictureScoreInfo();
				score.OnNextButtonClicked();
				return scored;
			}

			// First the framed picture, since Scoring was given the pictures in the order framed,
			// far.
			PictureScoredInfo info = Next();

			// Slot 2 (index 1) is locked until 5 pictures, so the picture goes to slot 1 with mastery.
			Assert.Equal(PictureScoreState.SLOT_IN, info.state);
			Assert.Equal(0, score.CurrentPicture.Slot);
			Assert.True(info.masteryEarned);
			Assert.Equal(30, info.slotMasteryXP);
			Assert.Equal(10, info.pictureXP);
			// Slot index 0 is slot number 1 here; IsSlotCompleted counts slots from 1.
			Assert.True(tour.Game.CollectionManager.IsSlotCompleted(Exhibit, "Lion", 1));
			Assert.Equal(coins + 30, tour.Coins);
			Assert.True(File.Exists(MinoVo.Util.GetPicturePath(framed.Filename)));

			info = Next();

			// Too small for either slot: sold at the animal's price times its average score (10, 2 and 10 give 7.33).
			Assert.Equal(PictureScoreState.NOT_SLOT_IN, info.state);
			Assert.Equal(CollectionManager.NO_SLOT, score.CurrentPicture.Slot);
			// The far picture's sale adds 15 coins on top of the framed picture's 30.
			Assert.Equal(coins + 30 + 15, tour.Coins);
			Assert.Equal(1, tour.Player.Museum.PicturesSold);
			Assert.False(File.Exists(MinoVo.Util.GetPicturePath(far.Filename)));
			Assert.Empty(tour.Errors);
		}
	}

	[Fact]
	public void EveryShippedLevelsTourSpawnsItsAnimalWhosePictureIsScoredIntoItsAlbum()
	{
		// The host's encounter prefab for each level's first tour, holding the animal.
		(string level, string encounter, string animal)[] levels = { ("Savanna_1", "Savanna_LionPride", "Lion"), ("Reef_1", "Reef_1_Turtle", "Turtle"),
			("Dino_Swamp", "Dino_Swamp_Raptor", "Raptor"), ("Dino_Night", "Dino_Night_Raptor", "Raptor"), ("FossilValley", "FossilValley_Stego", "Stego"),
			("WildsJungle", "WildsJungle_Monkey", "Monkey"), ("Arctic_1", "Arctic_1_Bear", "Bear") };
		// Each level gets a fresh game booted by hand, repeating the default constructor's steps
		// but with that level's own camera uid. The loop first asserts that exactly the listed
		// levels have tour encounters in the shipped config, so a level added with tours fails
		// here until it joins the list.
		foreach ((string level, string encounter, string animal) in levels)
			using (Tour tour = new Tour(new GameBoot(online: false))) {
				Assert.True(tour.Boot.Start());
				tour.Started(encounter, animal);
				Assert.Equal(levels.Select(l => l.level).OrderBy(l => l), tour.Game.Config.Get<PBConfig.LevelConfig>().Values.Cast<PBConfig.LevelConfig>()
					.Where(l => l.TourEncounters != null).Select(l => l.Uid).OrderBy(l => l));
				PBConfig.LevelConfig config = tour.Game.GetLevelConfig(level);
				tour.Player.Cameras[config.CameraUid] = new PBCamera();
				Tour.LoaderScene();
				tour.Game.LoadLevel(config);
				Assert.True(tour.Until(() => Application.loadedLevelName == config.SceneName));
				// BuildTourScene builds only generic scene objects, so the same build serves every
				// level.
				tour.BuildTourScene();

				Capture capture = tour.TakePicture();
				PictureScoreController score = Scoring(capture);
				score.SetupNextImage();
				PictureScoredInfo info = score.GetCurrentPictureScoreInfo();
				score.OnNextButtonClicked();

				Assert.Equal(animal, capture.MainAnimalId);
				Assert.Equal(PictureScoreState.SLOT_IN, info.state);
				// The capture's slot index is 0-based and IsSlotCompleted takes a 1-based number,
				// hence the + 1. The level name is the failure message, so a failure names the
				// level.
				Assert.True(tour.Game.CollectionManager.IsSlotCompleted(config.ExhibitUid, animal, score.CurrentPicture.Slot + 1), level);
				Assert.Empty(tour.Errors);
			}
	}

	[Fact]
	public void RidingTheRailToItsEndEndsTheLevelOnceAndOpensPictureSelectionWithTheToursPicture()
	{
		using (Tour tour = new Tour()) {
			tour.TourScene();
			Capture capture = tour.TakePicture();
			int ended = 0;
			// Counts every level-ended notification from here on, so the test can tell one end
			// from several.
			NotificationCenter.OnLevelEnded += () => ended++;
			// The lion stands by the rail: the vehicle waits there until 2 s after it has walked off.
			tour.Lion.position = new Vector3(2, 0, 50);
			tour.Ride = tour.Rail();
			tour.Frames(30);
			// An exact z of 50 shows the vehicle halted at the lion's z instead of riding past it.
			Assert.Equal(50f, tour.Ride.position.z);
			// The lion is moved 30 m off the rail, out of the vehicle's box, so the ride can go on
			// to the end trigger.
			tour.Lion.position = new Vector3(30, 0, 50);

			tour.EndTour();

			// The vehicle finishes at RailEnd itself, and the level-ended notification fired only
			// once on the way.
			Assert.Equal(Tour.RailEnd, tour.Ride.position);
			Assert.Equal(1, ended);
			tour.PostTourScene();
			Assert.Same(capture, tour.Selection.picturesContainer.GetComponentInChildren<PictureController>().capture);
			Assert.Empty(tour.Errors);
		}
	}

	[Fact]
	public void ChoosingTheBestPictureScoresItAndDeletesTheOthersFiles()
	{
		using (Tour tour = new Tour()) {
			tour.TourScene();
			Capture best = tour.TakePicture();
			Capture other = tour.TakePicture();
			tour.EndTour();
			tour.PostTourScene();
			// Both captures reach the strip. The rate button stays off until a picture sits in a
			// slot.
			Assert.Equal(2, tour.Selection.picturesContainer.transform.childCount);
			Assert.False(tour.Selection.rateButton.interactable);

			tour.Select(best);
			Assert.True(tour.Selection.rateButton.interactable);
			tour.Selection.RatePictures();
			// OnOutroEnd stands for the selection outro's animation event. The three frames let
			// scoring run before files and plays are checked.
			tour.Selection.OnOutroEnd();
			tour.Frames(3);

			// Rating the picture counts one play on the level; the quit test expects 0 after a
			// quit instead.
			Assert.Equal(1, tour.Player.Museum.NumberOfPlaysOnLevel(Exhibit, Level));
			Assert.Equal(best.Filename, tour.Score.CurrentPicture.Filename);
			Assert.True(File.Exists(MinoVo.Util.GetPicturePath(best.Filename)));
			Assert.False(File.Exists(MinoVo.Util.GetPicturePath(other.Filename)));
			// Both the unchosen picture and its thumbnail are removed; the chosen picture's file
			// stays.
			Assert.False(File.Exists(MinoVo.Util.GetPicturePath(other.ThumbnailFilename)));
			Assert.Empty(tour.Errors);
		}
	}

	[Fact]
	public void TheTourSummaryAddsTheTourBonusToThePicturesXPAndMuseumValueThenGoesBackToTheWorld()
	{
		using (Tour tour = new Tour()) {
			tour.TourScene();
			Capture capture = tour.TakePicture();
			tour.EndTour();
			tour.PostTourScene();
			tour.Select(capture);
			tour.Selection.RatePictures();
			tour.Selection.OnOutroEnd();
			// XP and museum value are recorded after rating but before the summary. The amounts
			// the next click adds are exactly the picture's and the tour bonus.
			long xp = tour.Game.PlayerManager.CurrentXP, value = tour.Player.Museum.Value;

			tour.Score.OnNextButtonClicked();

			// Slot 1 with mastery: XP 10 + 30 and value 5 + 15, plus level 1's tour bonus (XP 4, value 6).
			Assert.Equal(xp + 44, tour.Game.PlayerManager.CurrentXP);
			Assert.Equal(value + 26, tour.Player.Museum.Value);
			Assert.Equal("1 Toursummary captainspic", tour.Summary.galleryPicsText.text);
			// Saving stays off through the summary and is only turned back on when the player
			// leaves it.
			Assert.True(tour.Game.PlayerManager.disableSaving);

			// The loader root must exist before OnNextClicked starts the load of the World scene.
			Tour.LoaderScene();
			tour.Summary.OnNextClicked();

			Assert.False(tour.PostTour.rootGameObject.activeSelf);
			Assert.False(tour.Game.PlayerManager.disableSaving);
			Assert.True(tour.Until(() => Application.loadedLevelName == "World"));
			Assert.Empty(tour.Errors);
		}
	}

	[Fact]
	public void ARecordedTourOffersItsPreviewOnTheSummaryAndIsDiscardedAfter()
	{
		using (Tour tour = new Tour()) {
			tour.TourScene();
			// The HUD's record button.
			WorldScene.Add<ReplayKitController>(null).StartRecording();
			Capture capture = tour.TakePicture();
			tour.EndTour();
			// Ending the tour stops the recording started above.
			Assert.False(UnityEngine.iOS.ReplayKit.isRecording);
			tour.PostTourScene();
			tour.Select(capture);
			tour.Selection.RatePictures();
			tour.Selection.OnOutroEnd();
			tour.Score.OnNextButtonClicked();
			Assert.True(tour.Summary.replaykitButton.activeSelf);
			// The preview count before the click, so the test can check that PreviewVideo opens
			// exactly one preview.
			int previews = UnityEngine.iOS.ReplayKit.Previews;

			tour.Summary.PreviewVideo();

			Assert.Equal(previews + 1, UnityEngine.iOS.ReplayKit.Previews);
			// Once its preview has been opened, the summary hides the ReplayKit button.
			Assert.False(tour.Summary.replaykitButton.activeSelf);
			Tour.LoaderScene();
			tour.Summary.OnNextClicked();
			// Leaving the summary discards the recording.
			Assert.False(UnityEngine.iOS.ReplayKit.recordingAvailable);
			Assert.Empty(tour.Errors);
		}
	}

	[Fact]
	public void OutOfFilmThePlayerIsOfferedARollAndBuyingItSpendsPremiumAddsTheFilmAndShootsAgain()
	{
		using (Tour tour = new Tour()) {
			// MuseumConfig sells film, and its predicate offers it to a player with the roll's price in gems.
			tour.Player.Wallet.IncEarnedAmount("premium", 5L);
			tour.TourScene();
			tour.TakePicture();
			tour.TakePicture();
			// The two shots empty the roll: the popup opens and the game pauses.
			Assert.True(tour.UI.noMorePictures.activeSelf);
			Assert.Equal(0f, Time.timeScale);
			tour.UI.noMorePictures.GetComponent<NoMorePicturesController>().OnContinueClick();
			// The next shot finds the roll out and offers film, the game paused.
			MiniRollsController rolls = tour.UI.miniRollsController;
			// This shot adds no capture (the count stays 2); the game offers the mini roll
			// instead.
			tour.Shot.TakePicture();
			Assert.True(rolls.gameObject.activeSelf);
			Assert.Equal(0f, Time.timeScale);
			Assert.Equal(2, tour.Session.captures.Count);
			long premium = tour.Player.Wallet.GetAmount("premium");
			// Spending the whole balance leaves 0 premium, below the price.
			tour.Player.Wallet.IncSpentAmount("premium", premium);

			rolls.OnBuyClicked();

			// Not enough premium: no film, no spend, the popup stays.
			Assert.True(rolls.gameObject.activeSelf);
			Assert.Equal(0, tour.Shot.RemainingPics);
			tour.Player.Wallet.IncEarnedAmount("premium", 6L);

			rolls.OnBuyClicked();

			// 6 premium before the buy and 1 after means the roll cost 5.
			Assert.Equal(1, tour.Player.Wallet.GetAmount("premium"));
			Assert.False(rolls.gameObject.activeSelf);
			Assert.Equal(1f, Time.timeScale);
			// The shot that offered film now goes through and adds the third capture.
			Assert.True(tour.Until(() => tour.Session.captures.Count == 3));
			Assert.Equal(5, tour.Shot.totalPics);
			Assert.Empty(tour.Errors);
		}
	}

	[Fact]
	public void PausingRetryingAndQuittingATourTurnSavingBackOnInTheWorld()
	{
		using (Tour tour = new Tour()) {
			tour.TourScene();
			// Tickets are recorded before Retry, so the test can check that a retry spends no
			// ticket.
			long tickets = tour.Game.TicketManager.GetCurrentAmountOfTickets();
			tour.UI.Pause();
			Assert.Equal(0f, Time.timeScale);
			Tour.LoaderScene();

			tour.UI.pauseMenu.Retry();

			Assert.Equal(1f, Time.timeScale);
			// A retry passes through EmptyScene on its way back to the level scene.
			Assert.True(tour.Until(() => Application.loadedLevelName == "EmptyScene"));
			Assert.True(tour.Until(() => Application.loadedLevelName == Scene));
			Assert.Equal(tickets, tour.Game.TicketManager.GetCurrentAmountOfTickets());
			Assert.True(tour.Game.PlayerManager.disableSaving);
			// The reloaded level needs its scene objects built again, including a new session that
			// must carry the same level uid.
			tour.BuildTourScene();
			Assert.Equal(Level, tour.Session.levelUid);
			tour.UI.Pause();
			Tour.LoaderScene();

			tour.UI.pauseMenu.Quit();

			Assert.Equal(1f, Time.timeScale);
			Assert.False(tour.Game.PlayerManager.disableSaving);
			Assert.True(tour.Until(() => Application.loadedLevelName == "World"));
			// A quit from the pause menu counts no play on the level, unlike rating a picture.
			Assert.Equal(0, tour.Player.Museum.NumberOfPlaysOnLevel(Exhibit, Level));
			Assert.Empty(tour.Errors);
		}
	}

	[Fact]
	public void SharingAScoredPictureGoesThroughTheShareSheetsAnswerAndCountsTheShare()
	{
		using (Tour tour = new Tour()) {
			tour.TourScene();
			Capture capture = tour.TakePicture();
			PictureScoreController score = Scoring(capture);
			score.SetupNextImage();
			// The share modal's prefab is registered before SharePicture asks for it by the name
			// "SharePreviewModal_P".
			EngineLoop.AddResource("SharePreviewModal_P", Prefab("SharePreviewModal_P", modal =>
				modal.AddComponent<SharePreviewController>().picturePreview = Add<RawImage>(modal, "Preview")));

			score.SharePicture();

			SharePreviewController preview = UnityEngine.Object.FindObjectOfType<SharePreviewController>();
			Assert.Equal(960, preview.picturePreview.texture.width);
			bool shared = false, closed = false;
			preview.OnPictureShared += () => shared = true;
			preview.OnSharePreviewClosed += () => closed = true;
			// Share raises OnPictureShared and adds one to the player's shared count; Close raises
			// OnSharePreviewClosed.
			preview.Share();
			Assert.True(shared);
			Assert.Equal(1, tour.Player.PlayerDO.PicturesShared);
			preview.Close();
			Assert.True(closed);
			Assert.Empty(tour.Errors);
		}
	}

	[Fact]
	public void WithItsFlagOnPicSyncUploadsASlottedPictureAndDownloadsAnUploadedOneMissingOnDisk()
	{
		using (Tour tour = new Tour()) {
			// World loading and the feature switch both come before the tour. Scoring the picture
			// into a slot then copies its file into the local bucket folder and marks it Uploaded.
			tour.Game.WorldLoaded();
			PicSync.EnableFeature();
			tour.TourScene();
			Capture capture = tour.TakePicture();
			PictureScoreController score = Scoring(capture);

			score.SetupNextImage();

			// The bucket folder is built under persistentDataPath from "s3", "example-pics" and
			// the player's uid, the same path the second game writes to.
			string s3 = Path.Combine(Application.persistentDataPath, "s3", "example-pics", RPCService.GetUID());
			Assert.Equal(File.ReadAllBytes(MinoVo.Util.GetPicturePath(capture.Filename)), File.ReadAllBytes(Path.Combine(s3, capture.Filename)));
			Assert.True(score.CurrentPicture.Uploaded);
		}
		using (Tour tour = new Tour()) {
			// This device's save holds a picture uploaded from another device, whose file is only in the bucket.
			string s3 = Path.Combine(Application.persistentDataPath, "s3", "example-pics", RPCService.GetUID());
			// The second game fills the bucket and the save before WorldLoaded. The feature flag
			// is set in PlayerPrefs, not through EnableFeature, so it is on from the stored
			// setting.
			Directory.CreateDirectory(s3);
			File.WriteAllBytes(Path.Combine(s3, "elsewhere.jpg"), new byte[] { 1, 2, 3 });
			PBAnimalCollection lion = new PBAnimalCollection { AnimalUid = "Lion", Slots = new Dictionary<int, PBCollectionSlot>() };
			lion.Slots[0] = new PBCollectionSlot { Picture = new PBPicture { Filename = "elsewhere.jpg", Uploaded = true } };
			tour.Player.Museum.Collections[Exhibit].CollectionData["Lion"] = lion;
			PlayerPrefs.SetInt("PicSync/IsFeatureEnabled", 1);

			tour.Game.WorldLoaded();

			// WorldLoaded fetches the file that the save lists as Uploaded but that is missing on
			// disk, byte for byte as it was written to the bucket.
			Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(MinoVo.Util.GetPicturePath("elsewhere.jpg")));
			Assert.Empty(tour.Errors);
		}
	}

	[Fact]
	public void TheItemRewardsDrawnFromTheLevelsPoolsPayTheirCurrencyXPAndMuseumValue()
	{
		TheItemRewardsPay(false);
	}

	[Fact]
	public void ClosingTheItemRewardsWithCellsUnpickedPaysThemAll()
	{
		TheItemRewardsPay(true);
	}

	/// <summary>
	/// Shared body of the two item-reward tests: close picks one cell and then closes, otherwise
	/// every cell is picked by hand.
	/// </summary>
	static void TheItemRewardsPay(bool close)
	{
		using (Tour tour = new Tour()) {
			tour.TourScene();
			// The screen holds three inactive panels of 3, 4 and 5 cells. Activating the screen
			// and running one frame lets the controller show one of them.
			GameObject screen = Inactive("ItemRewards");
			ItemRewardController rewards = screen.AddComponent<ItemRewardController>();
			GameObject Panel(string name, int cells)
			{
				GameObject panel = Inactive(screen, name);
				for (int i = 0; i < cells; i++) {
					ItemRewardCellController cell = WithFields<ItemRewardCellController>(Child(panel, "Cell" + i), typeof(Text), typeof(LocalizedText), typeof(Image));
					cell.animator = cell.gameObject.AddComponent<Animator>();
				}
				return panel;
			}
			rewards.threeRewardsPanel = Panel("Three", 3);
			rewards.fourRewardsPanel = Panel("Four", 4);
			rewards.fiveRewardsPanel = Panel("Five", 5);
			rewards.archipelagoButton = Inactive(screen, "Archipelago");
			rewards.replaykitButton = Inactive(screen, "ReplayKit");
			long money = tour.Coins + tour.Player.Wallet.GetAmount("premium"), xp = tour.Game.PlayerManager.CurrentXP, value = tour.Player.Museum.Value;
			screen.SetActive(true);
			tour.Frames(1);
			// GetComponentsInChildren skips inactive objects, so only the shown panel's cells are
			// found. InRange then confirms that exactly one panel's worth, 3 to 5, came back.
			ItemRewardCellController[] cells = screen.GetComponentsInChildren<ItemRewardCellController>();
			Assert.InRange(cells.Length, 3, 5);

			if (close) {
				// The first pick by hand; closing picks the rest.
				cells[0].SelectItem();
				rewards.Close();
			} else {
				foreach (ItemRewardCellController cell in cells) cell.SelectItem();
			}

			// Each item pays 10 coins or gems, 1 XP and 2 museum value; an artifact's found event grants its XP and value
			// again, and a gift shop item's its value.
			int artifacts = cells.Count(c => c.nameText.textId == "Savanna_Artifact"), giftShop = cells.Count(c => c.nameText.textId == "Savanna_GiftShopItem");
			// For example, 4 cells with one artifact and no gift shop item give money + 40, XP + 5
			// and museum value + 2 × 5 = 10.
			Assert.Equal(money + 10 * cells.Length, tour.Coins + tour.Player.Wallet.GetAmount("premium"));
			Assert.Equal(xp + cells.Length + artifacts, tour.Game.PlayerManager.CurrentXP);
			Assert.Equal(value + 2 * (cells.Length + artifacts + giftShop), tour.Player.Museum.Value);
			Assert.Equal(artifacts > 0, tour.Player.Museum.ExhibitsData[Exhibit].Artifacts.Contains("Savanna_Artifact"));
			// The archipelago button is awaited only when every cell was picked by hand; on the
			// close path the check passes at once.
			Assert.True(close || tour.Until(() => rewards.archipelagoButton.activeSelf));
			Assert.Empty(tour.Errors);
		}
	}

	[Fact]
	public void TheTourDebugToolsChangeTheCameraShowTheScoresListTheEncountersAndCountThePlays()
	{
		using (Tour tour = new Tour()) {
			tour.TourScene();
			// The camera controller is added after the scene is built, then one frame lets it
			// start before the debug window drives it.
			tour.Shot.gameObject.AddComponent<CameraController>();
			tour.Frames(1);
			// WithFields gives every public Slider and Text field of the debug window its own
			// child, including capacitySlider.
			DebugWindowController window = WithFields<DebugWindowController>(Inactive("DebugWindow"), typeof(Slider), typeof(Text));
			window.gameObject.SetActive(true);
			window.capacitySlider.value = 0.5f;
			window.OnSliderUpdated();
			window.SetBnWCamera();
			// With the capacity slider at 0.5, the shot counter reads 25, and the photo camera is
			// in black and white.
			Assert.Equal(25, tour.Shot.RemainingPics);
			Assert.Equal(PhotoCamera.ColorMode.BnW, tour.Session.PhotoCamera.GetColorMode());
			// With debug info in pictures, a shot opens the HUD's picture info panel on its capture.
			tour.Shot.debugInfoInPictures = true;
			Capture capture = tour.TakePicture();

			DebugPictureInfoPanel info = tour.UI.HUD.debugPictureInfoPanel.GetComponent<DebugPictureInfoPanel>();
			Assert.True(info.gameObject.activeInHierarchy);
			Assert.Equal(1f, capture.DebugZoom);
			Assert.Equal("10", info.PositionScore.text);
			Assert.Equal("Lion", info.mainAnimal.text);

			DebugEncounterController encounters = Inactive("DebugEncounters").AddComponent<DebugEncounterController>();
			encounters.content = Child(encounters.gameObject, "Content").transform;
			encounters.eventSystem = Inactive("EventSystem");
			encounters.cell = Prefab("Cell", cell => { Add<Text>(cell, "Name"); Add<Toggle>(cell, "Toggle"); });
			List<string> chosen = null;
			encounters.Show(Level, list => chosen = list);
			// The list shows the names without the level prefix; toggling the second entry (index
			// 1) and pressing Ok hands the callback the full uid.
			Assert.Equal(new[] { "LionNight", "LionPride" }, encounters.content.GetComponentsInChildren<Text>().Select(t => t.text));
			encounters.content.GetComponentsInChildren<Toggle>()[1].onValueChanged.Invoke(true);
			encounters.Ok();
			Assert.Equal(new[] { "Savanna_LionPride" }, chosen);

			DebugLevelPlaysController plays = Inactive("LevelPlays").AddComponent<DebugLevelPlaysController>();
			plays.exhibit = Exhibit;
			plays.level = Level;
			plays.playsLabel = Add<Text>(plays.gameObject, "Plays");
			plays.debugController = Inactive("DebugHolder").AddComponent<DebugController>();
			// The debug controller is initialised with the player, museum, player manager and lock
			// manager; the last argument is null.
			plays.debugController.Init(tour.Player, tour.Player.Museum, tour.Game.PlayerManager, tour.Game.LockManager, null);
			plays.gameObject.SetActive(true);
			tour.Frames(1);
			// The label reads "1" from the tour that loading counted. IncLevelPlays raises
			// MaxTourOnLevel by one, to 2.
			Assert.Equal("1", plays.playsLabel.text);
			plays.IncLevelPlays();
			Assert.Equal(2, tour.Player.Museum.MaxTourOnLevel(Exhibit, Level));
			Assert.Empty(tour.Errors);
		}
	}

	[Fact]
	public void ALockedNextTourReplaysAReachedTourOfTheCurrentBucket()
	{
		using (Tour tour = new Tour()) {
			// Tours 1 to 21 with tour 1's encounters; tour 20 is the highest reached and tour 21 waits for level 5.
			PBConfig.LevelConfig level = tour.Game.GetLevelConfig(Level);
			// Tours 2 to 21 reuse tour 1's encounter groups, so every tour yields the same single
			// encounter.
			for (int i = 2; i <= 21; i++)
				level.TourEncounters[i.ToString()] = new PBConfig.TourEncountersConfig { Groups = level.TourEncounters["1"].Groups, Condition = i == 21 ? "GetPlayerLevel() >= 5" : null };
			// Twenty increments from 0 make 20 the highest tour reached.
			for (int i = 0; i < 20; i++) tour.Player.Museum.IncreaseMaxTour(Exhibit, Level);

			// The lowest rolls: the current bucket (size 8: tours 17 to 24), cut off at tour 20, and its top.
			AnimalSpawner spawner = new AnimalSpawner(Level, tour.Game.Config, tour.Player, tour.Player.Museum, tour.Game.LuaManager, new LowestRolls());
			Assert.Equal("Savanna_LionPride", Assert.Single(spawner.GetEncounters()));
			Assert.Equal(20, spawner.GetCurrentTour());
		}
	}

	/// <summary>
	/// Always returns the lower bound, making every spawner roll fixed.
	/// </summary>
	sealed class LowestRolls : IRandomNumberService
	{
		public float Range(float min, float max) => min;
		public int Range(int min, int max) => min;
	}
}
