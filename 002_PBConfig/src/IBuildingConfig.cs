/*
 * Interface that sets out the full read-write shape of a building config. RequiredFilesUtil reads
 * its FinishedPrefabs to list the files a building needs.
 */
using System.Collections.Generic;

namespace PBConfig
{
    public interface IBuildingConfig
    {
        string Uid { get; set; }
        int Type { get; set; }
        /// <summary>
        /// A list of times, with FastFinishPrices and MuseumValues as parallel lists of longs.
        /// Their index alignment is not enforced here.
        /// </summary>
        List<float> ConstructionTimes { get; set; }
        string EmptyPlotPrefab { get; set; }
        string ConstructionPrefab { get; set; }
        /// <summary>
        /// Each entry becomes one required file in RequiredFilesUtil.GetBuildingRequiredFiles, all
        /// at the caller's priority.
        /// </summary>
        List<string> FinishedPrefabs { get; set; }
        string CurrencyType { get; set; }
        List<Price> Prices { get; set; }
        List<long> FastFinishPrices { get; set; }
        List<long> MuseumValues { get; set; }
        string Name { get; set; }
        string FlavorText { get; set; }
        List<string> Stats { get; set; }
        List<string> Tags { get; set; }
        string Prefab { get; set; }
        List<BuildingUnlockIconsConfig> UnlockIcons { get; set; }
        List<string> UpgradeThumbnails { get; set; }
        string ExhibitUid { get; set; }
        List<string> CompleteFlavorText { get; set; }
    }
}
