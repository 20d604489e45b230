// Writes the data the start reads from StreamingAssets: the starter save Game.bin (a PBPlayer, protobuf) and
// Configs/ (each table as base64 protobuf in <Name>-<hash>.bin, hash = SHA-1 of the file's text, listed in
// ConfigMeta.bin). Rows here are those the start needs; each tested area adds its own in Rows.<Area>.cs (a static
// method named Rows<Area> in this partial class, run in name order before the tables are written) and reruns.
// Run: dotnet run --project 001_EvnoMex/StreamingAssets/MakeData
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using PBConfig;
using PBGame;

static partial class MakeData
{
	static readonly string Root = Path.GetFullPath(Path.Combine(Here(), ".."));
	static readonly string ConfigDir = Path.Combine(Root, "Configs");
	static readonly PBConfigMetadataDict Meta = new PBConfigMetadataDict();
	// Every table by name, written after the area files' Rows* methods (Rows.<Area>.cs) have added their rows.
	static readonly SortedDictionary<string, object> Tables = new SortedDictionary<string, object>(StringComparer.Ordinal);
	// A new player: level 1 with an empty museum; Player and Museum fill in every other collection.
	static readonly PBPlayer Player = new PBPlayer { Museum = new PBMuseum(), Level = 1 };

	static string Here([CallerFilePath] string file = "") => Path.GetDirectoryName(file);

	static void Main()
	{
		if (Directory.Exists(ConfigDir)) Directory.Delete(ConfigDir, true);
		Directory.CreateDirectory(ConfigDir);

		Table("MuseumConfig", new MuseumConfigDict {
			["Museum"] = new MuseumConfig { Uid = "Museum" },
		});
		// GeneralManager.EvaluateLocks never yields while LockManager has no lock item: one Camera-target lock
		// (a Camera target has no unlock side effects) that player level 1 passes.
		Table("LockItemConfig", new LockItemConfigList {
			["start"] = new LockItemConfig { Uid = "start", Target = "start", TargetType = (int)LockTargetType.Camera, Type = (int)LockItemType.Player, Level = "0", Value_1 = "1" },
		});
		Table("MusicConfig", new MusicConfigDict());
		Table("PlayerLevelConfig", new PlayerLevelConfigList {
			["1"] = new PlayerLevelConfig { Uid = "1", Level = 1, RequiredXP = 0 },
		});
		// The text table is named by LocalizationManager.GetSystemLanguageTextConfigName (English here).
		Table("TextConfigEN", new TextConfigDict {
			["LOADING_STEP_6"] = new TextConfig { Uid = "LOADING_STEP_6", Text = "Loading" },
		});
		// Config.EnquequeRequiredFiles reads this table's metadata entry unconditionally; no file is required yet.
		Table("RequiredFilesConfig", new RequiredFilesConfig());

		foreach (MethodInfo rows in typeof(MakeData).GetMethods(BindingFlags.Static | BindingFlags.NonPublic).OrderBy(m => m.Name, StringComparer.Ordinal))
			if (rows.Name.StartsWith("Rows")) rows.Invoke(null, null);
		Texts();
		foreach (KeyValuePair<string, object> table in Tables) Write(table.Key, table.Value);

		using (FileStream file = File.Create(Path.Combine(ConfigDir, "ConfigMeta.bin"))) {
			new PBConfigSerializer().Serialize(file, Meta);
		}

		using (FileStream file = File.Create(Path.Combine(Root, "Game.bin"))) {
			new PBGameSerializer.PBGameSerializer().Serialize(file, Player);
		}
	}

	// The text ids that the game's code names as string literals.
	const string CodeTextIds = @"
		ACCOUNT_LOGIN_DESC ACCOUNT_LOGIN_TITLE ACHIEVEMENTS_COMPLETED
		ACHIEVEMENTS_LOCKED ALBUM_ANIMAL_LOCKED_DESC ALBUM_GETPERFECTSHOTS
		ALBUM_YOUGOT BARRENMODAL_DINO_P1_TEXT1 BARRENMODAL_DINO_P1_TEXT2
		BARRENMODAL_DINO_P1_TEXT3 BARRENMODAL_DINO_P2_TEXT1 BARRENMODAL_DINO_P2_TEXT2 BARRENMODAL_DINO_P2_TEXT3
		BARRENMODAL_DINO_P3_TEXT1 BARRENMODAL_DINO_P3_TEXT2 BARRENMODAL_DINO_P3_TEXT3 BARRENMODAL_FROST_P1_TEXT1
		BARRENMODAL_FROST_P1_TEXT2 BARRENMODAL_FROST_P1_TEXT3 BARRENMODAL_FROST_P2_TEXT1 BARRENMODAL_FROST_P2_TEXT2
		BARRENMODAL_FROST_P2_TEXT3 BARRENMODAL_FROST_P3_TEXT1 BARRENMODAL_FROST_P3_TEXT2 BARRENMODAL_FROST_P3_TEXT3
		BARRENMODAL_MAIN_P1_TEXT1 BARRENMODAL_MAIN_P1_TEXT2 BARRENMODAL_MAIN_P1_TEXT3 BARRENMODAL_MAIN_P2_TEXT1
		BARRENMODAL_MAIN_P2_TEXT2 BARRENMODAL_MAIN_P2_TEXT3 BARRENMODAL_MAIN_P3_TEXT1 BARRENMODAL_MAIN_P3_TEXT2
		BARRENMODAL_MAIN_P3_TEXT3 CURRENCY_PREMIUM_NAME CURRENCY_PREMIUM_SINGULAR_NAME
		CURRENCY_REGULAR_NAME CURRENCY_REGULAR_SINGULAR_NAME CURRENCY_TICKETS_NAME CURRENCY_TICKETS_SINGULAR_NAME
		DIALOG_TAKEMETHERE ERROR_LOADING_LEVEL_MSG ERROR_LOADING_LEVEL_TITLE
		FB_INVITE_DESCRIPTION FB_INVITE_TITLE FEEDBACK_CONFUSED_DESC FEEDBACK_HAPPY_DESC
		FEEDBACK_NOTHAPPY_DESC FERRISWHEEL_EXTRA_DESC FERRISWHEEL_GOLDEN_REWARD
		FERRISWHEEL_GOLDEN_TICKET FERRISWHEEL_REWARD FLEETING_ALBUM_BRONZE_MASTERY
		FLEETING_ALBUM_GOLD_MASTERY FLEETING_ALBUM_HIGHER_SCORE FLEETING_ALBUM_NEW_FRAME FLEETING_ALBUM_NEW_PIC
		FLEETING_ALBUM_SILVER_MASTERY FLEETING_BANK_MAX_CAPACITY FLEETING_CAMERA_LOCKED FLEETING_CAMERA_UPGRADE FLEETING_MAX_LEVEL
		FRIENDS_CELL_GIVE FRIENDS_CELL_NEXT_GIFT FRIENDS_CELL_SENT GENERIC_LAB_BUSY_DESC
		GENERIC_LAB_BUSY_TITLE GENERIC_OK GENERIC_UPDATE_BUTTON GENERIC_UPDATE_BUTTON_LATER GENERIC_UPDATE_SOFT_TITLE
		GENERIC_UPDATE_TITLE INVITE_MESSAGE KEYSLOCK_MODAL_DESC LAB_MAXEDOUT
		LAB_ZOOM LAB_ZOOM_LENS LEADERBOARD_ME_NAME LOADING_LEVEL_ASSETS
		LOADING_LEVEL_FILE LOADING_STEP_1 LOADING_STEP_2 LOADING_STEP_3 LOADING_STEP_4 LOADING_STEP_5 LOADING_STEP_6
		LOCKMODAL_NEEDS NOMOREROLLS_BUY3PACKBUTTON NOMOREROLLS_BUYAROLL
		OK PICSCORE_ANGLE PICSCORE_BETTERSCORE PICSCORE_CAPTAINSPIC PICSCORE_FRAMED
		PICSCORE_FRAMED_BETTER PICSCORE_KEYS_LOCKED PICSCORE_LOCKED PICSCORE_LOWERESCORE PICSCORE_MASTERED PICSCORE_NEWANIMAL
		PICSCORE_NEWSHOT PICSCORE_POSTCARDPIC PICSCORE_SHOT_EXPERT PICSCORE_SHOT_PERFECT PICSCORE_SHOT_PRO PICSCORE_SHOT_REGULAR
		PICSCORE_SHOT_SPECIAL PICSCORE_SIZE PICSCORE_SOLD PICSCORE_SPOT
		PICSELECT_NOANIMAL PLAYERLEVELUP_NOWPLAYERLEVEL QUEST_COLLECTBUTTON
		QUEST_OKBUTTON QUEST_TAKEMETHEREBUTTON QUIT_APP_DESC QUIT_APP_TIT
		RELOGINMODAL_BUTTON RELOGINMODAL_DESC RELOGINMODAL_TITLE REPLAYKIT_RECORDED
		REPLAYKIT_RECORDING SETTINGS_ACCOUNT_GOOGLE_LOGOUT SETTINGS_ACCOUNT_LINK_FAILED
		SETTINGS_ACCOUNT_LINK_FAILED_DESC SETTINGS_ACCOUNT_LOGOUT SETTINGS_ACCOUNT_LOGOUT_CANCEL SETTINGS_ACCOUNT_LOGOUT_OK
		SETTINGS_ACCOUNT_UNLINK_FAILED SETTINGS_ACCOUNT_UNLINK_FAILED_DESC SETTINGS_ALREADYLINKED_CANCEL SETTINGS_ALREADYLINKED_OK
		SETTINGS_FACEBOOK_ALREADYLINKED SETTINGS_GOOGLE_ALREADYLINKED SETTINGS_LOGIN_FAILED SETTINGS_LOGIN_FAILED_DESC
		SETTINGS_LOGIN_NOT_SAME_ACCOUNT SETTINGS_NOTIFICATIONS_ROLLS SETTINGS_RECOVER_NOTLINKED SETTINGS_RECOVER_NOTLINKED_DESC
		SETTINGS_RECOVER_SAME SETTINGS_RECOVER_SAME_DESC SETTINGS_RECOVER_WARNING SETTINGS_RECOVER_WARNING_DESC
		SHARE_MESSAGE SMS_APP_DESCRIPTION SMS_APP_TITLE SMS_INVITE_BODY
		SOCIAL_LOGIN_FACEBOOK SOCIAL_LOGIN_FACEBOOK_LINKED SOCIAL_LOGIN_GAMECENTER SOCIAL_LOGIN_GAMECENTER_LINKED SOCIAL_LOGIN_GOOGLE
		SOCIAL_LOGOUT_GOOGLE SOCIAL_RECOVER_DESC SOCIAL_RECOVER_FACEBOOK SOCIAL_RECOVER_GAMECENTER SOCIAL_RECOVER_GOOGLE
		SOCIAL_RECOVER_TITLE SPENDGEMS_NOBUTTON SPENDGEMS_YESBUTTON TOURMINIROLLS_MESSAGE
		TOURSUMMARY_ANIMALSFOUND TOURSUMMARY_CAPTAINSPIC TOURSUMMARY_NEWANIMAL TOURSUMMARY_NOCAPTAINSPIC TOURSUMMARY_NOPOSTCARDSOLD
		TOURSUMMARY_POSTCARDSOLD TUT_FIRSTEXP_1 TUT_FIRSTEXP_2 TUT_FIRSTEXP_3
		TUT_FIRSTEXP_4 TUT_GOOFBALL_1 TUT_GOOFBALL_2 TUT_GOOFBALL_3 TUT_GOOFBALL_4 TUT_HARMONICA_1 TUT_HARMONICA_2 TUT_INTRO_1
		TUT_INTRO_2 TUT_INTRO_3 TUT_IRIS_1 TUT_IRIS_2 TUT_IRIS_3 TUT_JNG_AimCamera TUT_JNG_OutOfPictures1 TUT_JNG_OutOfPictures2
		TUT_JNG_TakePic TUT_MAININTRO_1 TUT_MAININTRO_2 TUT_MAININTRO_3 TUT_PICSEL_Done TUT_PICSEL_Intro TUT_PICSEL_SelectFirstPic
		UPGRADE_BUILDBUTTON UPGRADE_CAPACITY UPGRADE_CAPTAINSPICS UPGRADE_FREE UPGRADE_FULLIN UPGRADE_MAN_HOURS UPGRADE_MAXINCOME
		UPGRADE_MODAL_DISCOVER_AT UPGRADE_UPGRADEBUTTON UPGRADE_VISITORS
		WORLDHUD_CAMERAROLLS WORLDHUD_CAPTAIN_PICS WORLDHUD_EXHIBIT_INFO_DESC WORLDHUD_EXHIBIT_LEVEL WORLDHUD_GALLERYPICS
		WORLDHUD_KEYSDESC_AMOUNT WORLDHUD_MASTERY_PICS WORLDHUD_PERFECT_PICS";

	// Texts written out: those whose code fills in values (lock reasons included), the session end and the reminders.
	static readonly Dictionary<string, string> FormattedTexts = new Dictionary<string, string> {
		["RELOGINMODAL_TITLE"] = "Session ended", ["RELOGINMODAL_DESC"] = "Your game was opened on another device. Log in again to go on.",
		["RELOGINMODAL_BUTTON"] = "Log in", ["NOTIFICATION_RETENTION_D3"] = "Your animals are waiting for new pictures.",
		["NOTIFICATION_RETENTION_D7"] = "Your museum has not seen you for a week.",
		["FERRISWHEEL_GOLDEN_REWARD"] = "You won a tour of {0}!", ["FERRISWHEEL_REWARD"] = "You won {0} {1}!",
		["FLEETING_CAMERA_UPGRADE"] = "{0} upgraded", ["FLEETING_MAX_LEVEL"] = "{0} is at its top level", ["KEYSLOCK_MODAL_DESC"] = "{0} needs keys",
		["LEADERBOARD_ME_NAME"] = "{0} (you)", ["LOCKMODAL_NEEDS"] = "Needs {0}", ["UPGRADE_MODAL_DISCOVER_AT"] = "Discover at level {0}",
		["NOTIFICATION_CONSTRUCTION"] = "<BUILDING_NAME> is built.", ["NOTIFICATION_UPGRADE"] = "<BUILDING_NAME> is upgraded.",
		["NOTIFICATION_COLLECT"] = "<BUILDING_NAME> has coins for you.", ["NOTIFICATION_CAMERA_READY"] = "<CAMERA_NAME> is ready.",
		["FRIENDS_CELL_NEXT_GIFT"] = "Next gift in {0}", ["DLG_SOCIAL_GIFT_GREETING"] = "Hello {0}!", ["DLG_SOCIAL_GIFT_CHEERS"] = "Cheers, {0}",
		["WORLDHUD_CAPTAIN_PICS"] = "{0} of {1} Captain's pictures", ["WORLDHUD_PERFECT_PICS"] = "{0} of {1} perfect pictures",
		["WORLDHUD_MASTERY_PICS"] = "{0} of {1} mastered pictures", ["WORLDHUD_EXHIBIT_INFO_DESC"] = "{0} of {1} pictures",
		["LOCKREASON_PLAYER_DESC"] = "Reach level {0}", ["LOCKREASON_MUSEUM_DESC"] = "Reach a museum value of {0}",
		["LOCKREASON_PICSPERREGION_DESC"] = "Take {1} pictures in {0}", ["LOCKREASON_TOTALPICS_DESC"] = "Take {0} pictures {1}",
		["LOCKREASON_BUILDING_DESC"] = "Build {0} first", ["LOCKREASON_BUILDINGLEVEL_DESC"] = "Upgrade {0} to level {1}",
		["LOCKREASON_BUILDINGSTYPE_DESC"] = "Build {1} buildings of type {0}", ["LOCKREASON_TOTALSCORE_DESC"] = "Score {1} in {0}",
		["LOCKREASON_TOTALMASTERYSLOTS_DESC"] = "Master {0} album slots", ["LOCKREASON_MASTERYSLOTSEXHIBIT_DESC"] = "Master {0} album slots in {1}",
		["LOCKREASON_TOTALMASTERYLEVEL_DESC"] = "Reach mastery level {0}", ["LOCKREASON_KEYSREQUIRED_DESC"] = "Needs {0} keys",
	};

	/// <summary>
	/// A TextConfigEN row, made from the id's words unless given, for every text id that the code names and every one
	/// that a row names (its names, titles, descriptions, texts and messages) or the code builds from a row's uid;
	/// rows written by hand are kept.
	/// </summary>
	static void Texts()
	{
		TextConfigDict texts = Table<TextConfigDict>("TextConfigEN");
		void Text(string id, string given = null)
		{
			if (string.IsNullOrEmpty(id) || id.IndexOfAny(new[] { ' ', '.', '/', '(', '\'', ':' }) >= 0 || texts.ContainsKey(id)) return;
			string words = System.Text.RegularExpressions.Regex.Replace(id, "([a-z])([A-Z])", "$1 $2").Replace('_', ' ').ToLowerInvariant();
			texts[id] = new TextConfig { Uid = id, Text = given ?? (FormattedTexts.TryGetValue(id, out string text) ? text : char.ToUpperInvariant(words[0]) + words.Substring(1)) };
		}
		foreach (string id in CodeTextIds.Split((char[])null, StringSplitOptions.RemoveEmptyEntries)) Text(id);
		foreach (LockReasonConfig reason in Table<LockReasonConfigList>("LockReasonConfig").Values) Text("LOCKREASON_" + reason.Uid + "_DESC");
		foreach (LockItemConfig lockItem in Table<LockItemConfigList>("LockItemConfig").Values)
			if (lockItem.Type == (int)LockItemType.Predicate) Text(lockItem.Value_2);
			else if (lockItem.Type == (int)LockItemType.BuildingsType) Text("BUILDINGTYPE_" + lockItem.Value_1, ((BuildingType)int.Parse(lockItem.Value_1)).ToString().ToLowerInvariant());
		// Ids the code builds from uids: the tour HUD's animal, lens and lens level ({0}: the lens), islands' and
		// notification stacks' names.
		foreach (string animal in Table<AnimalConfigList>("AnimalConfig").Keys) Text("ANIMAL_" + animal + "_NAME", animal);
		foreach (CameraConfig camera in Table<CameraConfigList>("CameraConfig").Values) {
			Text("CAMERA_" + camera.Uid + "_NAME");
			for (int level = 0; level < camera.ZoomUpgrades.Count; level++) Text("LEVELHUD_LENS_" + level, "{0} level " + (level + 1));
		}
		foreach (string island in Table<IslandConfigDict>("IslandConfig").Keys) Text("ISLAND_" + island + "_NOTIFICATIONNAME", island);
		foreach (NotificationType type in Enum.GetValues(typeof(NotificationType))) Text("NOTIFICATION_STACK_" + type);
		System.Text.RegularExpressions.Regex named = new System.Text.RegularExpressions.Regex("^(Name|LevelName|Title|Desc|CompleteDesc|Description|Text|Message)s?\\d*$|Text\\d*$|Message$|Titles$|Descriptions$");
		foreach (object table in Tables.Values.ToList())
			if (table is System.Collections.IDictionary rows && !(table is TextConfigDict))
				foreach (object row in rows.Values)
					foreach (PropertyInfo field in row.GetType().GetProperties())
						if (named.IsMatch(field.Name) && field.Name != "SceneName") {
							object value = field.GetValue(row);
							if (value is string id) Text(id);
							else if (value is IEnumerable<string> ids) foreach (string each in ids) Text(each);
						}
	}

	static void Table(string name, object rows)
	{
		Tables[name] = rows;
	}

	/// <summary>The table's rows as declared, for an area file to add rows to or change.</summary>
	static T Table<T>(string name) where T : new()
	{
		if (!Tables.ContainsKey(name)) Tables[name] = new T();
		return (T)Tables[name];
	}

	static void Write(string name, object rows)
	{
		MemoryStream stream = new MemoryStream();
		new PBConfigSerializer().Serialize(stream, rows);
		string text = Convert.ToBase64String(stream.ToArray());
		string hash = Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(text))).ToLowerInvariant();
		File.WriteAllText(Path.Combine(ConfigDir, name + "-" + hash + ".bin"), text);
		Meta[name] = new PBConfigMetadata { Hash = hash };
	}
}
