/*
 * Protobuf contract for a string-keyed map of ShopConfig rows.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace PBConfig
{
	[ProtoContract]
	public class ShopConfigList : Dictionary<string, ShopConfig>
	{
	}
}
