using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using PBGame;
using PlayFab;
using PlayFab.ClientModels;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Social, platform and support features, each from the call its button or the engine makes.
public class SocialTests : IDisposable
{
	static WorldScene world;

	// The statics these tests change, put back for the tests that follow.
	public void Dispose()
	{
		Time.timeScale = 1f;
		AudioListener.volume = 1f;
		Environment.SetEnvironmentVariable("UNITY_APP_VERSION", null);
		Environment.SetEnvironmentVariable("UNITY_SIGN_IN_PERSON", null);
		AppStarts();
	}

	/// <summary>A scene object: built inactive, set up as the scene sets it, then activated (Awake, OnEnable, Start).</summary>
	static T Scene<T>(Action<T> setup = null, int depth = 3) where T : Component
	{
		GameObject holder = new GameObject(typeof(T).Name + "Scene");
		holder.SetActive(false);
		T c = WorldScene.Add<T>(holder, typeof(T).Name, depth);
		setup?.Invoke(c);
		holder.SetActive(true);
		EngineLoop.RunFrame();
		return c;
	}

	static GameObject Prefab(string path, Type type) => world.Prefab(type, path).gameObject;

	/// <summary>
	/// A started game (unless told not to) with the prefabs the temporary modals load, on a device of its own (or, as
	/// a reinstall, on the given device folder) with a game of its own (or the given uid's).
	/// </summary>
	static GameBoot Boot(bool start = true, bool online = true, string uid = null, string device = null)
	{
		GameBoot boot = new GameBoot(online);
		if (device != null) Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", device);
		// A device id of its own, so each test signs in to its own account on the sign-in stand-in.
		PlayerPrefs.SetString("user/udid", uid ?? Guid.NewGuid().ToString("N"));
		world = new WorldScene();
		UnityEngine.Object.DontDestroyOnLoad(world.Shelf);
		Prefab("GenericModal_Panel", typeof(GenericModalController));
		Prefab("ModalBackground_P", typeof(Button));
		if (start) Assert.True(boot.Start());
		return boot;
	}

	/// <summary>From now on a new person (of this name) signs in to Facebook and Google Play on each device, as a host chooses.</summary>
	static void SignInAs(string name) => Environment.SetEnvironmentVariable("UNITY_SIGN_IN_PERSON", Guid.NewGuid().ToString("N") + ":" + name);

	static GenericModalController Modal() => UnityEngine.Object.FindObjectOfType<GenericModalController>();

	static List<string> Log() => WorldScene.Log((message, stack, type) => type + ": " + message);

	/// <summary>The social user that the start's sign-in (Loading) signs in, once the sign-in service has answered.</summary>
	static MinoVo.Social.User SignIn(GameBoot boot)
	{
		Assert.True(boot.RunUntil(() => MinoVo.Social.localUser != null, 10));
		return MinoVo.Social.localUser;
	}

	static MinoVo.Social.User Reload(GameBoot boot, MinoVo.Social.User user)
	{
		MinoVo.Social.User again = null;
		MinoVo.Social.User.LoadUserFromPlayFabId(user.playFabId, loaded => again = loaded);
		Assert.True(boot.RunUntil(() => again != null, 10));
		return again;
	}

	/// <summary>The signed-in player links Facebook, as the account window's link does.</summary>
	static MinoVo.Social.User LinkFacebook(GameBoot boot)
	{
		boot.Game.WorldLoaded(); // as the World scene's MuseumInitializer does (it starts PicSync, which linking enables)
		MinoVo.Social.User user = SignIn(boot);
		bool linked = false;
		boot.Game.SocialManager.LinkFacebookAccount(() => linked = true);
		Assert.True(boot.RunUntil(() => linked, 10));
		return user;
	}

	/// <summary>A linked player with a profile (as the profile window saves it) scores a picture: its stats go up.</summary>
	static int ScoresAPicture(GameBoot boot, string name)
	{
		MinoVo.Social.User user = LinkFacebook(boot);
		user.displayName = name;
		user.Save();
		PBPicture picture = new PBPicture { MainAnimal = "Stego", ExhibitUid = "FossilExhibit", AverageScore = 8, Filename = "stego" };
		System.IO.File.WriteAllBytes(MinoVo.Util.GetPicturePath(picture.Filename), new byte[] { 1 }); // as the camera saved it
		boot.Game.CollectionManager.OnPictureScored(new PictureScoreData { exhibitUid = "FossilExhibit", picture = picture });
		Assert.True(boot.RunUntil(() => user.GetStatValue("AlbumScore") > 0, 10));
		return user.GetStatValue("AlbumScore");
	}

	static List<MinoVo.Social.LeaderboardPlayerStats> FriendsLeaderboard(GameBoot boot, int start = 0)
	{
		List<MinoVo.Social.LeaderboardPlayerStats> board = null;
		MinoVo.Social.Leaderboard.GetLeaderboard(MinoVo.Social.LeaderboardType.Friends, "AlbumScore", start, 100, loaded => board = loaded);
		Assert.True(boot.RunUntil(() => board != null, 10));
		return board;
	}

	/// <summary>The World scene's DialogModalManager as far as these tests' windows reach it.</summary>
	static void Windows(params WindowController[] windows)
	{
		GameObject go = new GameObject("DialogModalManager");
		go.SetActive(false);
		DialogModalManager.instance = go.AddComponent<DialogModalManager>();
		foreach (WindowController window in windows) {
			typeof(DialogModalManager).GetFields(BindingFlags.NonPublic | BindingFlags.Instance).First(f => f.FieldType == window.GetType()).SetValue(DialogModalManager.instance, window);
			window.SetDialogModalManager(DialogModalManager.instance);
			window.gameObject.SetActive(false);
		}
	}

	/// <summary>A component on the object at path under parent (objects made as needed), as a panel's named children hold them.</summary>
	static T At<T>(Transform parent, string path) where T : Component
	{
		foreach (string name in path.Split('/')) parent = parent.Find(name) ?? WorldScene.Child(parent.gameObject, name).transform;
		return parent.gameObject.AddComponent<T>();
	}

	static void Labels(Component window)
	{
		foreach (Button button in window.GetComponentsInChildren<Button>(true)) WorldScene.Add<LocalizedText>(button.gameObject, "Label", 0);
	}

	/// <summary>A new run of the app: PlatformUtil asks the platform for its facts again.</summary>
	static void AppStarts() => typeof(PlatformUtil).GetField("initialized", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);

	// The version check for the platform's GameUpdateConfig row.
	[Theory]
	[InlineData("0.8", false)]
	[InlineData("0.9", true)]
	public void VersionCheckForcesOrOffersTheUpdate(string version, bool offered)
	{
		Environment.SetEnvironmentVariable("UNITY_APP_VERSION", version);
		AppStarts();
		using (GameBoot boot = Boot(false)) {
			boot.Start(0);
			Assert.True(boot.RunUntil(() => Modal() != null));
			GenericModalController modal = Modal();
			Assert.Equal(offered ? "A new version is available." : "Please update to go on playing.", modal.message.text);
			Assert.Equal(offered, modal.secondaryButton.activeSelf);
			if (offered) modal.SecondaryButtonPressed(); else modal.MainButtonPressed();
			Assert.Equal(offered, boot.RunUntil(() => Application.loadedLevelName == "World", offered ? 60 : 2));
		}
	}

	// The game server ends the session; the relogin modal restarts the game into a new login.
	[Fact]
	public void SessionEndRestartsIntoANewLogin()
	{
		using (GameBoot boot = Boot()) {
			boot.Server.SessionEnded = true;
			RPCService server = boot.Game.GetComponent<RPCService>();
			server.AddRequest(RPCFactory.SaveGame(""));
			server.ExecuteRequests();
			Assert.True(boot.RunUntil(() => Modal() != null, 10));
			Assert.Equal(("Session ended", "Log in"), (Modal().title.text, Modal().mainButtonText.text));
			Assert.Equal(0f, Time.timeScale);
			boot.Server.SessionEnded = false;
			Modal().MainButtonPressed();
			Assert.True(boot.RunUntil(() => Application.loadedLevelName == "Loading", 10));
			Assert.Equal(1f, Time.timeScale);
			Assert.True(boot.Start());
			Assert.Equal(2, boot.Server.Received.Count(rpc => rpc == "login"));
		}
	}

	// Pausing schedules the reminders (only the retention ones reach the device), resuming cancels them;
	// push registration fails here, so no token goes to the game server.
	[Fact]
	public void PauseSchedulesNotificationsAndResumeCancelsThem()
	{
		using (GameBoot boot = Boot()) {
			AndroidNotificationManager device = AndroidNotificationManager.instance;
			device.Scheduled.Clear();
			device.Cancelled.Clear();
			ILocalNotificationManager notifications = boot.Game.LocalNotificationManager;

			boot.Game.OnApplicationPause(true);
			Assert.NotNull(notifications.GetScheduledNotification("TICKETS", NotificationType.TICKETS_READY));
			// A reminder due in the same hour as one of higher priority loses its bucket to it.
			Assert.Subset(new HashSet<int> { 86400, 3 * 86400, 7 * 86400 }, device.Scheduled.Select(n => n.Time).ToHashSet());
			Assert.Contains("Your museum misses you.", device.Scheduled.Single(n => n.Time == 86400).Message);
			// Day 3's bucket also holds the daily snap's reminder; the retention reminder's higher priority wins it.
			Assert.Contains("Your animals are waiting for new pictures.", device.Scheduled.Single(n => n.Time == 3 * 86400).Message);
			int[] ids = device.Scheduled.Select(n => n.Id).ToArray();

			boot.Game.OnApplicationPause(false);
			Assert.Null(notifications.GetScheduledNotification("TICKETS", NotificationType.TICKETS_READY));
			Assert.Empty(device.Scheduled);
			Assert.Subset(device.Cancelled.ToHashSet(), ids.ToHashSet());
		}
	}

	// Texts come from the system language's table; a missing id answers itself (and logs an error).
	[Fact]
	public void TextsComeFromTheSystemLanguagesTable()
	{
		using (GameBoot boot = Boot()) {
			Prefab("LocalizedFontDefault_P", typeof(LocalizedFontDefault));
			ILocalizationManager texts = boot.Game.LocalizationManager;
			Assert.Equal("TextConfigEN", LocalizationManager.GetSystemLanguageTextConfigName());
			Assert.Equal("Later", texts.getLocalizedText("GENERIC_UPDATE_BUTTON_LATER"));
			List<string> log = Log();
			Assert.Equal("NO_SUCH_TEXT", texts.getLocalizedText("NO_SUCH_TEXT"));
			Assert.Contains(log, line => line.StartsWith("Error") && line.Contains("\"NO_SUCH_TEXT\" not found"));

			Assert.Equal("Update", Scene<LocalizedText>(label => label.textId = "GENERIC_UPDATE_BUTTON").text);
			Assert.Equal("Banner_EN", Scene<LocalizedImage>(image => image.localizedImage = "Banner.png").sprite.name);
			Assert.DoesNotContain(log, line => line.StartsWith("Exception"));
		}
	}

	// The settings window keeps its toggles in PlayerPrefs; the world's music plays its config's clip and
	// follows the music toggle.
	[Fact]
	public void SettingsAreKeptAndMusicFollowsThem()
	{
		using (GameBoot boot = Boot()) {
			SettingsController settings = Scene<SettingsController>();
			Assert.Equal("v1.0(1)", settings.versionText.text);
			Assert.Equal(RPCService.GetUID(), settings.deviceIdText.text);
			AudioSource music = null;
			Assert.True(boot.RunUntil(() => (music = boot.Game.GetComponents<AudioSource>().FirstOrDefault(a => a.isPlaying)) != null && music.volume == 0.5f, 10));
			Assert.Equal("World_Music", music.clip.name);

			settings.musicToggle.isOn = false;
			settings.sfxToggle.isOn = false;
			Assert.True(music.mute);
			Assert.Equal(0f, AudioListener.volume);
			GameSettings kept = new GameSettings();
			Assert.False(kept.audio.music.Value);
			Assert.True(kept.notification.tickets.Value);

			// UI sounds load from Resources (blank placeholders here); the sound bundle can't be downloaded, so
			// AudioManager never answers.
			Scene<UIAudioSource>(sound => sound.audioName = "Send_Gift_SFX").Play();
			bool answered = false;
			boot.Game.AudioManager.LoadAudioClip("Send_Gift_SFX", clip => answered = true);
			Assert.False(answered);
		}
	}

	// A file in the cache or in StreamingAssets loads at once; downloads from the asset hosts fail.
	[Fact]
	public void AssetsLoadFromCacheOrStreamingAssetsAndDownloadsFail()
	{
		using (GameBoot boot = Boot()) {
			RemoteAssetLoader loader = boot.Game.GetComponent<RemoteAssetLoader>();
			string cached = "social-" + Guid.NewGuid().ToString("N") + ".png";
			System.IO.File.WriteAllBytes(RemoteAssetLoader.GetCachePath(cached), new byte[] { 1 });
			try {
				Dictionary<string, string> paths = new Dictionary<string, string>();
				foreach (string file in new[] { cached, "Configs/ConfigMeta.bin", "Missing.png" })
					loader.LoadFileAsync(file, (name, path) => paths[name] = path, RemoteAssetLoader.SaveMode.CACHE, AssetDownloadManager.Priority.HIGHEST);
				List<UnityEngine.Object> bundled = new List<UnityEngine.Object>();
				loader.LoadAssetAsync("AudioBundle.prefab", asset => bundled.Add(asset), AssetDownloadManager.Priority.LOW);
				Assert.True(boot.RunUntil(() => paths.Count == 3 && bundled.Count == 1, 10));
				Assert.Equal(RemoteAssetLoader.GetCachePath(cached), paths[cached]);
				Assert.Equal(Application.streamingAssetsPath + "/Configs/ConfigMeta.bin", paths["Configs/ConfigMeta.bin"]);
				Assert.Null(paths["Missing.png"]);
				Assert.Equal("AudioBundle.unity3d", loader.GetBundlenameForAsset("AudioBundle").bundlename);
				Assert.Null(bundled[0]);
			} finally {
				System.IO.File.Delete(RemoteAssetLoader.GetCachePath(cached));
			}
		}
	}

	// An error log starts GeneralManager's upload, whose host is out of reach here; analytics calls go nowhere.
	[Fact]
	public void ErrorLogUploadAndAnalyticsStayOnThisMachine()
	{
		using (GameBoot boot = Boot()) {
			Application.LogCallback upload = (Application.LogCallback)Delegate.CreateDelegate(typeof(Application.LogCallback), boot.Game, "HandleLog");
			List<string> log = new List<string>();
			Application.RegisterLogCallback((message, stack, type) => { log.Add(type + ": " + message); upload(message, stack, type); });
			Debug.LogError("Something broke");
			MinoVo.Analytics.LogEvent("Test", new Dictionary<string, object> { ["a"] = 1 });
			boot.Game.UpdateUserProperties();
			for (int i = 0; i < 5; i++) EngineLoop.RunFrame();
			Assert.Equal(new[] { "Error: Something broke" }, log.Where(line => !line.StartsWith("Log")));
		}
	}

	// Loading signs in with the device's custom id (the account is made), the login cloud script runs, and the
	// social user is loaded, online or offline: the event reaches SocialManager, which loads the friend requests.
	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void StartSignsInTheSocialUser(bool online)
	{
		using (GameBoot boot = Boot(start: false, online: online)) {
			int loaded = 0;
			NotificationCenter.OnSocialUserLoaded += () => loaded++;
			Assert.True(boot.Start());
			Assert.Equal(RPCService.GetUID(), SignIn(boot).customId);
			Assert.True(boot.RunUntil(() => boot.Game.SocialManager.HasLoadedFriendRequest(), 10));
			Assert.Equal(1, loaded);
		}
	}

	// One person links Facebook (or Google Play) from the account window on one device; on a second device (a
	// new game) linking it again is refused as already linked, and recovering through it finds the account, signs in
	// to it and restarts the game into it.
	[Theory]
	[InlineData("FACEBOOK")]
	[InlineData("GOOGLE")]
	public void LinkThenRecoverTheGameOnAnotherDevice(string platform)
	{
		SignInAs("Ada Lovelace");
		string first;
		using (GameBoot boot = Boot()) {
			boot.Game.WorldLoaded(); // as the World scene's MuseumInitializer does (it starts PicSync, which linking enables)
			first = RPCService.GetUID();
			MinoVo.Social.User user = SignIn(boot);
			SocialLoginController window = Scene<SocialLoginController>(Labels);
			LocalizedText label = (platform == "FACEBOOK" ? window.facebookButton : window.googleButton).GetComponentInChildren<LocalizedText>();
			Press(window, platform);
			Assert.True(boot.RunUntil(() => label.textId != "SOCIAL_LOGIN_" + platform, 10));
			Assert.Equal(platform == "FACEBOOK" ? "SOCIAL_LOGIN_FACEBOOK_LINKED" : "SOCIAL_LOGOUT_GOOGLE", label.textId);
			MinoVo.Social.User kept = Reload(boot, user);
			Assert.Equal(platform == "FACEBOOK" ? FB.UserId : GooglePlayGames.PlayGamesPlatform.Instance.GetUserId(), platform == "FACEBOOK" ? kept.facebookId : kept.googleId);
			Assert.Equal("Ada Lovelace", user.displayName);
		}
		using (GameBoot boot = Boot(false)) {
			PBPlayer saved = new PBPlayer { Museum = GameBoot.NewMuseum(), Level = 1 };
			saved.Wallet["regular"] = new PBWalletCurrency { Earned = 7 };
			WorldScene.ServerSave(boot, saved, first);
			Assert.True(boot.Start());
			boot.Game.WorldLoaded(); // as the World scene's MuseumInitializer does
			Assert.NotEqual(first, SignIn(boot).customId);
			SocialLoginController window = Scene<SocialLoginController>(Labels);
			Press(window, platform);
			Assert.True(boot.RunUntil(() => Modal() != null, 10));
			Assert.Equal("SETTINGS_" + platform + "_ALREADYLINKED", Modal().message.textId);
			Modal().SecondaryButtonPressed();
			window.OnRecoverButton();
			Press(window, platform);
			Assert.True(boot.RunUntil(() => Modal()?.title.textId == "SETTINGS_RECOVER_WARNING", 10));
			Modal().MainButtonPressed();
			Assert.True(boot.RunUntil(() => Application.loadedLevelName == "Loading", 10));
			Assert.True(boot.Start());
			Assert.Equal(first, RPCService.GetUID());
			Assert.Equal(7, boot.Player.Wallet.GetAmount("regular"));
		}
	}

	static void Press(SocialLoginController window, string platform)
	{
		if (platform == "FACEBOOK") window.OnFacebookButton(); else window.OnGoogleButton();
	}

	// The profile window saves the typed name and the chosen avatar on the sign-in service, then opens the
	// invite window.
	[Fact]
	public void ProfileSetupSavesTheNameAndAvatar()
	{
		using (GameBoot boot = Boot()) {
			MinoVo.Social.User user = SignIn(boot);
			GameObject avatar = Prefab("Social_Avatar", typeof(SocialAvatar));
			WorldScene.Add<Image>(avatar, "Image", 0);
			WorldScene.Add<AsyncImage>(avatar, "Picture", 0);
			SocialInviteFriendsController invite = Scene<SocialInviteFriendsController>();
			Windows(invite);
			ScrollRect scroll = null;
			SocialSetupProfileController window = Scene<SocialSetupProfileController>(w => {
				scroll = w.avatarScrollView.GetComponent<ScrollRect>();
				scroll.content = WorldScene.Add<RectTransform>(scroll.gameObject, "Content", 0);
			});
			window.Show();
			Assert.Equal(MinoVo.Social.User.avatars.Count, scroll.content.childCount);
			window.userNameInputField.text = "Ada";
			window.avatarScrollView.selectedItemIndex = 2;
			window.OnConfirmButton();
			MinoVo.Social.User kept = Reload(boot, user);
			Assert.Equal("Ada", kept.displayName);
			Assert.Equal("Social_Avatar_03", kept.thumbnail);
			Assert.False(window.gameObject.activeSelf);
			Assert.True(invite.gameObject.activeSelf);
			// Linked to Facebook with a stock avatar kept: no copy of it stands in the Facebook picture's slot.
			LinkFacebook(boot);
			window.Show();
			Assert.Equal(MinoVo.Social.User.avatars.Count, scroll.content.childCount);
		}
	}

	// Gifts (and the GiftStackTester harness, which lays out four friends' gifts): the stack opens the last one;
	// its social keys go to the wallet and count toward the day's limit; past the limit a gift falls back to the
	// empty default; a thank-you starts that friend's cooldown (user_3 is no player of the sign-in service: not delivered).
	[Fact]
	public void GiftStackOpensAndThanksWithinTheDailyLimit()
	{
		using (GameBoot boot = Boot(false)) {
			// Gift rewards go by the Dino exhibit's level: the World scene (as the world tests build it) with the save's exhibit.
			PBPlayer saved = new PBPlayer { Museum = GameBoot.NewMuseum(), Level = 1 };
			saved.Museum.Buildings = new List<PBBuilding> { new PBBuilding { Uid = "DinoExhibit", Type = (int)BuildingType.EXHIBIT, State = (int)BuildingStatus.FINISHED,
				UpgradeLevel = 1, Position = new List<float> { 12, 0, 5 }, Rotation = new List<float> { 0, 90, 0 }, Scale = new List<float> { 1, 1, 1 } } };
			WorldScene.ServerSave(boot, saved);
			Assert.True(boot.Start());
			WorldScene world = new WorldScene();
			world.Prefab<ExhibitState>(BuildingsFactory.EXHIBIT_PREFAB);
			world.BuildMuseum();
			SocialGiftStackController stack = Scene<SocialGiftStackController>();
			Scene<GiftStackTester>(tester => tester.stackController = stack, 0);
			Assert.True(boot.RunUntil(() => stack.gameObject.activeSelf, 5));
			SocialGiftController card = stack.front;
			// The card's cheers line names the sender.
			Assert.Matches("^Cheers, User [0-9]+$", card.cheersText.text);
			SocialGiftManager gifts = (SocialGiftManager)boot.Game.SocialGiftManager;
			long keys = boot.Player.Wallet.GetAmount("social_keys");

			card.AcceptButtonClicked();
			Assert.True(boot.RunUntil(() => boot.Player.Wallet.GetAmount("social_keys") == keys + 5, 5));
			Assert.Equal(5, boot.Player.GetSocialAmountLastDay("social_keys"));
			Assert.True(card.thankyouButton.gameObject.activeSelf);
			card.ThankyouButtonClicked();
			Assert.False(gifts.CanSendGiftTo("user_3"));
			Assert.True(gifts.CanSendGiftTo("user_2"));
			Assert.Equal(1, boot.Player.NumGiftsThankyouSent);

			// The limit is 10 keys a day and counts as passed only above it.
			boot.Player.AddSocialGiftReward("social_keys", 5);
			Assert.Equal(5, gifts.GetGiftReward()["social_keys"]);
			boot.Player.AddSocialGiftReward("social_keys", 1);
			Assert.Empty(gifts.GetGiftReward());
		}
	}

	// Friends: a new player has no friends and an empty friends leaderboard. Its invite (the share sheet with a
	// link, as there is no telephony), opened on another device, becomes a friend request there; accepted, the two
	// are friends: a gift from the second reaches the first, and both see both on their friends leaderboard with the
	// stats their scored pictures uploaded; the first's debug friends panel lists the second, and its gift
	// reaches them.
	[Fact]
	public void InviteLinkMakesFriendsWhoSendGiftsAndShareALeaderboard()
	{
		string ada = Guid.NewGuid().ToString("N"), bob = null, link, saved;
		var scores = new List<(string, int)>();
		using (GameBoot boot = Boot(uid: ada)) {
			SignIn(boot);
			SocialFriendsController friends = Scene<SocialFriendsController>(w => { w.inviteFriendsPanel.SetActive(false); w.noFriendsPanel.SetActive(false); });
			friends.Show();
			Assert.True(boot.RunUntil(() => friends.noFriendsPanel.activeSelf, 5));
			Assert.Equal(0, friends.scrollContent.transform.childCount);
			Assert.Empty(FriendsLeaderboard(boot));
			scores.Add(("Ada", ScoresAPicture(boot, "Ada")));

			List<string> log = Log();
			SocialInviteFriendsController invite = Scene<SocialInviteFriendsController>();
			Assert.False(invite.smsButton.gameObject.activeSelf);
			invite.OnSMSButton();
			Assert.True(boot.RunUntil(() => GameObject.Find("ActivityDimmer") == null, 10));
			link = log.Single(line => line.Contains("Branch.getShortURL url: ")).Split("url: ")[1];
			boot.Game.OnApplicationPause(true); // the game is saved, with its picture
			Assert.True(boot.RunUntil(() => System.IO.File.Exists(boot.Server.SaveFile(ada)), 10));
			saved = System.IO.File.ReadAllText(boot.Server.SaveFile(ada));
		}
		using (GameBoot boot = Boot(start: false)) {
			Assert.True(Branch.OpenLink(link));
			Assert.True(boot.Start());
			SocialManager social = (SocialManager)boot.Game.SocialManager;
			Assert.True(boot.RunUntil(() => social.HasFriendRequest(), 10));
			MinoVo.Social.Inbox.FriendRequest request = social.FriendRequests.Single();
			// The request's row, as the friends window makes it, ignores an accept tapped before the sender has loaded.
			FriendsListCellController row = ((GameObject)UnityEngine.Object.Instantiate(Prefab("FriendCell", typeof(FriendsListCellController)))).GetComponent<FriendsListCellController>();
			row.Init(boot.Game.SocialGiftManager, boot.Game.LocalizationManager, social);
			row.SetFriendRequest(request);
			row.OnAcceptClicked();
			Assert.True(social.HasFriendRequest());
			social.AcceptFriendRequest(request);
			scores.Add(("Bob", ScoresAPicture(boot, "Bob")));
			Assert.Equal(scores.OrderBy(s => s.Item1), FriendsLeaderboard(boot).Select(s => (s.user.displayName, s.stats["AlbumScore"])).OrderBy(s => s.Item1));
			boot.Game.SocialGiftManager.SendGift(request.fromPlayerId);
			bob = RPCService.GetUID();
		}
		using (GameBoot boot = Boot(start: false, uid: ada)) {
			System.IO.File.WriteAllText(boot.Server.SaveFile(ada), saved);
			Assert.True(boot.Start());
			SignIn(boot);
			Assert.True(boot.RunUntil(() => boot.Player.NumFriends == 1, 10));
			ISocialGiftManager gifts = boot.Game.SocialGiftManager;
			gifts.Init(); // as the World's drops manager does once the social user is loaded
			Assert.True(boot.RunUntil(() => gifts.HasNewGifts(), 10));
			Assert.Equal("Bob", gifts.Gifts.Single().FromName);
			Assert.Equal(scores.OrderBy(s => s.Item1), FriendsLeaderboard(boot).Select(s => (s.user.displayName, s.stats["AlbumScore"])).OrderBy(s => s.Item1));
			Assert.Equal(2, FriendsLeaderboard(boot, 1).Single().position); // a later page keeps its ranks
			SocialDebugFriendsPanelController panel = Scene<SocialDebugFriendsPanelController>(p => {
				At<Text>(p.friendCellPrefab.transform, "Name");
				At<Button>(p.friendCellPrefab.transform, "GiftButton");
			});
			Assert.True(boot.RunUntil(() => panel.scrollViewContent.transform.childCount == 1, 10));
			panel.scrollViewContent.GetComponentInChildren<Button>().onClick.Invoke();
		}
		using (GameBoot boot = Boot(uid: bob)) {
			SignIn(boot);
			ISocialGiftManager gifts = boot.Game.SocialGiftManager;
			gifts.Init();
			Assert.True(boot.RunUntil(() => gifts.HasNewGifts(), 10));
			Assert.Equal("Ada", gifts.Gifts.Single().FromName);
			// Bob's friends window lists Ada; his gift to her starts the cell's countdown to the next, all in shipped texts.
			List<string> missing = WorldScene.Log((text, stack, type) => WorldScene.MissingText(text, type) ? text : null);
			SocialFriendsController friends = Scene<SocialFriendsController>(w => w.cellPrefab = Prefab("FriendCell", typeof(FriendsListCellController)));
			friends.Show();
			FriendsListCellController cell = null;
			Assert.True(boot.RunUntil(() => (cell = friends.scrollContent.GetComponentInChildren<FriendsListCellController>()) != null, 10));
			cell.OnGiveSentClicked();
			Assert.Matches("^Next gift in .*[0-9]", cell.nextGiftText.text);
			Assert.Empty(missing);
		}
	}

	// Facebook requests: the mystery box's ask-friends window of a player not yet on Facebook signs in to
	// Facebook and sends the run's other Facebook users a friendship-box request, which reaches the game server with
	// their names; the player, linked, invites them too.
	[Fact]
	public void FacebookInviteAndFriendshipBoxRequestReachTheOtherPlayers()
	{
		string other;
		SignInAs("Ada Lovelace");
		using (GameBoot boot = Boot()) {
			LinkFacebook(boot);
			other = FB.UserId;
		}
		SignInAs("Bob");
		using (GameBoot boot = Boot()) {
			Scene<AskFriendsController>().OnFacebookButtonClicked();
			Assert.True(boot.RunUntil(() => boot.Server.FriendBoxRequests.ContainsKey(RPCService.GetUID()), 10));
			System.Text.Json.Nodes.JsonNode request = boot.Server.FriendBoxRequests[RPCService.GetUID()].Single()[other];
			Assert.Equal((other, "Ada Lovelace"), ((string)request["id"], (string)request["data"]["to_name"]));

			System.Collections.IList invited = null;
			LinkFacebook(boot).InviteFacebookFriends("Come and play", "Invite", (sent, to) => invited = to);
			Assert.True(boot.RunUntil(() => invited != null, 10));
			Assert.Contains(other, invited.Cast<string>());
		}
	}

	// The debug window's cheats act on the running game.
	[Fact]
	public void DebugCheatsChangeTheGame()
	{
		using (GameBoot boot = Boot()) {
			Scene<WorldmapControls>(depth: 1);
			DebugController debug = Scene<DebugController>();
			debug.Init(boot.Player, boot.Player.Museum, boot.Game.PlayerManager, boot.Game.LockManager, null);
			debug.Show();
			IWalletManager wallet = boot.Player.Wallet;
			long[] before = { wallet.GetAmount("regular"), wallet.GetAmount("premium"), wallet.GetAmount("tickets") };
			debug.AddRegular();
			debug.AddPremium();
			debug.AddTickets();
			Assert.Equal(new[] { before[0] + 10000, before[1] + 100, before[2] + 3 }, new[] { wallet.GetAmount("regular"), wallet.GetAmount("premium"), wallet.GetAmount("tickets") });

			long value = boot.Player.Museum.Value;
			debug.IncMuseumValue();
			Assert.Equal((value + 10).ToString(), debug.museumValueLabel.text);
			debug.DecMuseumValue();
			debug.DecMuseumValue();
			Assert.Equal(Math.Max(0, value - 10), boot.Player.Museum.Value);

			int level = boot.Player.CurrentLevel;
			debug.IncPlayerLevel();
			Assert.Equal(level + 1, boot.Player.CurrentLevel);
			Assert.Equal((level + 1).ToString(), debug.levelLabel.text);

			LockManager locks = boot.Game.LockManager;
			Func<PBConfig.LockItemConfig, bool> isLocked = l => locks.IsLocked(l.Target, (LockTargetType)l.TargetType, int.Parse(l.Level));
			PBConfig.LockItemConfig[] locked = ((IDictionary<string, PBConfig.LockItemConfig>)boot.Game.Config.Get<PBConfig.LockItemConfig>()).Values.Where(isLocked).ToArray();
			Assert.NotEmpty(locked);
			debug.UnlockEverything();
			Assert.False(locked.Any(isLocked));
			Assert.False(debug.gameObject.activeSelf);

			// The reset forgets the player here and on the server (the URL it opens), and the restart's login (the first
			// scene again) brings the starter save.
			string onServer = boot.Server.SaveFile(RPCService.GetUID());
			boot.Game.OnApplicationPause(true);
			Assert.True(boot.RunUntil(() => System.IO.File.Exists(onServer), 10));
			Assert.True(System.IO.File.Exists(LocalGameSave.GetFilename()));
			debug.ResetPlayer();
			Assert.False(System.IO.File.Exists(LocalGameSave.GetFilename()));
			Assert.True(boot.RunUntil(() => !System.IO.File.Exists(onServer), 10));
			debug.Restart();
			Assert.True(boot.RunUntil(() => Application.loadedLevelName == "Loading", 10));
			Assert.True(boot.Start());
			Assert.Equal((1, 0L), (boot.Player.CurrentLevel, boot.Player.Wallet.GetAmount("regular")));
		}
	}

	// The social debug panel shows the signed-in user; its logins end in its notification panel (no account
	// has this Google id); the user panel shows the local user and links Google.
	[Fact]
	public void SocialDebugPanelsSignInAndLink()
	{
		using (GameBoot boot = Boot()) {
			MinoVo.Social.User user = SignIn(boot);
			SocialDebugNotificationPanelController notice = Scene<SocialDebugNotificationPanelController>(panel => {
				foreach (string text in new[] { "Window/Title", "Window/Description", "Window/Button/Label" }) At<Text>(panel.transform, text);
				At<Button>(panel.transform, "Window/Button");
			});
			SocialDebugController debug = Scene<SocialDebugController>(panel => At<Text>(panel.bnUser.transform, "Label"));
			Assert.Equal("User: (" + user.playFabId + ")", debug.bnUser.GetComponentInChildren<Text>().text);
			Assert.True(debug.bnUser.interactable);
			debug.OnLoginWithGoogleClick();
			Text title = notice.transform.Find("Window/Title").GetComponent<Text>();
			Assert.True(boot.RunUntil(() => title.text == "Login Failed", 15));

			SocialDebugUserPanelController panel = Scene<SocialDebugUserPanelController>(p => {
				foreach (string text in new[] { "Name", "Email", "DisplayName", "PlayFabID", "CustomID" }) At<Text>(p.userData, text);
				foreach (string platform in new[] { "Facebook", "Google", "GameCenter" }) {
					At<Text>(p.userData, platform + "/" + platform + "ID");
					At<Button>(p.userData, platform + "/Button");
					At<Text>(p.userData, platform + "/Button/Label");
				}
			});
			Assert.Equal(user.playFabId, panel.userData.Find("PlayFabID").GetComponent<Text>().text);
			Assert.Equal(RPCService.GetUID(), panel.userData.Find("CustomID").GetComponent<Text>().text);
			panel.userData.Find("Google/Button").GetComponent<Button>().onClick.Invoke();
			Text google = panel.userData.Find("Google/GoogleID").GetComponent<Text>();
			Assert.True(boot.RunUntil(() => google.text == GooglePlayGames.PlayGamesPlatform.Instance.GetUserId(), 15));
			Assert.Equal("Unlink", panel.userData.Find("Google/Button").GetComponentInChildren<Text>().text);
			Assert.Equal(google.text, Reload(boot, user).googleId);
		}
	}

	// The visitor look tester picks the atlas tile and a valid accessory every frame.
	[Fact]
	public void VisitorVariantDebugShowsTheTileAndAccessory()
	{
		using (GameBoot boot = Boot()) {
			VisitorVariantDebug visitor = Scene<VisitorVariantDebug>(v => {
				VisitorVariant variant = v.gameObject.AddComponent<VisitorVariant>();
				variant.meshRenderer = v.gameObject.AddComponent<SkinnedMeshRenderer>();
				variant.meshRenderer.material = new Material((Shader)null);
				variant.accessories = new[] { "Hat", "Scarf" }.Select(name => At<MeshRenderer>(v.transform, name)).ToArray();
				foreach (MeshRenderer accessory in variant.accessories) accessory.material = new Material((Shader)null);
				v.textureIndex = 6;
				v.TextureSize = 1000f;
				v.validAccessories = new List<string> { "Hat" };
			});
			VisitorVariant look = visitor.GetComponent<VisitorVariant>();
			Assert.Equal(new Vector2(0.2f, 0.8f), look.meshRenderer.material.mainTextureOffset);
			Assert.True(look.accessories[0].gameObject.activeSelf);
			Assert.False(look.accessories[1].gameObject.activeSelf);
			Assert.Equal(new Vector2(0.2f, 0.8f), look.accessories[0].material.mainTextureOffset);
		}
	}
}
