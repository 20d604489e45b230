/*
 * Defines a collection entry tied to an animal through AnimalUid, plus the nested contracts it is
 * built from: per-slot lists of SlotConfig, per-slot icon lists, and a preview with animation
 * states. Only CollectionConfig derives from PBConfig. The nested types stand alone and are
 * reached only through its members. Slot data is held in up to twenty separate list properties,
 * next to many parallel per-slot lists.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace PBConfig {
	[ProtoContract]
	public class CollectionConfigList : Dictionary<string, CollectionConfig>
	{
	}
	
	/// <summary>
	/// Wraps a list of strings so that SlotIcons can hold a list of lists, since protobuf-net
	/// cannot serialize a list directly inside another list.
	/// </summary>
	[ProtoContract]
	public class SlotIconsInfo {
		[ProtoMember(1)]
		public List<string> Icons { get; set; }
	}
	
	[ProtoContract]
	public class CollectionConfig : PBConfig
	{
		[ProtoMember(1)]
		public override String Uid { get; set; }
		[ProtoMember(2)]
		public String AnimalUid { get; set; }
		/// <summary>
		/// Slot_1 to Slot_20 are fixed properties rather than a collection, so code that needs slot
		/// n must pick the property by name. Their field numbers do not follow slot order: Slot_6
		/// is 9 and Slot_11 is 32.
		/// </summary>
		[ProtoMember(3)]
		public List<SlotConfig> Slot_1 { get; set; }
		[ProtoMember(4)]
		public List<SlotConfig> Slot_2 { get; set; }
		[ProtoMember(5)]
		public List<SlotConfig> Slot_3 { get; set; }
		[ProtoMember(6)]
		public List<SlotConfig> Slot_4 { get; set; }
		[ProtoMember(7)]
		public List<SlotConfig> Slot_5 { get; set; }
		[ProtoMember(8)]
		public String ExhibitUid { get; set; }
		[ProtoMember(9)]
		public List<SlotConfig> Slot_6 { get; set; }
		[ProtoMember(10)]
		public List<SlotConfig> Slot_7 { get; set; }
		[ProtoMember(11)]
		public List<SlotConfig> Slot_8 { get; set; }
		[ProtoMember(12)]
		public List<SlotConfig> Slot_9 { get; set; }
		[ProtoMember(13)]
		public List<SlotConfig> Slot_10 { get; set; }
		[ProtoMember(14)]
		public String Thumbnail { get; set; }
		[ProtoMember(15)]
		public List<string> SlotThumbnails { get; set; }
		[ProtoMember(16)]
		public String Facts { get; set; }
		[ProtoMember(17)]
		public String Description { get; set; }
		/// <summary>
		/// Field numbers jump from 17 to 21 and from 21 to 24. Gaps are legal; what matters is that
		/// the number given to each member stays fixed.
		/// </summary>
		[ProtoMember(21)]
		public List<string> SlotTitles { get; set; }
		[ProtoMember(24)]
		public List<string> SlotDescriptions { get; set; }
		[ProtoMember(25)]
		public List<string> SlotLockThumbnails { get; set; }
		[ProtoMember(26)]
		public int Order { get; set; }
		[ProtoMember(27)]
		public List<int> SlotMasteryXPValues { get; set; }
		/// <summary>
		/// Preview is a nested message, and when it is absent the property stays null after
		/// reading.
		/// </summary>
		[ProtoMember(28)]
		public AnimalPreviewConfig Preview { get; set; }
		[ProtoMember(29)]
		public List<int> SlotPictureSellPrices { get; set; }
		[ProtoMember(30)]
		public List<int> SlotMasteryMVValues { get; set; }
		[ProtoMember(31)]
		public List<SlotIconsInfo> SlotIcons { get; set; }
		[ProtoMember(32)]
		public List<SlotConfig> Slot_11 { get; set; }
		[ProtoMember(33)]
		public List<SlotConfig> Slot_12 { get; set; }
		[ProtoMember(34)]
		public List<SlotConfig> Slot_13 { get; set; }
		[ProtoMember(35)]
		public List<SlotConfig> Slot_14 { get; set; }
		[ProtoMember(36)]
		public List<SlotConfig> Slot_15 { get; set; }
		[ProtoMember(37)]
		public List<SlotConfig> Slot_16 { get; set; }
		[ProtoMember(38)]
		public List<SlotConfig> Slot_17 { get; set; }
		[ProtoMember(39)]
		public List<SlotConfig> Slot_18 { get; set; }
		[ProtoMember(40)]
		public List<SlotConfig> Slot_19 { get; set; }
		[ProtoMember(41)]
		public List<SlotConfig> Slot_20 { get; set; }
		[ProtoMember(42)]
		public List<string> SlotLevelUids { get; set; }
		[ProtoMember(43)]
		public List<int> SlotXPValues { get; set; }
		[ProtoMember(44)]
		public List<int> SlotMVValues { get; set; }
		/// <summary>
		/// HiddenSlots is kept per slot, while Hidden applies to the whole entry. A false in either
		/// one cannot be told apart from an unset value.
		/// </summary>
		[ProtoMember(45)]
		public List<bool> HiddenSlots { get; set; }
		[ProtoMember(46)]
		public bool Hidden { get; set; }
		[ProtoMember(47)]
		public List<string> LegendaryThumbnails { get; set; }
		
	}
	[ProtoContract]
	public class SlotConfig {
		/// <summary>
		/// Every member is a string or a list of strings, even those named like numbers or angles,
		/// and nothing here parses or validates them.
		/// </summary>
		[ProtoMember(1)]
		public string type { get; set; }
		[ProtoMember(2)]
		public string score { get; set; }
		[ProtoMember(3)]
		public string minsize { get; set; }
		[ProtoMember(4)]
		public string mingroup { get; set; }
		[ProtoMember(5)]
		public string partner { get; set; }
		[ProtoMember(6)]
		public string animation { get; set; }
		[ProtoMember(7)]
		public string startframe { get; set; }
		[ProtoMember(8)]
		public string endframe { get; set; }
		[ProtoMember(9)]
		public List<string> encounter { get; set; } 
		[ProtoMember(10)]
		public string minposition { get; set; }
		[ProtoMember(11)]
		public string maxposition { get; set; }
		[ProtoMember(12)]
		public string maxgroup { get; set; }
		[ProtoMember(13)]
		public string maxsize { get; set; }
		[ProtoMember(14)]
		public string minfacingangle { get; set; }
		[ProtoMember(15)]
		public string maxfacingangle { get; set; }
		
	}
	
	/// <summary>
	/// Position and Rotation are plain float lists, so this type fixes neither their length nor the
	/// order of their components.
	/// </summary>
	[ProtoContract]
	public class AnimalPreviewConfig 
	{
		[ProtoMember(1)]
		public String Prefab { get; set; }
		[ProtoMember(2)]
		public String AnimController { get; set; }
		[ProtoMember(3)]
		public List<Single> Position { get; set; }
		[ProtoMember(4)]
		public List<Single> Rotation { get; set; }
		[ProtoMember(5)]
		public Single Scale { get; set; }
		[ProtoMember(6)] 
		public List<AnimalPreviewAnimationStateConfig> AnimStates { get; set; }
	}
	/// <summary>
	/// Holds one named state with its own Position, Rotation and Scale, in the same shape as the
	/// preview but without the prefab and controller.
	/// </summary>
	[ProtoContract]
	public class AnimalPreviewAnimationStateConfig
	{
		[ProtoMember(1)]
		public String Name { get; set; }
		[ProtoMember(2)]
		public List<float> Position { get; set; }
		[ProtoMember(3)]
		public List<float> Rotation { get; set; }
		[ProtoMember(4)]
		public float Scale { get; set; }
	}
}
