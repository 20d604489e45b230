// Rows the social and platform tests need: the version check for Android, the social gift rules, the
// notification buckets, the sound bundle's index entry, the world's music, and the texts those tests show.
using System.Collections.Generic;
using PBConfig;

static partial class MakeData
{
	static void RowsSocial()
	{
		// The platform stand-in reports app version 1.0 unless told otherwise: below 0.9 an update is forced, below
		// 1.0 one is offered, at 1.0 login goes on.
		Table("GameUpdateConfig", new GameUpdateConfigDict {
			["Android"] = new GameUpdateConfig { Uid = "Android", MinRequiredVersion = "0.9", LastVersion = "1.0",
				ForceUpdateMessage = "GENERIC_UPDATE_FORCE_DESC", SimpleUpdateMessage = "GENERIC_UPDATE_SOFT_DESC",
				ReviewURL = "market://details", UpdateURL = "market://details" },
		});
		// One gift per friend a day; a day's social keys stop at 10, after which gifts fall back to the empty default.
		Table("SocialConfig", new SocialConfigDict {
			["Social"] = new SocialConfig { Uid = "Social", CooldownTimeGifts = 86400, LimitSocialKeysPerDay = 10,
				LimitCoinsPerDay = 1000, LimitPremiumPerDay = 5, LimitTicketsPerDay = 5, HUDPredicate = "" },
		});
		Table("SocialGiftRewardConfig", new SocialGiftRewardConfigDict {
			["default"] = new SocialGiftRewardConfig { Uid = "default", EmptyWeight = 1 },
			["keys"] = new SocialGiftRewardConfig { Uid = "keys", ExhibitLevel = 0, SocialKeysWeight = 1, SocialKeys = new() { 5, 6 } },
		});
		// In one notification bucket the retention reminder wins over the daily snap's, which wins over the rest.
		LocalNotificationConfigDict notifications = Table<LocalNotificationConfigDict>("LocalNotificationConfig");
		foreach (NotificationType type in System.Enum.GetValues(typeof(NotificationType))) {
			string uid = type.ToString();
			notifications[uid] = new LocalNotificationConfig { Uid = uid, Message = "NOTIFICATION_" + uid, Priority = uid.StartsWith("RETENTION") ? 3 : uid.StartsWith("DAILY_SNAP") ? 2 : 1 };
		}
		// The gift card's three lines: greeting (the player's name), message, cheers (the sender's name).
		Table<DialogConfigList>("DialogConfig")["dlg_social_gift"] = new DialogConfig { Uid = "dlg_social_gift", NPCId = "Social", Category = (int)DialogCategory.GENERAL,
			Text = new List<string> { "DLG_SOCIAL_GIFT_GREETING", "DLG_SOCIAL_GIFT_MESSAGE", "DLG_SOCIAL_GIFT_CHEERS" } };
		MuseumConfig museum = Table<MuseumConfigDict>("MuseumConfig")["Museum"];
		if (museum.NotificationsBucketInterval == 0) museum.NotificationsBucketInterval = 3600;
		// The sound bundle AudioManager asks the index for, downloaded from the bundle host.
		Table("BundleIndexConfig", new BundleIndex.BundleIndexMap { ["AudioBundle"] = new BundleIndex.BundleIndexConfig { bundlename = "AudioBundle.unity3d", version = 1 } });
		Table<MusicConfigDict>("MusicConfig")["World"] = new MusicConfig { Uid = "World", Filename = "World_Music", Volume = 0.5f };
		TextConfigDict texts = Table<TextConfigDict>("TextConfigEN");
		foreach (string[] text in new[] {
			new[] { "GENERIC_UPDATE_TITLE", "Update" }, new[] { "GENERIC_UPDATE_FORCE_DESC", "Please update to go on playing." },
			new[] { "GENERIC_UPDATE_SOFT_TITLE", "Update" }, new[] { "GENERIC_UPDATE_SOFT_DESC", "A new version is available." },
			new[] { "GENERIC_UPDATE_BUTTON", "Update" }, new[] { "GENERIC_UPDATE_BUTTON_LATER", "Later" },
			new[] { "NOTIFICATION_RETENTION_D1", "Your museum misses you." }, new[] { "NOTIFICATION_STACK_RETENTION_D3", "Museum" },
		}) texts[text[0]] = new TextConfig { Uid = text[0], Text = text[1] };
	}
}
