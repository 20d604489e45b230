/*
 * Decodes an ItemRewardConfig from a protobuf-net ProtoReader and encodes a ShopConfig into a
 * ProtoWriter, as two static members of the PBConfigSerializer type model. The reader loops over
 * field headers and sends each field number to a case that fills one property. It creates the
 * instance on first use and registers it with NoteObject. The writer walks the ShopConfig
 * properties in ascending field order, 1 to 27. It writes a header and value only for non-null
 * references, true booleans and non-zero integers, and uses sub-item tokens to frame nested
 * messages.
 */
using System;
using System.Collections.Generic;
using PBConfig;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class PBConfigSerializer : TypeModel
{
	// PBConfig.ItemRewardConfig
	private static ItemRewardConfig Read(ItemRewardConfig instance, ProtoReader source)
	{
		int fieldNumber;
		// ReadFieldHeader returns 0 at the end of the message, which ends the loop, so only
		// positive field numbers reach the switch.
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
				case 1:
				{
					// The instance is created lazily, so a caller can pass an existing object to
					// merge into. NoteObject registers a new object with the reader before any of
					// its values are read.
					if (instance == null)
					{
						instance = new ItemRewardConfig();
						ProtoReader.NoteObject(instance, source);
					}
					string uid = source.ReadString();
					// A null string leaves the existing Uid as it is rather than clearing it.
					if (uid != null) { instance.Uid = uid; }
					continue;
				}
				case 2:
				{
					if (instance == null)
					{
						instance = new ItemRewardConfig();
						ProtoReader.NoteObject(instance, source);
					}
					string name = source.ReadString();
					if (name != null) { instance.Name = name; }
					continue;
				}
				case 3:
				{
					if (instance == null)
					{
						instance = new ItemRewardConfig();
						ProtoReader.NoteObject(instance, source);
					}
					string categoryUid = source.ReadString();
					if (categoryUid != null) { instance.CategoryUid = categoryUid; }
					continue;
				}
				case 4:
				{
					if (instance == null)
					{
						instance = new ItemRewardConfig();
						ProtoReader.NoteObject(instance, source);
					}
					string currencyType = source.ReadString();
					if (currencyType != null) { instance.CurrencyType = currencyType; }
					continue;
				}
				case 5:
				{
					if (instance == null)
					{
						instance = new ItemRewardConfig();
						ProtoReader.NoteObject(instance, source);
					}
					// Values are appended to any list already on the instance. The original
					// reference is kept so the setter runs only when a new list had to be created.
					List<int> currencyAmount = instance.CurrencyAmount;
					List<int> originalCurrencyAmount = currencyAmount;
					if (currencyAmount == null) { currencyAmount = new List<int>(); }
					// WireType.String means the packed form: one length-prefixed block of varints.
					// For example, field 5 holding 3 and 7 in one block adds both values inside
					// the HasSubValue loop.
					if (source.WireType == WireType.String)
					{
						SubItemToken __pbt = ProtoReader.StartSubItem(source);
						while (ProtoReader.HasSubValue(WireType.Variant, source)) { currencyAmount.Add(source.ReadInt32()); }
						ProtoReader.EndSubItem(__pbt, source);
					}
					else
					{
						// In the unpacked form each value has its own header. After the first
						// value, TryReadFieldHeader consumes further headers only while they
						// repeat this field number, so three consecutive field-5 entries give
						// three Adds within this one case.
						int listFieldNumber = source.FieldNumber;
						do { currencyAmount.Add(source.ReadInt32()); } while (source.TryReadFieldHeader(listFieldNumber));
					}
					if (currencyAmount != originalCurrencyAmount) { instance.CurrencyAmount = currencyAmount; }
					continue;
				}
				case 6:
				{
					if (instance == null)
					{
						instance = new ItemRewardConfig();
						ProtoReader.NoteObject(instance, source);
					}
					string image = source.ReadString();
					if (image != null) { instance.Image = image; }
					continue;
				}
				case 7:
				{
					if (instance == null)
					{
						instance = new ItemRewardConfig();
						ProtoReader.NoteObject(instance, source);
					}
					string levelUid = source.ReadString();
					if (levelUid != null) { instance.LevelUid = levelUid; }
					continue;
				}
				case 8:
				{
					if (instance == null)
					{
						instance = new ItemRewardConfig();
						ProtoReader.NoteObject(instance, source);
					}
					// Field 8 uses the same packed-or-unpacked list handling as field 5, appending
					// to MuseumValue.
					List<int> museumValue = instance.MuseumValue;
					List<int> originalMuseumValue = museumValue;
					if (museumValue == null) { museumValue = new List<int>(); }
					if (source.WireType == WireType.String)
					{
						SubItemToken __pbt = ProtoReader.StartSubItem(source);
						while (ProtoReader.HasSubValue(WireType.Variant, source)) { museumValue.Add(source.ReadInt32()); }
						ProtoReader.EndSubItem(__pbt, source);
					}
					else
					{
						int listFieldNumber = source.FieldNumber;
						do { museumValue.Add(source.ReadInt32()); } while (source.TryReadFieldHeader(listFieldNumber));
					}
					if (museumValue != originalMuseumValue) { instance.MuseumValue = museumValue; }
					continue;
				}
				case 9:
				{
					if (instance == null)
					{
						instance = new ItemRewardConfig();
						ProtoReader.NoteObject(instance, source);
					}
					// Field 9 uses the same list handling as field 5, appending to PlayerXP.
					List<int> playerXP = instance.PlayerXP;
					List<int> originalPlayerXP = playerXP;
					if (playerXP == null) { playerXP = new List<int>(); }
					if (source.WireType == WireType.String)
					{
						SubItemToken __pbt = ProtoReader.StartSubItem(source);
						while (ProtoReader.HasSubValue(WireType.Variant, source)) { playerXP.Add(source.ReadInt32()); }
						ProtoReader.EndSubItem(__pbt, source);
					}
					else
					{
						int listFieldNumber = source.FieldNumber;
						do { playerXP.Add(source.ReadInt32()); } while (source.TryReadFieldHeader(listFieldNumber));
					}
					if (playerXP != originalPlayerXP) { instance.PlayerXP = playerXP; }
					continue;
				}
				case 10:
				{
					if (instance == null)
					{
						instance = new ItemRewardConfig();
						ProtoReader.NoteObject(instance, source);
					}
					var weight = source.ReadInt32();
					// Weight is assigned without a check, so an explicit 0 on the wire overwrites
					// an earlier value.
					instance.Weight = weight;
					continue;
				}
				default:
				{
					if (instance == null)
					{
						instance = new ItemRewardConfig();
						ProtoReader.NoteObject(instance, source);
					}
					// Unknown field numbers are skipped so that extra fields do not stop the read.
					// The break leaves the switch, and the while loop goes on to the next header.
					source.SkipField();
					break;
				}
			}
		}
		// An empty message still yields a new default ItemRewardConfig, so the method never
		// returns null.
		if (instance == null)
		{
			instance = new ItemRewardConfig();
			ProtoReader.NoteObject(instance, source);
		}
		return instance;
	}

	// PBConfig.ShopConfig
	private static void Write(ShopConfig instance, ProtoWriter dest)
	{
		// Only the exact ShopConfig type is accepted. A derived instance throws instead of being
		// written without its extra members.
		if (instance.GetType() != typeof(ShopConfig))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ShopConfig), instance.GetType());
		}
		{
			var uid = instance.Uid;
			// Null references are left out, so a reader leaves those properties at their defaults.
			if (uid != null)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
				ProtoWriter.WriteString(uid, dest);
			}
		}
		{
			var constructionTimes = instance.ConstructionTimes;
			if (constructionTimes != null)
			{
				// Each float is written unpacked, with its own field-2 header and four fixed
				// bytes. A list of three floats gives three header-value pairs, and an empty list
				// writes nothing.
				foreach (var __i in constructionTimes)
				{
					ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, dest);
					ProtoWriter.WriteSingle(__i, dest);
				}
			}
		}
		{
			var emptyPlotPrefab = instance.EmptyPlotPrefab;
			if (emptyPlotPrefab != null)
			{
				ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
				ProtoWriter.WriteString(emptyPlotPrefab, dest);
			}
		}
		{
			var constructionPrefab = instance.ConstructionPrefab;
			if (constructionPrefab != null)
			{
				ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
				ProtoWriter.WriteString(constructionPrefab, dest);
			}
		}
		{
			var finishedPrefabs = instance.FinishedPrefabs;
			if (finishedPrefabs != null)
			{
				foreach (var __i in finishedPrefabs)
				{
					ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
					ProtoWriter.WriteString(__i, dest);
				}
			}
		}
		{
			var collectCurrencyType = instance.CollectCurrencyType;
			if (collectCurrencyType != null)
			{
				ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
				ProtoWriter.WriteString(collectCurrencyType, dest);
			}
		}
		{
			var collectTimes = instance.CollectTimes;
			if (collectTimes != null)
			{
				foreach (var __i in collectTimes)
				{
					ProtoWriter.WriteFieldHeader(7, WireType.Fixed32, dest);
					ProtoWriter.WriteSingle(__i, dest);
				}
			}
		}
		{
			var collectAmounts = instance.CollectAmounts;
			if (collectAmounts != null)
			{
				foreach (var __i in collectAmounts)
				{
					// Elements of this list go out as varints, with one header per element.
					ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
					ProtoWriter.WriteInt64(__i, dest);
				}
			}
		}
		{
			var exhibitUid = instance.ExhibitUid;
			if (exhibitUid != null)
			{
				ProtoWriter.WriteFieldHeader(9, WireType.String, dest);
				ProtoWriter.WriteString(exhibitUid, dest);
			}
		}
		{
			var name = instance.Name;
			if (name != null)
			{
				ProtoWriter.WriteFieldHeader(10, WireType.String, dest);
				ProtoWriter.WriteString(name, dest);
			}
		}
		{
			var currencyType = instance.CurrencyType;
			if (currencyType != null)
			{
				ProtoWriter.WriteFieldHeader(11, WireType.String, dest);
				ProtoWriter.WriteString(currencyType, dest);
			}
		}
		{
			var prices = instance.Prices;
			if (prices != null)
			{
				foreach (var __i in prices)
				{
					// Each price is a nested message. StartSubItem opens a length-prefixed block,
					// the Write overload for the element type fills it, and EndSubItem closes it,
					// so each pair of tokens must match in this order.
					ProtoWriter.WriteFieldHeader(12, WireType.String, dest);
					SubItemToken __pbt__i = ProtoWriter.StartSubItem(__i, dest);
					Write(__i, dest);
					ProtoWriter.EndSubItem(__pbt__i, dest);
				}
			}
		}
		{
			var fastFinishPrices = instance.FastFinishPrices;
			if (fastFinishPrices != null)
			{
				foreach (var __i in fastFinishPrices)
				{
					ProtoWriter.WriteFieldHeader(13, WireType.Variant, dest);
					ProtoWriter.WriteInt64(__i, dest);
				}
			}
		}
		{
			var hideFromShop = instance.HideFromShop;
			// Only true is written. False is the default and produces no bytes.
			if (hideFromShop)
			{
				ProtoWriter.WriteFieldHeader(14, WireType.Variant, dest);
				ProtoWriter.WriteBoolean(hideFromShop, dest);
			}
		}
		{
			var museumValues = instance.MuseumValues;
			if (museumValues != null)
			{
				foreach (var __i in museumValues)
				{
					ProtoWriter.WriteFieldHeader(15, WireType.Variant, dest);
					ProtoWriter.WriteInt64(__i, dest);
				}
			}
		}
		{
			var flavorText = instance.FlavorText;
			if (flavorText != null)
			{
				ProtoWriter.WriteFieldHeader(16, WireType.String, dest);
				ProtoWriter.WriteString(flavorText, dest);
			}
		}
		{
			var stats = instance.Stats;
			if (stats != null)
			{
				foreach (var __i in stats)
				{
					ProtoWriter.WriteFieldHeader(17, WireType.String, dest);
					ProtoWriter.WriteString(__i, dest);
				}
			}
		}
		{
			var prefab = instance.Prefab;
			if (prefab != null)
			{
				ProtoWriter.WriteFieldHeader(18, WireType.String, dest);
				ProtoWriter.WriteString(prefab, dest);
			}
		}
		{
			var isPlaceable = instance.IsPlaceable;
			if (isPlaceable)
			{
				ProtoWriter.WriteFieldHeader(19, WireType.Variant, dest);
				ProtoWriter.WriteBoolean(isPlaceable, dest);
			}
		}
		{
			int type = instance.Type;
			// Zero is skipped, so a reader sees 0 whether or not Type was ever set.
			if (type != 0)
			{
				ProtoWriter.WriteFieldHeader(20, WireType.Variant, dest);
				ProtoWriter.WriteInt32(type, dest);
			}
		}
		{
			var tags = instance.Tags;
			if (tags != null)
			{
				foreach (var __i in tags)
				{
					ProtoWriter.WriteFieldHeader(21, WireType.String, dest);
					ProtoWriter.WriteString(__i, dest);
				}
			}
		}
		{
			int shopOrder = instance.ShopOrder;
			if (shopOrder != 0)
			{
				ProtoWriter.WriteFieldHeader(22, WireType.Variant, dest);
				ProtoWriter.WriteInt32(shopOrder, dest);
			}
		}
		{
			var thumbnail = instance.Thumbnail;
			if (thumbnail != null)
			{
				ProtoWriter.WriteFieldHeader(23, WireType.String, dest);
				ProtoWriter.WriteString(thumbnail, dest);
			}
		}
		{
			var unlockIcons = instance.UnlockIcons;
			if (unlockIcons != null)
			{
				foreach (var __i in unlockIcons)
				{
					ProtoWriter.WriteFieldHeader(24, WireType.String, dest);
					// Each unlock icon is framed as a nested message in the same way as Prices,
					// under field 24.
					SubItemToken __pbt__i = ProtoWriter.StartSubItem(__i, dest);
					Write(__i, dest);
					ProtoWriter.EndSubItem(__pbt__i, dest);
				}
			}
		}
		{
			var upgradeThumbnails = instance.UpgradeThumbnails;
			if (upgradeThumbnails != null)
			{
				foreach (var __i in upgradeThumbnails)
				{
					ProtoWriter.WriteFieldHeader(25, WireType.String, dest);
					ProtoWriter.WriteString(__i, dest);
				}
			}
		}
		{
			var completeFlavorText = instance.CompleteFlavorText;
			if (completeFlavorText != null)
			{
				foreach (var __i in completeFlavorText)
				{
					ProtoWriter.WriteFieldHeader(26, WireType.String, dest);
					ProtoWriter.WriteString(__i, dest);
				}
			}
		}
		{
			// As with Type and ShopOrder, a zero priority writes nothing. This is the last field,
			// number 27.
			int downloadPriority = instance.DownloadPriority;
			if (downloadPriority != 0)
			{
				ProtoWriter.WriteFieldHeader(27, WireType.Variant, dest);
				ProtoWriter.WriteInt32(downloadPriority, dest);
			}
		}
	}
}
