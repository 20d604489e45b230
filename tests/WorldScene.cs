using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using PBGame;
using TouchScript.Gestures;
using TouchScript.Gestures.Simple;
using UnityEngine;
using Xunit;

/// <summary>
/// Builds World-scene objects as the scene would hold them: an object with its component and, for each public
/// field still empty, a child holding what the field names (a GameObject, a component, three for an array of
/// components, an empty list, the fields of a serializable struct of the game's), a few levels deep. Prefabs sit
/// under an inactive shelf (placed for Resources.Load by path when named), scene objects are built inactive and then
/// activated, as Unity loads a scene. Shared by every test whose objects live in that scene.
/// </summary>
sealed class WorldScene
{
	public readonly GameObject Shelf = new GameObject("Prefabs");
	public readonly List<string> Errors;

	public WorldScene()
	{
		Shelf.SetActive(false);
		shelf = Shelf;
		Errors = Log((text, stack, type) => type == LogType.Exception ? text + "\n" + stack : null);
	}

	/// <summary>What the engine logs from now on, each message as entry writes it (null leaves it out).</summary>
	public static List<string> Log(Func<string, string, LogType, string> entry)
	{
		List<string> log = new List<string>();
		Application.RegisterLogCallback((text, stack, type) => {
			string line = entry(text, stack, type);
			if (line != null) lock (log) log.Add(line);
		});
		return log;
	}

	/// <summary>A missing text, as LocalizationManager, LocalizedText and the tutorial log it.</summary>
	public static bool MissingText(string text, LogType type) => type == LogType.Error && text.Contains("textid", StringComparison.OrdinalIgnoreCase);

	/// <summary>No exception was logged.</summary>
	public void NoErrors()
	{
		Assert.True(Errors.Count == 0, string.Join("\n", Errors));
	}

	// The window each "...Prefab" field carries (DialogModalManager's, the HUD's, and those their windows instantiate).
	static readonly Dictionary<string, string> PrefabTypes = ("achievementsModal AchievementsMenuController albumModal CollectionController " +
		"archipelagoHud ArchipelagoHUD debugModal DebugController dialogModal DialogModalController genericModal GenericModalController " +
		"labModal CameraUpgradeController levelSelectionModal LevelSelectionController settingsModal SettingsController " +
		"exhibitUpgradeModal ExhibitUpgradeController worldHud MuseumHUD feedbackModal FeedbackController promotionModal PromotionModalController " +
		"socialLoginModal SocialLoginController socialSetupProfile SocialSetupProfileController socialInviteFriends SocialInviteFriendsController " +
		"socialGiftStack SocialGiftStackController socialFriends SocialFriendsController socialLeaderboardModal SocialLeaderboardController " +
		"lockBuilding LockBuildingController endofGameCaptainPics EndOfGameController endofGameMuseum EndOfGameController " +
		"endofGamePerfectScore EndOfGameController endofGameMastery EndOfGameController dailySnapModal DailySnapController " +
		"ferrisWheelModal FerrisWheelController upgradeModal UpgradeModalController notEnoughModal NotEnoughController " +
		"notEnoughRollsModal NotEnoughRollsController noWorkersModal NoWorkersController marketModal MarketController " +
		"marketCategoryModal MarketCategoryController askFriendsModal AskFriendsController iapModal IAPController inboxModal InboxController " +
		"levelUpModal LevelUpController premiumConfirmationModal PremiumConfirmationController unbarrenModal UnbarrenController " +
		"questModal QuestController lockedReason LevelSelectLockedController").Split(' ').Select((w, i) => (w, i)).GroupBy(p => p.i / 2)
		.ToDictionary(g => g.First().w + "Prefab", g => g.Last().w);

	static readonly Assembly Game = typeof(GeneralManager).Assembly;
	static GameObject shelf;

	public static T Add<T>(GameObject parent, string name = null, int depth = 3) where T : Component
	{
		return (T)Add(typeof(T), parent, name, depth);
	}

	public static Component Add(Type type, GameObject parent, string name, int depth)
	{
		// Built inactive and activated once wired, as a loaded scene wakes (a prefab on the shelf stays asleep).
		GameObject go = parent != null ? Child(parent, name ?? type.Name) : new GameObject(name ?? type.Name);
		go.SetActive(false);
		Component c = go.AddComponent(type);
		foreach (Component each in go.GetComponents<Component>()) Wire(each, depth);
		go.SetActive(true);
		return c;
	}

	public static void Wire(Component c, int depth = 3)
	{
		// A component keeping a private Animator reads its own object's (e.g. GetComponent<Animator>() in Awake).
		if (c.GetComponent<Animator>() == null && Array.Exists(c.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance), f => f.FieldType == typeof(Animator)))
			c.gameObject.AddComponent<Animator>();
		Fill(c, c.gameObject, depth);
	}

	static void Fill(object target, GameObject at, int depth)
	{
		foreach (FieldInfo f in target.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
			Type t = f.FieldType;
			object value = f.GetValue(target);
			if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute)) || (value != null && !t.IsValueType)) continue;
			if (PrefabTypes.TryGetValue(f.Name, out string window)) value = Add(Game.GetType(window), shelf, f.Name, 3).gameObject;
			else if (t == typeof(GameObject)) value = Child(at, f.Name);
			else if (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && depth > 0) value = Add(t, at, f.Name, depth - 1);
			else if (typeof(UnityEngine.Object).IsAssignableFrom(t) && !typeof(Component).IsAssignableFrom(t)) value = Resources.Load(f.Name, t);
			else if (t.IsArray) {
				// A scene's array of components (e.g. a window's buttons) holds a few; any other array starts empty.
				bool parts = typeof(Component).IsAssignableFrom(t.GetElementType()) && !t.GetElementType().IsAbstract && depth > 0;
				Array items = Array.CreateInstance(t.GetElementType(), parts ? 3 : 0);
				for (int i = 0; i < items.Length; i++) items.SetValue(Add(t.GetElementType(), at, f.Name + i, depth - 1), i);
				value = items;
			}
			else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) value = Activator.CreateInstance(t);
			else if (t == typeof(AnimationCurve)) value = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
			else if (t.IsClass && t.Assembly == typeof(GameObject).Assembly && t.GetConstructor(Type.EmptyTypes) != null) value = Activator.CreateInstance(t);
			// A serializable struct of the game's (e.g. a panel's price label) holds its own objects, on its owner's.
			else if (t.IsValueType && t.Assembly == Game && t.IsSerializable) Fill(value, at, depth);
			else continue;
			f.SetValue(target, value);
		}
	}

	public static GameObject Child(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.AddComponent<RectTransform>().SetParent(parent.transform, false);
		return go;
	}

	/// <summary>A prefab holding T on the shelf, found by Resources.Load under path when one is given.</summary>
	public T Prefab<T>(string path = null, int depth = 3) where T : Component
	{
		return (T)Prefab(typeof(T), path, depth);
	}

	public Component Prefab(Type type, string path = null, int depth = 3)
	{
		Component c = Add(type, Shelf, path, depth);
		if (path != null) EngineLoop.AddResource(path, c.gameObject);
		return c;
	}

	public GameObject Prefab(string path)
	{
		GameObject go = Child(Shelf, path);
		EngineLoop.AddResource(path, go);
		return go;
	}

	public void RunFrames(int frames)
	{
		for (int i = 0; i < frames; i++) EngineLoop.RunFrame();
	}

	// The World scene's museum: context menus, the museum object (initializer, dialog engine, NPCs, placement) and
	// the UI under it (dialog modal manager with its window prefabs, the HUD's flying-resource layers).
	public GameObject Museum;
	public DialogModalManager Dialogs;
	public PlacementManager Placement;
	public NPCManager Npcs;

	public WorldmapControls Map;
	public ContextMenuManager Menus;
	public Camera MainCamera;

	public void BuildMuseum(Action<WorldScene> prefabs = null)
	{
		GameObject map = new GameObject("WorldCamera");
		map.SetActive(false);
		map.AddComponent<Pan>();
		map.AddComponent<Pinch>();
		map.AddComponent<Tap>();
		Map = map.AddComponent<WorldmapControls>();
		Wire(Map, 0);
		GameObject camera = Child(map, "Main Camera");
		camera.tag = "MainCamera";
		MainCamera = camera.AddComponent<Camera>();
		map.SetActive(true);
		GameObject menus = new GameObject("ContextMenus");
		menus.SetActive(false);
		Menus = menus.AddComponent<ContextMenuManager>();
		// Their children are the flying resources in flight: none at first.
		Add<HUDFlyingResourceManager>(menus, null, 0);
		Add<HUDCollectEffectManager>(menus, null, 0);
		Museum = new GameObject("Museum");
		Museum.SetActive(false);
		Museum.AddComponent<MuseumInitializer>();
		Museum.AddComponent<DialogEngine>();
		Npcs = Museum.AddComponent<NPCManager>();
		Wire(Npcs, 1);
		Museum.AddComponent<MuseumManager>();
		Placement = Museum.AddComponent<PlacementManager>();
		Placement.buildingsHolder = Child(Museum, "Buildings");
		BuildDialogs(Museum, "UI", 1);
		SocialLoginController login = Dialogs.socialLoginModalPrefab.GetComponent<SocialLoginController>();
		foreach (Component button in new Component[] { login.googleButton, login.gameCenterButton, login.facebookButton }) button.gameObject.AddComponent<LocalizedText>();
		prefabs?.Invoke(this);
		menus.SetActive(true);
		Museum.SetActive(true);
	}

	/// <summary>DialogModalManager under parent, with its window prefabs, and the backdrop its windows load.</summary>
	public DialogModalManager BuildDialogs(GameObject parent, string name, int depth)
	{
		Dialogs = Add<DialogModalManager>(parent, name, depth);
		EngineLoop.AddResource("ModalBackground_P", Add<UnityEngine.UI.Button>(Shelf, "ModalBackground_P").gameObject);
		return Dialogs;
	}

	/// <summary>The prefabs of the starter save's buildings (the Dino exhibit, its dock, its bridge and its ticket booth) and their models.</summary>
	public void StarterPrefabs()
	{
		if (Resources.Load(BuildingsFactory.EXHIBIT_PREFAB) == null) Prefab<ExhibitState>(BuildingsFactory.EXHIBIT_PREFAB).gameObject.AddComponent<BoxCollider>();
		Prefab<ParkingLotState>(BuildingsFactory.PARKING_PREFAB).gameObject.AddComponent<BoxCollider>();
		Prefab<BridgeState>(BuildingsFactory.BRIDGE_PREFAB).gameObject.AddComponent<BoxCollider>();
		Prefab<TicketBoothState>(BuildingsFactory.TICKETBOOTH_PREFAB).gameObject.AddComponent<BoxCollider>();
		foreach (string model in new[] { "Exhibit_Dino_1", "Dino_Parking_Boat_2_1", "Dino_Bridge_2_0", "Dino_Booth_Ticket_2_0" }) Prefab(model).AddComponent<BoxCollider>();
	}

	/// <summary>The prefabs of the effect a building shows when its construction or upgrade completes.</summary>
	public void UpgradeEffectPrefabs()
	{
		Prefab("BuildingUpgradedWorldEffect_Common_P");
		BuildingUpgradedEffectController effect = Prefab<BuildingUpgradedEffectController>("BuildingUpgradedEffect_P");
		BuildingUpgradedEffectSubController fx = Prefab<BuildingUpgradedEffectSubController>();
		Set(fx, "root", fx.gameObject);
		Set(fx, "animator", fx.gameObject.AddComponent<Animator>());
		Set(effect, "fxPrefab", fx.gameObject);
		Set(effect, "fxContainer", Child(effect.gameObject, "Container").transform);
	}

	/// <summary>A prefab's serialized private field, as the editor sets it.</summary>
	public static void Set(object target, string field, object value)
	{
		target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);
	}

	/// <summary>A save as the game serializes it.</summary>
	public static byte[] Bytes(PBPlayer saved)
	{
		System.IO.MemoryStream bytes = new System.IO.MemoryStream();
		new PBGameSerializer.PBGameSerializer().Serialize(bytes, saved);
		return bytes.ToArray();
	}

	/// <summary>Puts a save for this device (or the given uid) on the game server stand-in, as the server last received it.</summary>
	public static void ServerSave(GameBoot boot, PBPlayer saved, string uid = null)
	{
		System.IO.File.WriteAllText(boot.Server.SaveFile(uid ?? RPCService.GetUID()), Convert.ToBase64String(Bytes(saved)));
	}
}

// The map's gestures as TouchScript's recognizers would drive them: each state set raises the gesture's events.
sealed class Pan : SimplePanGesture
{
	public void Set(GestureState state, Vector2 moved = default(Vector2))
	{
		PreviousScreenPosition = ScreenPosition;
		ScreenPosition += moved;
		setState(state);
	}
}

sealed class Pinch : SimpleScaleGesture
{
	public void Set(GestureState state, float scale)
	{
		LocalDeltaScale = scale;
		setState(state);
	}
}

sealed class Tap : TapGesture
{
	public void At(Vector3 point)
	{
		ScreenPosition = point;
		setState(GestureState.Recognized);
	}
}
