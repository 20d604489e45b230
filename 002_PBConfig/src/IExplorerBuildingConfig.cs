/*
 * Read-write explorer building settings: visit counts, two percentages, a journey time, reward
 * icons and a cooldown.
 */
using System.Collections.Generic;

namespace PBConfig
{
    public interface IExplorerBuildingConfig
    {
        List<int> NumberOfVisits { get; set; }
        int PercentageOfFB { get; set; }
        int PercentageOfFav { get; set; }
        float JourneyTime { get; set; }
        List<string> RewardIcons { get; set; }
        int CooldownTime { get; set; }
    }
}
