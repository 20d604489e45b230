/*
 * Encodes a ParkingLotConfig as a protobuf message by hand, using protobuf-net's ProtoWriter
 * inside this partial TypeModel class. Write emits the fields in rising field-number order, from 1
 * to 34. Null references, false booleans and zero integers are skipped, so a reader falls back to
 * its defaults for them. Lists are written unpacked, with one field header per element. Nested
 * messages such as Price, BuildingUnlockIconsConfig and WorldDropLimits go to the Write overload
 * for their own type, wrapped in StartSubItem and EndSubItem.
 */
using PBConfig;
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;

public sealed partial class PBConfigSerializer : TypeModel
{
	private static void Write(ParkingLotConfig config, ProtoWriter writer)
	{
		// The type check is exact, not "is ParkingLotConfig". A subclass may carry fields this
		// writer does not encode, so an instance of one throws instead of being written as a
		// partial message.
		if (config.GetType() != typeof(ParkingLotConfig))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ParkingLotConfig), config.GetType());
		}
		if (config.Uid != null)
		{
			// WireType.String is the length-delimited wire type. Field 1's header is followed by
			// the string's UTF-8 bytes, prefixed with their length.
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(config.Uid, writer);
		}
		if (config.Name != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(config.Name, writer);
		}
		if (config.ConstructionPrefab != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			ProtoWriter.WriteString(config.ConstructionPrefab, writer);
		}
		// Null and empty lists both write nothing, so a reader cannot tell them apart.
		if (config.FinishedPrefabs != null)
		{
			List<string> finishedPrefabs = config.FinishedPrefabs;
			checked
			{
				// Each element is written with its own tag-4 header rather than in a packed block.
				// For example, a list of three prefab names yields three separate field-4 entries
				// that a reader appends in order.
				foreach (string current in finishedPrefabs)
				{
					ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
					ProtoWriter.WriteString(current, writer);
				}
			}
		}
		if (config.ConstructionTimes != null)
		{
			List<float> constructionTimes = config.ConstructionTimes;
			checked
			{
				foreach (float current2 in constructionTimes)
				{
					// Floats use Fixed32, the 4-byte wire type that protobuf uses for
					// single-precision values, rather than a varint.
					ProtoWriter.WriteFieldHeader(5, WireType.Fixed32, writer);
					ProtoWriter.WriteSingle(current2, writer);
				}
			}
		}
		if (config.CurrencyType != null)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
			ProtoWriter.WriteString(config.CurrencyType, writer);
		}
		if (config.Prices != null)
		{
			List<Price> prices = config.Prices;
			checked
			{
				foreach (Price current3 in prices)
				{
					// A nested message is length-delimited, so its header also uses
					// WireType.String.
					ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
					// StartSubItem opens the nested message and EndSubItem closes it with its
					// length. The token returned here must be passed to the matching EndSubItem
					// before the next field is written.
					SubItemToken token = ProtoWriter.StartSubItem(current3, writer);
					// This resolves at compile time to the Write overload taking a Price, which
					// writes the nested message's body.
					PBConfigSerializer.Write(current3, writer);
					ProtoWriter.EndSubItem(token, writer);
				}
			}
		}
		if (config.FastFinishPrices != null)
		{
			List<long> fastFinishPrices = config.FastFinishPrices;
			checked
			{
				foreach (long current4 in fastFinishPrices)
				{
					// Int64 values are varint-encoded. A negative value takes the full 10 bytes,
					// because it is not zig-zag encoded.
					ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
					ProtoWriter.WriteInt64(current4, writer);
				}
			}
		}
		if (config.MuseumValues != null)
		{
			List<long> museumValues = config.MuseumValues;
			checked
			{
				foreach (long current5 in museumValues)
				{
					ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
					ProtoWriter.WriteInt64(current5, writer);
				}
			}
		}
		if (config.MaxVisitors != null)
		{
			List<int> maxVisitors = config.MaxVisitors;
			checked
			{
				foreach (int current6 in maxVisitors)
				{
					ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
					ProtoWriter.WriteInt32(current6, writer);
				}
			}
		}
		if (config.FlavorText != null)
		{
			ProtoWriter.WriteFieldHeader(11, WireType.String, writer);
			ProtoWriter.WriteString(config.FlavorText, writer);
		}
		if (config.Stats != null)
		{
			List<string> stats = config.Stats;
			checked
			{
				foreach (string current7 in stats)
				{
					ProtoWriter.WriteFieldHeader(12, WireType.String, writer);
					ProtoWriter.WriteString(current7, writer);
				}
			}
		}
		if (config.EmptyPlotPrefab != null)
		{
			ProtoWriter.WriteFieldHeader(13, WireType.String, writer);
			ProtoWriter.WriteString(config.EmptyPlotPrefab, writer);
		}
		if (config.CollectCurrencyType != null)
		{
			ProtoWriter.WriteFieldHeader(14, WireType.String, writer);
			ProtoWriter.WriteString(config.CollectCurrencyType, writer);
		}
		if (config.CollectTimes != null)
		{
			List<float> collectTimes = config.CollectTimes;
			checked
			{
				foreach (float current8 in collectTimes)
				{
					ProtoWriter.WriteFieldHeader(15, WireType.Fixed32, writer);
					ProtoWriter.WriteSingle(current8, writer);
				}
			}
		}
		if (config.CollectAmounts != null)
		{
			List<long> collectAmounts = config.CollectAmounts;
			checked
			{
				foreach (long current9 in collectAmounts)
				{
					ProtoWriter.WriteFieldHeader(16, WireType.Variant, writer);
					ProtoWriter.WriteInt64(current9, writer);
				}
			}
		}
		if (config.Prefab != null)
		{
			ProtoWriter.WriteFieldHeader(17, WireType.String, writer);
			ProtoWriter.WriteString(config.Prefab, writer);
		}
		// A bool is written only when true. An absent field 18 reads back as false.
		if (config.IsPlaceable)
		{
			ProtoWriter.WriteFieldHeader(18, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(config.IsPlaceable, writer);
		}
		// Zero is the reader's default, so a Type of 0 takes no bytes at all; any other value,
		// including a negative one, is written as a varint.
		if (config.Type != 0)
		{
			ProtoWriter.WriteFieldHeader(19, WireType.Variant, writer);
			ProtoWriter.WriteInt32(config.Type, writer);
		}
		if (config.Tags != null)
		{
			List<string> tags = config.Tags;
			checked
			{
				foreach (string current10 in tags)
				{
					ProtoWriter.WriteFieldHeader(20, WireType.String, writer);
					ProtoWriter.WriteString(current10, writer);
				}
			}
		}
		// As with Type, a ShopOrder of zero is left out, and a reader reconstructs it from the
		// default.
		if (config.ShopOrder != 0)
		{
			ProtoWriter.WriteFieldHeader(21, WireType.Variant, writer);
			ProtoWriter.WriteInt32(config.ShopOrder, writer);
		}
		if (config.HideFromShop)
		{
			ProtoWriter.WriteFieldHeader(22, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(config.HideFromShop, writer);
		}
		if (config.Thumbnail != null)
		{
			ProtoWriter.WriteFieldHeader(23, WireType.String, writer);
			ProtoWriter.WriteString(config.Thumbnail, writer);
		}
		if (config.UnlockIcons != null)
		{
			List<BuildingUnlockIconsConfig> unlockIcons = config.UnlockIcons;
			checked
			{
				foreach (BuildingUnlockIconsConfig current11 in unlockIcons)
				{
					// Each unlock-icon entry becomes its own length-delimited field-24 message,
					// with the same start/write/end sequence as the Price list.
					ProtoWriter.WriteFieldHeader(24, WireType.String, writer);
					SubItemToken token2 = ProtoWriter.StartSubItem(current11, writer);
					PBConfigSerializer.Write(current11, writer);
					ProtoWriter.EndSubItem(token2, writer);
				}
			}
		}
		if (config.UpgradeThumbnails != null)
		{
			List<string> upgradeThumbnails = config.UpgradeThumbnails;
			checked
			{
				foreach (string current12 in upgradeThumbnails)
				{
					ProtoWriter.WriteFieldHeader(25, WireType.String, writer);
					ProtoWriter.WriteString(current12, writer);
				}
			}
		}
		if (config.ExhibitUid != null)
		{
			ProtoWriter.WriteFieldHeader(26, WireType.String, writer);
			ProtoWriter.WriteString(config.ExhibitUid, writer);
		}
		if (config.CompleteFlavorText != null)
		{
			List<string> completeFlavorText = config.CompleteFlavorText;
			checked
			{
				foreach (string current13 in completeFlavorText)
				{
					ProtoWriter.WriteFieldHeader(27, WireType.String, writer);
					ProtoWriter.WriteString(current13, writer);
				}
			}
		}
		if (config.ConnectedParkings != null)
		{
			List<string> connectedParkings = config.ConnectedParkings;
			checked
			{
				foreach (string current14 in connectedParkings)
				{
					ProtoWriter.WriteFieldHeader(28, WireType.String, writer);
					ProtoWriter.WriteString(current14, writer);
				}
			}
		}
		if (config.TransportPrefabs != null)
		{
			List<string> transportPrefabs = config.TransportPrefabs;
			checked
			{
				foreach (string current15 in transportPrefabs)
				{
					ProtoWriter.WriteFieldHeader(29, WireType.String, writer);
					ProtoWriter.WriteString(current15, writer);
				}
			}
		}
		if (config.PossiblePaths != null)
		{
			List<string> possiblePaths = config.PossiblePaths;
			checked
			{
				foreach (string current16 in possiblePaths)
				{
					ProtoWriter.WriteFieldHeader(30, WireType.String, writer);
					ProtoWriter.WriteString(current16, writer);
				}
			}
		}
		if (config.VisitorsType != null)
		{
			List<int> visitorsType = config.VisitorsType;
			checked
			{
				foreach (int current17 in visitorsType)
				{
					// VisitorsType and NumVisitors are sent as fields 31 and 32. A reader receives
					// them as separate repeated fields and pairs their elements by position only
					// if its own code does so.
					ProtoWriter.WriteFieldHeader(31, WireType.Variant, writer);
					ProtoWriter.WriteInt32(current17, writer);
				}
			}
		}
		if (config.NumVisitors != null)
		{
			List<int> numVisitors = config.NumVisitors;
			checked
			{
				foreach (int current18 in numVisitors)
				{
					ProtoWriter.WriteFieldHeader(32, WireType.Variant, writer);
					ProtoWriter.WriteInt32(current18, writer);
				}
			}
		}
		if (config.WorldDropLimits != null)
		{
			// WorldDropLimits is a single nested message, not a list, so at most one field-33
			// entry is written.
			ProtoWriter.WriteFieldHeader(33, WireType.String, writer);
			SubItemToken token3 = ProtoWriter.StartSubItem(config.WorldDropLimits, writer);
			PBConfigSerializer.Write(config.WorldDropLimits, writer);
			ProtoWriter.EndSubItem(token3, writer);
		}
		// Field 34 is the last one written. No end marker follows, since the message ends where
		// the enclosing length prefix or the stream ends.
		if (config.DownloadPriority != 0)
		{
			ProtoWriter.WriteFieldHeader(34, WireType.Variant, writer);
			ProtoWriter.WriteInt32(config.DownloadPriority, writer);
		}
	}
}
