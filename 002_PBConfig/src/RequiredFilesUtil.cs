/*
 * Static helper that turns a building's finished prefabs into required-file entries of [name,
 * priority].
 */
using System.Collections.Generic;
using PBConfig;

namespace PBConfig
{
    public class RequiredFilesUtil
    {
        /// <summary>
        /// Prefabs ["p1","p2"] with priority 2 give [["p1","2"],["p2","2"]]. A null list gives
        /// null, while an empty list gives an empty list. A null building throws.
        /// </summary>
        public static IList<IList<string>> GetBuildingRequiredFiles(IBuildingConfig building, int priority)
        {
            if (building.FinishedPrefabs != null)
            {
                var files = new List<IList<string>>();
                foreach (var fileName in building.FinishedPrefabs) { files.Add(new List<string>() { fileName, priority.ToString() }); }
                return files;
            }

            return null;
        }
    }
}
