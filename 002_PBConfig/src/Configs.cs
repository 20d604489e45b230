using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using PBConfig;

namespace PBConfig
{
	/// <summary>
	/// Every ProtoMember number below is the field's identity in the binary settings data. A
	/// property can be renamed freely, but changing or reusing a number makes data already written
	/// read into the wrong field or be skipped.
	/// </summary>
	[ProtoContract]
	public class ShopConfig: PBConfig, IBuildingConfig, ICollectConfig, IShopItem, IItem
	{
		
		#region implicit proto members
		/// <summary>
		/// Uid overrides the base member so it can carry its own tag here. It is expected to match
		/// the dictionary key this entry is stored under.
		/// </summary>
		[ProtoMember(1)]
		public override string Uid { get; set; }

		/// <summary>
		/// The per-level lists (ConstructionTimes, FinishedPrefabs, CollectTimes, CollectAmounts,
		/// FastFinishPrices, MuseumValues, UpgradeThumbnails, CompleteFlavorText) are indexed by
		/// building level. Keep them the same length so any level looked up in one exists in the
		/// others.
		/// </summary>
		[ProtoMember(2)]
		public List<float> ConstructionTimes { get; set; }

		[ProtoMember(3)]
		public string EmptyPlotPrefab { get; set; }

		[ProtoMember(4)]
		public string ConstructionPrefab { get; set; }

		[ProtoMember(5)]
		public List<string> FinishedPrefabs { get; set; }

		[ProtoMember(6)]
		public string CollectCurrencyType { get; set; }

		[ProtoMember(7)]
		public List<float> CollectTimes { get; set; }

		[ProtoMember(8)]
		public List<long> CollectAmounts { get; set; }

		[ProtoMember(9)]
		public string ExhibitUid { get; set; }

		[ProtoMember(10)]
		public string Name { get; set; }

		[ProtoMember(11)]
		public string CurrencyType { get; set; }

		/// <summary>
		/// Each Price maps currency names to amounts, so one level can cost more than one currency
		/// at once.
		/// </summary>
		[ProtoMember(12)]
		public List<Price> Prices { get; set; }

		[ProtoMember(13)]
		public List<long> FastFinishPrices { get; set; }

		/// <summary>
		/// A false value is the protobuf default and is not written. Data with this field absent
		/// therefore loads as false, so the item is shown.
		/// </summary>
		[ProtoMember(14)]
		public bool HideFromShop { get; set; }

		[ProtoMember(15)]
		public List<long> MuseumValues { get; set; }

		[ProtoMember(16)]
		public string FlavorText { get; set; }

		[ProtoMember(17)]
		public List<string> Stats { get; set; }

		[ProtoMember(18)]
		public string Prefab { get; set; }

		[ProtoMember(19)]
		public bool IsPlaceable { get; set; }

		[ProtoMember(20)]
		public int Type { get; set; }

		[ProtoMember(21)]
		public List<string> Tags { get; set; }

		[ProtoMember(22)]
		public int ShopOrder { get; set; }

		[ProtoMember(23)]
		public string Thumbnail { get; set; }

		/// <summary>
		/// One entry per level. Each entry holds that level's own list of icons.
		/// </summary>
		[ProtoMember(24)]
		public List<BuildingUnlockIconsConfig> UnlockIcons { get; set; }

		[ProtoMember(25)]
		public List<string> UpgradeThumbnails { get; set; }

		[ProtoMember(26)]
		public List<string> CompleteFlavorText { get; set; }

		/// <summary>
		/// Zero is the default, so entries that leave this out all share priority 0 when their
		/// files are gathered.
		/// </summary>
		[ProtoMember(27)]
		public int DownloadPriority { get; set; }
		#endregion

		/// <summary>
		/// The file list is built by the shared building helper. This entry's DownloadPriority goes
		/// with it, so its files can be ordered against other downloads.
		/// </summary>
		public override IList<IList<string>> GetRequiredFiles()
		{
			return RequiredFilesUtil.GetBuildingRequiredFiles(this, DownloadPriority);
		}
		
	}

	
	/// <summary>
	/// Dictionary tables are keyed by Uid, so a duplicate Uid leaves only one entry. Lists absent
	/// from the data load as null rather than empty, so readers must handle null.
	/// </summary>
	[ProtoContract]
	public class VehicleConfigList: Dictionary<string, VehicleConfig>
	{	
	}
}

namespace PBConfig
{
	[ProtoContract]
	public class VehicleConfig: PBConfig
	{
		#region implicit proto members
		[ProtoMember(1)]
		public override string Uid { get; set; }

		[ProtoMember(2)]
		public string Name { get; set; }

		[ProtoMember(3)]
		public string Prefab { get; set; }

		/// <summary>
		/// Prices, UpgradeTimes and InstantFinishPrices are indexed by upgrade step and should have
		/// the same length.
		/// </summary>
		[ProtoMember(4)]
		public List<long> Prices { get; set; }

		[ProtoMember(5)]
		public List<float> UpgradeTimes { get; set; }

		[ProtoMember(6)]
		public List<int> InstantFinishPrices { get; set; }
		#endregion
	}
}


namespace BundleIndex
{
	/// <summary>
	/// This maps a key to the bundle to load for it. The key format is defined by the code that
	/// builds the map.
	/// </summary>
	[ProtoContract]
	public class BundleIndexMap: Dictionary<string, BundleIndexConfig>
	{	
	}

	[ProtoContract]
	public class BundleIndexConfig
	{
		[ProtoMember(1)]
		public string bundlename { get; set; }

		/// <summary>
		/// Lower-case names are kept as they are. Only the tag numbers bind the wire format, so
		/// renaming these would not change stored data.
		/// </summary>
		[ProtoMember (2)]
		public int version { get; set; }

		/// <summary>
		/// These are names of other bundles that must be loaded first. A null or absent list means
		/// there are none.
		/// </summary>
		[ProtoMember (3)]
		public List<string> dependencies { get; set; }
	}
}

namespace PBConfig
{
	public class RequiredFilesConfig: List<string> {}
	
	
	[ProtoContract]
	public class ZoneConfigList: Dictionary<string, ZoneConfig>
	{	
	}
}

namespace PBConfig
{
	/// <summary>
	/// Weight is relative. With weights 3 and 1, the first animal is picked three times in four. If
	/// every weight is 0, no relative choice can be made.
	/// </summary>
	[ProtoContract]
	public class ZoneAnimalProb
	{
		#region implicit proto members
		[ProtoMember(1)]
		public int Weight { get; set; }

		[ProtoMember(2)]
		public int Max { get; set; }

		[ProtoMember( 3 )]
		public bool UseBothSides { get; set; }
		#endregion
	}

	
	
	[ProtoContract]
	public class ZoneConfig: PBConfig
	{
		#region implicit proto members
		[ProtoMember(1)]
		public override string Uid { get; set; }

		[ProtoMember(2)]
		public string Name { get; set; }

		[ProtoMember(3)]
		public string LevelId { get; set; }

		[ProtoMember(4)]
		public int Priority { get; set; }

		[ProtoMember(5)]
		public int PlayerLevel { get; set; }

		[ProtoMember(6)]
		public long MuseumValue { get; set; }

		[ProtoMember(7)]
		public int NumberPlays { get; set; }

		/// <summary>
		/// MinAnimals should not exceed MaxAnimals. The spawn limits cap placement per zone,
		/// separate from each animal's own Max.
		/// </summary>
		[ProtoMember(8)]
		public int MinAnimals { get; set; }

		[ProtoMember(9)]
		public int MaxAnimals { get; set; }

		[ProtoMember(10)]
		public int SpawnPointMax { get; set; }

		[ProtoMember(11)]
		public int WaypointsMax { get; set; }

		/// <summary>
		/// The key is the animal identifier and the value is its spawn chance and cap. An empty or
		/// null map gives the zone no animals to choose from.
		/// </summary>
		[ProtoMember(12)]
		public Dictionary<string, ZoneAnimalProb> Animals { get; set; }
		#endregion
	}
}
namespace PBConfig
{
	/// <summary>
	/// A tour holds groups, and each group holds encounters. An encounter's Weight is relative to
	/// the other encounters in the same group only.
	/// </summary>
	[ProtoContract]
	public class EncountersGroupConfig
	{
		#region implicit proto members
		[ProtoMember(1)]
		public List<EncounterConfig> Encounters { get; set; }
		#endregion
	}

	[ProtoContract]
	public class EncounterConfig
	{
		#region implicit proto members
		[ProtoMember(1)]
		public string Prefab { get; set; }

		/// <summary>
		/// Condition is a text expression read by the game at runtime. Entries with no condition
		/// are stored as null, not as an empty string.
		/// </summary>
		[ProtoMember(2)]
		public string Condition { get; set; }

		[ProtoMember(3)]
		public int Weight { get; set; }
		#endregion
	}

	[ProtoContract]
	public class TourEncountersConfig
	{
		#region implicit proto members
		[ProtoMember(1)]
		public List<EncountersGroupConfig> Groups { get; set; }

		[ProtoMember(2)]
		public string Condition { get; set; }
		#endregion
	}
}
namespace PBConfig
{
	[ProtoContract]
	public class ItemRewardCategoryConfigList: Dictionary<string, ItemRewardCategoryConfig>
	{	
	}
}

namespace PBConfig
{
	
	
	[ProtoContract]
	public class ItemRewardCategoryConfig: PBConfig
	{
		#region implicit proto members
		[ProtoMember(1)]
		public override string Uid { get; set; }

		[ProtoMember(2)]
		public string Name { get; set; }

		/// <summary>
		/// Probability is a relative weight among categories, not a percentage. With values 10 and
		/// 30, the second is picked in 75% of draws.
		/// </summary>
		[ProtoMember(3)]
		public int Probability { get; set; }
		#endregion
	}
}


namespace PBConfig
{
	[ProtoContract]
	public class ItemRewardConfigList: Dictionary<string, ItemRewardConfig>
	{	
	}
}

namespace PBConfig
{
	
	
	[ProtoContract]
	public class ItemRewardConfig: PBConfig
	{
		#region implicit proto members
		[ProtoMember(1)]
		public override string Uid { get; set; }

		[ProtoMember(2)]
		public string Name { get; set; }

		[ProtoMember(3)]
		public string CategoryUid { get; set; }

		[ProtoMember(4)]
		public string CurrencyType { get; set; }

		/// <summary>
		/// CurrencyAmount, MuseumValue and PlayerXP are parallel lists and should be indexed the
		/// same way.
		/// </summary>
		[ProtoMember(5)]
		public List<int> CurrencyAmount { get; set; }

		[ProtoMember(6)]
		public string Image { get; set; }

		[ProtoMember(7)]
		public string LevelUid { get; set; }

		[ProtoMember(8)]
		public List<int> MuseumValue { get; set; }

		[ProtoMember(9)]
		public List<int> PlayerXP { get; set; }

		/// <summary>
		/// Weight is relative to the other rewards that share the same CategoryUid.
		/// </summary>
		[ProtoMember(10)]
		public int Weight { get; set; }
		#endregion
	}
}
namespace PBConfig
{
	[ProtoContract]
	public class MuseumConfigDict: Dictionary<string, MuseumConfig>
	{	
	}
}
namespace PBConfig
{
	
	
	[ProtoContract]
	public class MuseumConfig: PBConfig
	{
		#region implicit proto members
		[ProtoMember(1)]
		public override string Uid { get; set; }

		[ProtoMember(2)]
		public int MaxTickets { get; set; }

		/// <summary>
		/// TicketRefillTime is a single value, while TicketRefillTimes holds one entry per step.
		/// Both are stored, so a reader must choose which one applies.
		/// </summary>
		[ProtoMember(3)]
		public int TicketRefillTime { get; set; }

		[ProtoMember(4)]
		public int MaxSocialTickets { get; set; }

		[ProtoMember(5)]
		public int Workers { get; set; }

		/// <summary>
		/// Each element pairs a time with a price. They are expected in ascending Time order so
		/// that a remaining duration maps to the first element that covers it.
		/// </summary>
		[ProtoMember(6)]
		public List<InstantFinishPriceElem> InstantFinishPrices { get; set; }

		[ProtoMember(7)]
		public List<int> TicketRefillTimes { get; set; }

		[ProtoMember(8)]
		public int TourBucketSize { get; set; }

		/// <summary>
		/// Compare this value against TourBucketSize when changing either one; it is an int and its
		/// scale is set by the code that reads it.
		/// </summary>
		[ProtoMember(9)]
		public int CurrentTourBucketProb { get; set; }

		[ProtoMember(10)]
		public int MaxQuestsActive { get; set; }

		[ProtoMember(11)]
		public int MaxQuestsActiveByCategory { get; set; }

		[ProtoMember(12)]
		public int MaxRollsToBuy { get; set; }

		[ProtoMember(13)]
		public AdRewardConfig AdReward { get; set; }

		[ProtoMember(14)]
		public string AdPredicate { get; set; }

		[ProtoMember(15)]
		public int QuestTimerVisibleAt { get; set; }

		[ProtoMember(16)]
		public bool EnableReplayKit { get; set; }

		[ProtoMember(17)]
		public string PromoModalPredicate { get; set; }

		[ProtoMember(18)]
		public string PromoButtonPredicate { get; set; }

		[ProtoMember(19)]
		public bool EnableMiniRollsSell { get; set; }

		[ProtoMember(20)]
		public string MiniRollsEnablePredicate { get; set; }

		[ProtoMember(21)]
		public long MiniRollsPrice { get; set; }

		[ProtoMember(22)]
		public int MiniRollsAmount { get; set; }

		[ProtoMember(23)]
		public int NotificationsBucketInterval { get; set; }

		[ProtoMember(24)]
		public string PushServerURL { get; set; }
		#endregion
	}

	[ProtoContract]
	public class InstantFinishPriceElem
	{
		#region implicit proto members
		[ProtoMember(1)]
		public float Time { get; set; }

		[ProtoMember(2)]
		public long Price { get; set; }
		#endregion
	}

	[ProtoContract]
	public class AdRewardConfig
	{
		#region implicit proto members
		[ProtoMember(1)]
		public float Time { get; set; }

		[ProtoMember(2)]
		public int Premium { get; set; }

		[ProtoMember(3)]
		public long Regular { get; set; }

		[ProtoMember(4)]
		public int Rolls { get; set; }
		#endregion
	}
}
namespace PBConfig
{
	[ProtoContract]
	public class IslandConfigDict: Dictionary<string, IslandConfig>
	{	
	}
}

namespace PBConfig
{
	
	
	[ProtoContract]
	public class IslandConfig: PBConfig
	{
		#region implicit proto members
		[ProtoMember(1)]
		public override string Uid { get; set; }

		[ProtoMember(2)]
		public string Name { get; set; }

		[ProtoMember(3)]
		public long Price { get; set; }

		[ProtoMember(4)]
		public int Order { get; set; }

		[ProtoMember(5)]
		public int PlayerXP { get; set; }

		[ProtoMember(6)]
		public string ExhibitId { get; set; }

		/// <summary>
		/// UnlockPrice can charge several currencies at once, next to the single-currency Price
		/// above.
		/// </summary>
		[ProtoMember(7)]
		public Price UnlockPrice { get; set; }

		[ProtoMember(8)]
		public float UnlockDuration { get; set; }
		#endregion
	}
}
namespace PBConfig
{
	[ProtoContract]
	public class MarketConfigDict: Dictionary<string, MarketConfig>
	{	
	}

	[ProtoContract]
	public class MarketCategoryConfigDict: Dictionary<string, MarketCategoryConfig>
	{	
	}
}
namespace PBConfig
{
	
	
	[ProtoContract]
	public class MarketCategoryConfig: PBConfig
	{
		#region implicit proto members
		[ProtoMember(1)]
		public override string Uid { get; set; }

		[ProtoMember(2)]
		public string Icon { get; set; }

		[ProtoMember(3)]
		public string Badge { get; set; }

		/// <summary>
		/// Items match a category when their Type is in ItemsType and they carry a listed tag.
		/// Items with any tag in ExcludeTags are left out.
		/// </summary>
		[ProtoMember(4)]
		public List<int> ItemsType { get; set; }

		[ProtoMember(5)]
		public List<string> Tags { get; set; }

		[ProtoMember(6)]
		public List<string> ExcludeTags { get; set; }
		#endregion
	}
}

namespace PBConfig
{
	
	
	[ProtoContract]
	public class MarketConfig: PBConfig
	{
		#region implicit proto members
		[ProtoMember(1)]
		public override string Uid { get; set; }

		/// <summary>
		/// These hold MarketCategoryConfig Uids, and the list order is the order of the categories.
		/// </summary>
		[ProtoMember(2)]
		public List<string> Categories { get; set; }
		#endregion
	}
}
namespace PBConfig
{
	[ProtoContract]
	public class GiftRewardConfigDict: Dictionary<string, GiftRewardConfig>
	{	
	}
}
namespace PBConfig
{
	
	
	[ProtoContract]
	public class GiftRewardConfig: PBConfig
	{
		#region implicit proto members
		[ProtoMember(1)]
		public override string Uid { get; set; }

		[ProtoMember(2)]
		public int PlayerLevel { get; set; }

		/// <summary>
		/// The weights pick the reward kind relative to each other. For example, Regular 6, Premium
		/// 2, Tickets 2 gives regular rewards 60% of the time. The matching list then supplies the
		/// amount.
		/// </summary>
		[ProtoMember(3)]
		public int RegularWeight { get; set; }

		[ProtoMember(4)]
		public List<long> Regular { get; set; }

		[ProtoMember(5)]
		public int PremiumWeight { get; set; }

		[ProtoMember(6)]
		public List<long> Premium { get; set; }

		[ProtoMember(7)]
		public int TicketsWeight { get; set; }

		[ProtoMember(8)]
		public List<int> Tickets { get; set; }

		[ProtoMember(9)]
		public int ResourceWeight { get; set; }

		[ProtoMember(10)]
		public string ResourceUid { get; set; }

		[ProtoMember(11)]
		public List<long> ResourceAmount { get; set; }

		[ProtoMember(12)]
		public int RareItemWeight { get; set; }

		[ProtoMember(13)]
		public int RareItemAmount { get; set; }

		[ProtoMember(14)]
		public string RareItemUid { get; set; }
		#endregion
	}
}
namespace PBConfig
{
	[ProtoContract]
	public class IAPCategoryConfigDict: Dictionary<string, IAPCategoryConfig>
	{	
	}
}

namespace PBConfig
{
	
	
	[ProtoContract]
	public class IAPCategoryConfig: PBConfig
	{
		#region implicit proto members
		[ProtoMember(1)]
		public override string Uid { get; set; }

		[ProtoMember(2)]
		public string Title { get; set; }

		[ProtoMember(3)]
		public string Thumbnail { get; set; }

		[ProtoMember(4)]
		public int Order { get; set; }

		[ProtoMember(5)]
		public bool Visible { get; set; }
		#endregion
	}
}
namespace PBConfig
{
	[ProtoContract]
	public class IAPConfigDict: Dictionary<string, IAPConfig>
	{	
	}
}
namespace PBConfig
{
	
	
	[ProtoContract]
	public class IAPConfig: PBConfig
	{
		#region implicit proto members
		[ProtoMember(1)]
		public override string Uid { get; set; }

		[ProtoMember(2)]
		public string Name { get; set; }

		[ProtoMember(3)]
		public string Description { get; set; }

		[ProtoMember(4)]
		public int Type { get; set; }

		[ProtoMember(5)]
		public string Icon { get; set; }

		[ProtoMember(6)]
		public int Amount { get; set; }

		[ProtoMember(7)]
		public bool Enabled { get; set; }

		[ProtoMember(8)]
		public int Order { get; set; }

		[ProtoMember(9)]
		public string AppleId { get; set; }

		[ProtoMember(10)]
		public string GoogleId { get; set; }

		[ProtoMember(11)]
		public string AmazonId { get; set; }

		[ProtoMember(12)]
		public string WindowsId { get; set; }

		/// <summary>
		/// This is a double used for display or reporting. The stores' own product IDs above decide
		/// the real charge.
		/// </summary>
		[ProtoMember(13)]
		public double PriceUSD { get; set; }

		/// <summary>
		/// This holds the Uid of the full-price IAPConfig that this entry is a discount of. A null
		/// value means it is not a discount.
		/// </summary>
		[ProtoMember(14)]
		public string DiscountOfId { get; set; }

		[ProtoMember(15)]
		public string SaleBadgeText { get; set; }

		[ProtoMember(16)]
		public string Category { get; set; }

		/// <summary>
		/// Both keys and values are strings, so amounts here are parsed by whatever reads the
		/// reward.
		/// </summary>
		[ProtoMember(17)]
		public Dictionary<string, string> Reward { get; set; }

		[ProtoMember(18)]
		public bool Visible { get; set; }

		[ProtoMember(19)]
		public string DealBadgeText { get; set; }
		#endregion
	}
}
namespace PBConfig
{
	[ProtoContract]
	public class SocialGiftRewardConfigDict: Dictionary<string, SocialGiftRewardConfig>
	{	
	}
}
namespace PBConfig
{
	
	
	[ProtoContract]
	public class SocialGiftRewardConfig: PBConfig
	{
		#region implicit proto members
		[ProtoMember(1)]
		public override string Uid { get; set; }

		[ProtoMember(2)]
		public int PlayerLevel { get; set; }

		[ProtoMember(3)]
		public int RegularWeight { get; set; }

		[ProtoMember(4)]
		public List<long> Regular { get; set; }

		[ProtoMember(5)]
		public int PremiumWeight { get; set; }

		[ProtoMember(6)]
		public List<long> Premium { get; set; }

		[ProtoMember(7)]
		public int TicketsWeight { get; set; }

		[ProtoMember(8)]
		public List<int> Tickets { get; set; }

		[ProtoMember(9)]
		public int ResourceWeight { get; set; }

		/// <summary>
		/// The key is a resource Uid and the value is its relative weight. Which resource is used
		/// is decided only after ResourceWeight has chosen the resource kind.
		/// </summary>
		[ProtoMember(10)]
		public Dictionary<string, int> ResourceChances { get; set; }

		[ProtoMember(11)]
		public List<long> ResourceAmount { get; set; }

		[ProtoMember(12)]
		public int SocialKeysWeight { get; set; }

		[ProtoMember(13)]
		public List<long> SocialKeys { get; set; }

		/// <summary>
		/// EmptyWeight is part of the same draw as the other weights, so raising it makes every
		/// reward rarer.
		/// </summary>
		[ProtoMember(14)]
		public int EmptyWeight { get; set; }

		[ProtoMember(15)]
		public int ExhibitLevel { get; set; }
		#endregion
	}
}

namespace PBConfig
{
	[ProtoContract]
	public class Price
	{
		#region implicit proto members
		/// <summary>
		/// The key is the currency name and the value is the amount. An empty or null map means no
		/// cost is set.
		/// </summary>
		[ProtoMember(1)]
		public Dictionary<string, long> Currencies { get; set; }
		#endregion
	}
}

namespace PBConfig
{
	[ProtoContract]
	public class LocalNotificationConfigDict: Dictionary<string, LocalNotificationConfig>
	{	
	}
}
namespace PBConfig
{
	
	
	[ProtoContract]
	public class LocalNotificationConfig: PBConfig
	{
		#region implicit proto members
		[ProtoMember(1)]
		public override string Uid { get; set; }

		[ProtoMember(2)]
		public string Message { get; set; }

		[ProtoMember(3)]
		public int Priority { get; set; }
		#endregion
	}
}
namespace PBConfig
{
	[ProtoContract]
	public class LevelUnlockedItemsConfigDict: Dictionary<string, LevelUnlockedItemsConfig>
	{	
	}
}
namespace PBConfig
{
	
	
	[ProtoContract]
	public class LevelUnlockedItemsConfig: PBConfig
	{
		#region implicit proto members
		[ProtoMember(1)]
		public override string Uid { get; set; }

		[ProtoMember(2)]
		public List<string> Items { get; set; }
		#endregion
	}
}
namespace PBConfig
{
	[ProtoContract]
	public class BuildingUnlockedItemsConfigDict: Dictionary<string, BuildingUnlockedItemsConfig>
	{	
	}
}
namespace PBConfig
{
	
	
	[ProtoContract]
	public class BuildingUnlockedItemsConfig: PBConfig
	{
		#region implicit proto members
		[ProtoMember(1)]
		public override string Uid { get; set; }

		[ProtoMember(2)]
		public List<string> Items { get; set; }
		#endregion
	}
}
namespace PBConfig
{
	[ProtoContract]
	public class BuildingUnlockIconsConfig
	{
		#region implicit proto members
		[ProtoMember(1)]
		public List<string> Icons { get; set; }
		#endregion
	}
}
namespace PBConfig
{
	[ProtoContract]
	public class LocalizedTextConfigDict: Dictionary<string, LocalizedTextConfig>
	{	
	}
}

#if false // LocalizedTextConfig, LanguageConfigDict, LanguageConfig: built from 003_PBConfig/src/PBConfig/PBConfig.cs
namespace PBConfig
{
	
	
	[ProtoContract]
	public class LocalizedTextConfig: PBConfig
	{
		#region implicit proto members
		/// <summary>
		/// The Uid is the text key. A language with no string here loads as null, so readers need a
		/// fallback for it.
		/// </summary>
		[ProtoMember(1)]
		public override string Uid { get; set; }

		[ProtoMember(2)]
		public string English { get; set; }

		[ProtoMember(3)]
		public string Spanish { get; set; }

		[ProtoMember(4)]
		public string Portuguese { get; set; }

		[ProtoMember(5)]
		public string French { get; set; }

		[ProtoMember(6)]
		public string German { get; set; }

		[ProtoMember(7)]
		public string Italian { get; set; }

		[ProtoMember(8)]
		public string Chinese { get; set; }

		[ProtoMember(9)]
		public string Korean { get; set; }

		[ProtoMember(10)]
		public string Japanese { get; set; }

		[ProtoMember(11)]
		public string Russian { get; set; }

		[ProtoMember(12)]
		public string ChineseTraditional { get; set; }
		#endregion
	}
}
namespace PBConfig
{
	[ProtoContract]
	public class LanguageConfigDict: Dictionary<string, LanguageConfig>
	{	
	}
}
namespace PBConfig
{
	
	
	[ProtoContract]
	public class LanguageConfig: PBConfig
	{
		#region implicit proto members
		[ProtoMember(1)]
		public override string Uid { get; set; }
		#endregion
	}
}
#endif
namespace PBConfig
{
	[ProtoContract]
	public class MusicConfigDict: Dictionary<string, MusicConfig>
	{	
	}
}
