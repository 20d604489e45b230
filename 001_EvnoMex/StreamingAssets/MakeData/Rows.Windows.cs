// Rows the window tests need: the rewards that the level-up window shows and grants on levels 2 and 3.
using System.Collections.Generic;
using PBConfig;

static partial class MakeData
{
	static void RowsWindows()
	{
		PlayerLevelConfigList levels = Table<PlayerLevelConfigList>("PlayerLevelConfig");
		levels.TryAdd("2", new PlayerLevelConfig { Uid = "2", Level = 2, RequiredXP = 100 });
		levels.TryAdd("3", new PlayerLevelConfig { Uid = "3", Level = 3, RequiredXP = 300 });
		levels["2"].Reward ??= new Dictionary<string, string> { ["premium"] = "2", ["regular"] = "200" };
		levels["3"].Reward ??= new Dictionary<string, string> { ["premium"] = "3" };
	}
}
