/*
 * Serializes a PBConfig value polymorphically by finding its concrete subtype and wrapping that
 * subtype's data in a numbered, length-delimited sub-message. Write tries the subtypes one at a
 * time with an `as` cast in a fixed order. The first match writes a field header whose number
 * marks the subtype, opens a sub-item on the shared ProtoWriter, passes the object to the Write
 * overload for that type, closes the sub-item and returns, so each call writes at most one
 * envelope. An object whose type is exactly PBConfig matches no branch and writes nothing, while
 * any other unmatched type makes the final check throw. The writer is the only state these steps
 * share, and StartSubItem and EndSubItem must be paired on it in that order.
 */
using PBConfig;
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Security;


public sealed partial class PBConfigSerializer : TypeModel
{
	/// <summary>
	/// Static, so one dictionary is shared by every use of the serializer; readonly fixes only the
	/// reference, so entries can still be added, removed or changed after it is assigned.
	/// </summary>
	private static readonly Dictionary<Type, int> knownTypes;

	/// <summary>
	/// Picks the branch from the runtime type of instance by testing casts in sequence, so a type
	/// near the bottom pays for every failed cast above it. If instance is null, every `as` yields
	/// null, and instance.GetType() in the final check throws NullReferenceException, so callers
	/// must pass a non-null value.
	/// </summary>
	private static void Write(PBConfig.PBConfig instance, ProtoWriter dest)
	{
		// `as` yields null instead of throwing when instance is neither AchievementConfig nor
		// derived from it. A derived object also passes a cast to its base type, so order matters:
		// a subtype listed below its own base class would be caught by the base's branch and
		// written under the base's tag.
		AchievementConfig achievementConfig = instance as AchievementConfig;
		if (achievementConfig != null)
		{
			// WireType.String is protobuf's length-delimited wire type (2), used here for a nested
			// message. The key is (field << 3) | wire type, so 100 gives 802, which varint-encodes
			// as the two bytes 0xA2 0x06; every tag in this method lies in 100..149, so each key
			// takes exactly two bytes.
			ProtoWriter.WriteFieldHeader(100, WireType.String, dest);
			// Opens the length-delimited body; the returned token records where the sub-item began
			// so EndSubItem can settle its length afterwards. Passing null means no object is
			// associated with this sub-item.
			SubItemToken token = ProtoWriter.StartSubItem((object)null, dest);
			// Overload resolution uses the local's static type, AchievementConfig, so the compiler
			// picks the Write whose parameter type matches it most closely, rather than
			// re-entering this dispatcher on the base type.
			Write(achievementConfig, dest);
			// Needs the token from the matching StartSubItem on the same writer, and closing it
			// finalizes the nested message's length. Skipping this or closing sub-items out of
			// order leaves that length unsettled.
			ProtoWriter.EndSubItem(token, dest);
			// Returning is required: falling through would run the remaining casts and then the
			// final type check, which throws for any type other than PBConfig itself.
			return;
		}
		AnimalConfig animalConfig = instance as AnimalConfig;
		if (animalConfig != null)
		{
			ProtoWriter.WriteFieldHeader(101, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem((object)null, dest);
			Write(animalConfig, dest);
			ProtoWriter.EndSubItem(token, dest);
			return;
		}
		// Example: a BankConfig object fails the two casts above and matches here. It is written
		// as key 102 << 3 | 2 = 818, bytes 0xB2 0x06, followed by its length and body, and control
		// then returns without testing the rest.
		BankConfig bankConfig = instance as BankConfig;
		if (bankConfig != null)
		{
			ProtoWriter.WriteFieldHeader(102, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem((object)null, dest);
			Write(bankConfig, dest);
			ProtoWriter.EndSubItem(token, dest);
			return;
		}
		CameraConfig cameraConfig = instance as CameraConfig;
		if (cameraConfig != null)
		{
			ProtoWriter.WriteFieldHeader(103, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem((object)null, dest);
			Write(cameraConfig, dest);
			ProtoWriter.EndSubItem(token, dest);
			return;
		}
		CollectionConfig collectionConfig = instance as CollectionConfig;
		if (collectionConfig != null)
		{
			ProtoWriter.WriteFieldHeader(104, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem((object)null, dest);
			Write(collectionConfig, dest);
			ProtoWriter.EndSubItem(token, dest);
			return;
		}
		DecorationConfig decorationConfig = instance as DecorationConfig;
		if (decorationConfig != null)
		{
			ProtoWriter.WriteFieldHeader(105, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem((object)null, dest);
			Write(decorationConfig, dest);
			ProtoWriter.EndSubItem(token, dest);
			return;
		}
		DialogConfig dialogConfig = instance as DialogConfig;
		if (dialogConfig != null)
		{
			ProtoWriter.WriteFieldHeader(106, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem((object)null, dest);
			Write(dialogConfig, dest);
			ProtoWriter.EndSubItem(token, dest);
			return;
		}
		ExhibitConfig exhibitConfig = instance as ExhibitConfig;
		if (exhibitConfig != null)
		{
			ProtoWriter.WriteFieldHeader(107, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem((object)null, dest);
			Write(exhibitConfig, dest);
			ProtoWriter.EndSubItem(token, dest);
			return;
		}
		ExplorerBuildingConfig explorerBuildingConfig = instance as ExplorerBuildingConfig;
		if (explorerBuildingConfig != null)
		{
			ProtoWriter.WriteFieldHeader(108, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem((object)null, dest);
			Write(explorerBuildingConfig, dest);
			ProtoWriter.EndSubItem(token, dest);
			return;
		}
		LabConfig labConfig = instance as LabConfig;
		if (labConfig != null)
		{
			ProtoWriter.WriteFieldHeader(109, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem((object)null, dest);
			Write(labConfig, dest);
			ProtoWriter.EndSubItem(token, dest);
			return;
		}
		LevelConfig levelConfig = instance as LevelConfig;
		if (levelConfig != null)
		{
			// The field number is the only thing in the output that marks which subtype the body
			// holds. Changing a number here changes the bytes written for that type, so data
			// stored with the old number no longer carries the same tag.
			ProtoWriter.WriteFieldHeader(110, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem((object)null, dest);
			Write(levelConfig, dest);
			ProtoWriter.EndSubItem(token, dest);
			return;
		}
		LobbyConfig lobbyConfig = instance as LobbyConfig;
		if (lobbyConfig != null)
		{
			ProtoWriter.WriteFieldHeader(111, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem((object)null, dest);
			Write(lobbyConfig, dest);
			ProtoWriter.EndSubItem(token, dest);
			return;
		}
		LockItemConfig lockItemConfig = instance as LockItemConfig;
		if (lockItemConfig != null)
		{
			ProtoWriter.WriteFieldHeader(112, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem((object)null, dest);
			Write(lockItemConfig, dest);
			ProtoWriter.EndSubItem(token, dest);
			return;
		}
		LockReasonConfig lockReasonConfig = instance as LockReasonConfig;
		if (lockReasonConfig != null)
		{
			ProtoWriter.WriteFieldHeader(113, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem((object)null, dest);
			Write(lockReasonConfig, dest);
			ProtoWriter.EndSubItem(token, dest);
			return;
		}
		ParkingLotConfig parkingLotConfig = instance as ParkingLotConfig;
		if (parkingLotConfig != null)
		{
			ProtoWriter.WriteFieldHeader(114, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem((object)null, dest);
			Write(parkingLotConfig, dest);
			ProtoWriter.EndSubItem(token, dest);
			return;
		}
		PictureScoreConfig pictureScoreConfig = instance as PictureScoreConfig;
		if (pictureScoreConfig != null)
		{
			ProtoWriter.WriteFieldHeader(115, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem((object)null, dest);
			Write(pictureScoreConfig, dest);
			ProtoWriter.EndSubItem(token, dest);
			return;
		}
		PlayerLevelConfig playerLevelConfig = instance as PlayerLevelConfig;
		if (playerLevelConfig != null)
		{
			ProtoWriter.WriteFieldHeader(116, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem((object)null, dest);
			Write(playerLevelConfig, dest);
			ProtoWriter.EndSubItem(token, dest);
			return;
		}
		ItemRewardCategoryConfig itemRewardCategoryConfig = instance as ItemRewardCategoryConfig;
		if (itemRewardCategoryConfig != null)
		{
			ProtoWriter.WriteFieldHeader(117, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem((object)null, dest);
			Write(itemRewardCategoryConfig, dest);
			ProtoWriter.EndSubItem(token, dest);
			return;
		}
		ItemRewardConfig itemRewardConfig = instance as ItemRewardConfig;
		if (itemRewardConfig != null)
		{
			ProtoWriter.WriteFieldHeader(118, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem((object)null, dest);
			Write(itemRewardConfig, dest);
			ProtoWriter.EndSubItem(token, dest);
			return;
		}
		ShopConfig shopConfig = instance as ShopConfig;
		if (shopConfig != null)
		{
			ProtoWriter.WriteFieldHeader(120, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem((object)null, dest);
			Write(shopConfig, dest);
			ProtoWriter.EndSubItem(token, dest);
			return;
		}
		VehicleConfig vehicleConfig = instance as VehicleConfig;
		if (vehicleConfig != null)
		{
			ProtoWriter.WriteFieldHeader(121, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem((object)null, dest);
			Write(vehicleConfig, dest);
			ProtoWriter.EndSubItem(token, dest);
			return;
		}
		ZoneConfig zoneConfig = instance as ZoneConfig;
		if (zoneConfig != null)
		{
			ProtoWriter.WriteFieldHeader(122, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem((object)null, dest);
			Write(zoneConfig, dest);
			ProtoWriter.EndSubItem(token, dest);
			return;
		}
		MarketConfig marketConfig = instance as MarketConfig;
		if (marketConfig != null)
		{
			ProtoWriter.WriteFieldHeader(123, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem((object)null, dest);
			Write(marketConfig, dest);
			ProtoWriter.EndSubItem(token, dest);
			return;
		}
		MarketCategoryConfig marketCategoryConfig = instance as MarketCategoryConfig;
		if (marketCategoryConfig != null)
		{
			ProtoWriter.WriteFieldHeader(124, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem((object)null, dest);
			Write(marketCategoryConfig, dest);
			ProtoWriter.EndSubItem(token, dest);
			return;
		}
		GiftRewardConfig giftRewardConfig = instance as GiftRewardConfig;
		if (giftRewardConfig != null)
		{
			ProtoWriter.WriteFieldHeader(125, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem((object)null, dest);
			Write(giftRewardConfig, dest);
			ProtoWriter.EndSubItem(token, dest);
			return;
		}
		IslandConfig islandConfig = instance as IslandConfig;
		if (islandConfig != null)
		{
			ProtoWriter.WriteFieldHeader(126, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem((object)null, dest);
			Write(islandConfig, dest);
			ProtoWriter.EndSubItem(token, dest);
			return;
		}
		SocialGiftRewardConfig socialGiftRewardConfig = instance as SocialGiftRewardConfig;
		if (socialGiftRewardConfig != null)
		{
			ProtoWriter.WriteFieldHeader(127, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem((object)null, dest);
			Write(socialGiftRewardConfig, dest);
			ProtoWriter.EndSubItem(token, dest);
			return;
		}
		BuildingUnlockedItemsConfig buildingUnlockedItemsConfig = instance as BuildingUnlockedItemsConfig;
		if (buildingUnlockedItemsConfig != null)
		{
			ProtoWriter.WriteFieldHeader(128, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem((object)null, dest);
			Write(buildingUnlockedItemsConfig, dest);
			ProtoWriter.EndSubItem(token, dest);
			return;
		}
		LevelUnlockedItemsConfig levelUnlockedItemsConfig = instance as LevelUnlockedItemsConfig;
		if (levelUnlockedItemsConfig != null)
		{
			ProtoWriter.WriteFieldHeader(129, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem((object)null, dest);
			Write(levelUnlockedItemsConfig, dest);
			ProtoWriter.EndSubItem(token, dest);
			return;
		}
		IAPConfig iapConfig = instance as IAPConfig;
		if (iapConfig != null)
		{
			ProtoWriter.WriteFieldHeader(130, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem((object)null, dest);
			Write(iapConfig, dest);
			ProtoWriter.EndSubItem(token, dest);
			return;
		}
		LocalNotificationConfig localNotificationConfig = instance as LocalNotificationConfig;
		if (localNotificationConfig != null)
		{
			ProtoWriter.WriteFieldHeader(131, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem((object)null, dest);
			Write(localNotificationConfig, dest);
			ProtoWriter.EndSubItem(token, dest);
			return;
		}
		// A new PBConfig subtype needs its own branch placed before the final check, or writing it
		// throws there. If it derives from a type already listed, its branch must sit above that
		// type's branch, or it is caught earlier.
		MuseumConfig museumConfig = instance as MuseumConfig;
		if (museumConfig != null)
		{
			ProtoWriter.WriteFieldHeader(132, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem((object)null, dest);
			Write(museumConfig, dest);
			ProtoWriter.EndSubItem(token, dest);
			return;
		}
		MusicConfig musicConfig = instance as MusicConfig;
		if (musicConfig != null)
		{
			ProtoWriter.WriteFieldHeader(133, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem((object)null, dest);
			Write(musicConfig, dest);
			ProtoWriter.EndSubItem(token, dest);
			return;
		}
		CameraIslandConfig cameraIslandConfig = instance as CameraIslandConfig;
		if (cameraIslandConfig != null)
		{
			ProtoWriter.WriteFieldHeader(134, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem((object)null, dest);
			Write(cameraIslandConfig, dest);
			ProtoWriter.EndSubItem(token, dest);
			return;
		}
		GameUpdateConfig gameUpdateConfig = instance as GameUpdateConfig;
		if (gameUpdateConfig != null)
		{
			ProtoWriter.WriteFieldHeader(135, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem((object)null, dest);
			Write(gameUpdateConfig, dest);
			ProtoWriter.EndSubItem(token, dest);
			return;
		}
		QuestConfig questConfig = instance as QuestConfig;
		if (questConfig != null)
		{
			ProtoWriter.WriteFieldHeader(136, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem((object)null, dest);
			Write(questConfig, dest);
			ProtoWriter.EndSubItem(token, dest);
			return;
		}
		QuestCategoryConfig questCategoryConfig = instance as QuestCategoryConfig;
		if (questCategoryConfig != null)
		{
			ProtoWriter.WriteFieldHeader(137, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem((object)null, dest);
			Write(questCategoryConfig, dest);
			ProtoWriter.EndSubItem(token, dest);
			return;
		}
		WorldDropRewardConfig worldDropRewardConfig = instance as WorldDropRewardConfig;
		if (worldDropRewardConfig != null)
		{
			ProtoWriter.WriteFieldHeader(138, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem((object)null, dest);
			Write(worldDropRewardConfig, dest);
			ProtoWriter.EndSubItem(token, dest);
			return;
		}
		WorldDropsConfig worldDropsConfig = instance as WorldDropsConfig;
		if (worldDropsConfig != null)
		{
			ProtoWriter.WriteFieldHeader(139, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem((object)null, dest);
			Write(worldDropsConfig, dest);
			ProtoWriter.EndSubItem(token, dest);
			return;
		}
		PromotionButtonConfig promotionButtonConfig = instance as PromotionButtonConfig;
		if (promotionButtonConfig != null)
		{
			ProtoWriter.WriteFieldHeader(140, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem((object)null, dest);
			Write(promotionButtonConfig, dest);
			ProtoWriter.EndSubItem(token, dest);
			return;
		}
		PromotionModalConfig promotionModalConfig = instance as PromotionModalConfig;
		if (promotionModalConfig != null)
		{
			ProtoWriter.WriteFieldHeader(141, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem((object)null, dest);
			Write(promotionModalConfig, dest);
			ProtoWriter.EndSubItem(token, dest);
			return;
		}
		IAPCategoryConfig iapCategoryConfig = instance as IAPCategoryConfig;
		if (iapCategoryConfig != null)
		{
			ProtoWriter.WriteFieldHeader(142, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem((object)null, dest);
			Write(iapCategoryConfig, dest);
			ProtoWriter.EndSubItem(token, dest);
			return;
		}
		SocialGiftRewardConfig secondSocialGiftRewardConfig = instance as SocialGiftRewardConfig;
		if (secondSocialGiftRewardConfig != null)
		{
			ProtoWriter.WriteFieldHeader(143, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem((object)null, dest);
			Write(secondSocialGiftRewardConfig, dest);
			ProtoWriter.EndSubItem(token, dest);
			return;
		}
		SocialConfig socialConfig = instance as SocialConfig;
		if (socialConfig != null)
		{
			ProtoWriter.WriteFieldHeader(144, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem((object)null, dest);
			Write(socialConfig, dest);
			ProtoWriter.EndSubItem(token, dest);
			return;
		}
		TextConfig textConfig = instance as TextConfig;
		if (textConfig != null)
		{
			ProtoWriter.WriteFieldHeader(145, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem((object)null, dest);
			Write(textConfig, dest);
			ProtoWriter.EndSubItem(token, dest);
			return;
		}
		DailySnapConfig dailySnapConfig = instance as DailySnapConfig;
		if (dailySnapConfig != null)
		{
			ProtoWriter.WriteFieldHeader(146, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem((object)null, dest);
			Write(dailySnapConfig, dest);
			ProtoWriter.EndSubItem(token, dest);
			return;
		}
		DailySnapWeightsConfig dailySnapWeightsConfig = instance as DailySnapWeightsConfig;
		if (dailySnapWeightsConfig != null)
		{
			ProtoWriter.WriteFieldHeader(147, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem((object)null, dest);
			Write(dailySnapWeightsConfig, dest);
			ProtoWriter.EndSubItem(token, dest);
			return;
		}
		DailySnapCategoryConfig dailySnapCategoryConfig = instance as DailySnapCategoryConfig;
		if (dailySnapCategoryConfig != null)
		{
			ProtoWriter.WriteFieldHeader(148, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem((object)null, dest);
			Write(dailySnapCategoryConfig, dest);
			ProtoWriter.EndSubItem(token, dest);
			return;
		}
		DailySnapPrizeConfig dailySnapPrizeConfig = instance as DailySnapPrizeConfig;
		if (dailySnapPrizeConfig != null)
		{
			// The highest tag here, 149, gives key 1194, encoded as 0xAA 0x09. Only a field number
			// of 2048 or more would need a three-byte key.
			ProtoWriter.WriteFieldHeader(149, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem((object)null, dest);
			Write(dailySnapPrizeConfig, dest);
			ProtoWriter.EndSubItem(token, dest);
			return;
		}
		// This check is reached only when no cast matched. An object whose runtime type is exactly
		// PBConfig passes it, and the method returns having written nothing for it, not even a
		// header.
		if (instance.GetType() != typeof(PBConfig.PBConfig))
		{
			// Any other type reaches this TypeModel helper, for example a subtype with no branch
			// above. Because the types differ, the helper throws, naming the expected base and the
			// actual type, so nothing is written for that object.
			TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.PBConfig), instance.GetType());
		}
	}
}
