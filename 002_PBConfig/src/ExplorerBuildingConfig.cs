using ProtoBuf;
using System.Collections.Generic;

namespace PBConfig
{
	[ProtoContract]
	public class ExplorerBuildingConfigList : Dictionary<string, ExplorerBuildingConfig>
	{
	}

	/// <summary>
	/// The fields are in 003_PBConfig/src/PBConfig/PBConfig.cs; this part makes it a PBConfig
	/// (sub-type 108) and a building.
	/// </summary>
	public partial class ExplorerBuildingConfig : PBConfig, IBuildingConfig, IExplorerBuildingConfig
	{
	}
}
