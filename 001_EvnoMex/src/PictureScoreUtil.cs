/*
 * Scores a photographed animal by mapping measured values (size percentage, distance from a
 * center, facing angle, pose frame, group size, visible hitboxes) to points through configurable
 * tables. Every public method first calls GetConfigForAnimal, which starts from the "Default"
 * picture-score entry and overrides it, field by field, with the entries keyed by the animal id,
 * by "-encounterId" and by "animalId-encounterId", in that order, so the most specific entry wins.
 * Score tables are dictionaries whose string keys are parsed as numbers, sorted, and used as
 * breakpoints between which scores are linearly interpolated. The GetMax methods report each
 * table's highest value from ids alone. Nothing is stored between calls; each call asks
 * ConfigProvider again.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

class PictureScoreUtil
{

    /// <summary>
    /// Every merge starts from this entry and GetConfigForAnimal reads its fields without a null
    /// check, so the "Default" entry must exist and be a PictureScoreConfig.
    /// </summary>
    private static PBConfig.PictureScoreConfig GetDefaultConfig()
    {
        var configDict = ConfigProvider.GetConfig().Get<PBConfig.PictureScoreConfig>();

        return configDict["Default"] as PBConfig.PictureScoreConfig;
    }

    /// <summary>
    /// A null result means "no override" to UpdateMergedConfig, which skips it.
    /// </summary>
    private static PBConfig.PictureScoreConfig GetAnimalConfig(string animalId)
    {
        var configDict = ConfigProvider.GetConfig().Get<PBConfig.PictureScoreConfig>();

        PBConfig.PictureScoreConfig config = null;

        // animalId overrides the default score config
        if (configDict.Contains(animalId))
        {
            config = configDict[animalId] as PBConfig.PictureScoreConfig;
        }

        return config;
    }


    private static PBConfig.PictureScoreConfig GetEncounterConfig(string encounterId)
    {
        var configDict = ConfigProvider.GetConfig().Get<PBConfig.PictureScoreConfig>();

        PBConfig.PictureScoreConfig config = null;
        // The leading hyphen keeps encounter entries apart from animal entries, e.g. encounter
        // "12" is looked up as "-12".
        string configName = string.Format("-{0}", encounterId);

        // encounterId overrides the default score config
        if (configDict.Contains(configName))
        {
            config = configDict[configName] as PBConfig.PictureScoreConfig;
        }

        return config;
    }

    private static PBConfig.PictureScoreConfig GetAnimalEncounterConfig(string animalId, string encounterId)
    {
        var configDict = ConfigProvider.GetConfig().Get<PBConfig.PictureScoreConfig>();

        PBConfig.PictureScoreConfig config = null;
        // For animal "lion" and encounter "12" the key is "lion-12"; string.Format turns a null
        // argument into an empty string, so a null encounter gives "lion-".
        string configName = string.Format("{0}-{1}", animalId, encounterId);

        // animalId and encounterId together override the default score config
        if (configDict.Contains(configName))
        {
            config = configDict[configName] as PBConfig.PictureScoreConfig;
        }

        return config;
    }

    /// <summary>
    /// Builds the effective config for one animal and encounter; called once per public method
    /// call, so two scores for the same capture each rebuild it.
    /// </summary>
    private static PBConfig.PictureScoreConfig GetConfigForAnimal(string animalId, string encounterId)
    {
        var defaultConfig = GetDefaultConfig();

        // With both ids null the stored default object itself is returned rather than a merged
        // copy; every caller here only reads from it.
        if (animalId == null && encounterId == null)
        {
            return defaultConfig;
        }

        var animalConfig = GetAnimalConfig(animalId);
        var encounterConfig = GetEncounterConfig(encounterId);
        var animalEncounterConfig = GetAnimalEncounterConfig(animalId, encounterId);

        // Populate an object with the merged configs for the animal
        // Configurations are named based on encounter id, animal id, or both animal id and encounter id
        // If a configuration does not exist, values from the default config are used
        PBConfig.PictureScoreConfig config = new PBConfig.PictureScoreConfig();

        // pull defaults from the base config
        config.Size = defaultConfig.Size;
        // These assignments copy references, so the merged object shares the default's
        // dictionaries and lists rather than holding copies of them.
        config.Position = defaultConfig.Position;
        config.Facing = defaultConfig.Facing;
        config.Pose = defaultConfig.Pose;
        config.Group = defaultConfig.Group;
        config.PositionCenter = defaultConfig.PositionCenter;
        config.SpecialTags = defaultConfig.SpecialTags;
        config.AngleCenter = defaultConfig.AngleCenter;
        config.RequiredHitboxes = defaultConfig.RequiredHitboxes;

        // headshot stuff -------------------
        config.HeadSize = defaultConfig.HeadSize;
        config.HeadPosition = defaultConfig.HeadPosition;
        config.HeadHitbox = defaultConfig.HeadHitbox;
        config.SizeThreshold = defaultConfig.SizeThreshold;

        // update the defaults with the animal specific settings
        UpdateMergedConfig(config, animalConfig);
        // Order matters because each call overwrites what came before: if the default, the animal
        // entry and the "-encounterId" entry all define Size, the encounter's Size is used, and a
        // "animalId-encounterId" entry with Size would replace that in turn.
        UpdateMergedConfig(config, encounterConfig);
        UpdateMergedConfig(config, animalEncounterConfig);

        return config;
    }

    /// <summary>
    /// Collections replace the merged value only when non-null and non-empty, so an override can
    /// never clear a table; a missing or empty table means "inherit".
    /// </summary>
    private static void UpdateMergedConfig(PBConfig.PictureScoreConfig mergedConfig, PBConfig.PictureScoreConfig configToMerge)
    {
        if (configToMerge != null)
        {
            if (configToMerge.Size != null && configToMerge.Size.Count > 0)
            {
                mergedConfig.Size = configToMerge.Size;
            }
            if (configToMerge.Position != null && configToMerge.Position.Count > 0)
            {
                mergedConfig.Position = configToMerge.Position;
            }
            if (configToMerge.Facing != null && configToMerge.Facing.Count > 0)
            {
                mergedConfig.Facing = configToMerge.Facing;
            }
            if (configToMerge.Pose != null && configToMerge.Pose.Count > 0)
            {
                mergedConfig.Pose = configToMerge.Pose;
            }
            if (configToMerge.Group != null && configToMerge.Group.Count > 0)
            {
                mergedConfig.Group = configToMerge.Group;
            }
            if (configToMerge.PositionCenter != null && configToMerge.PositionCenter.Count > 0)
            {
                mergedConfig.PositionCenter = configToMerge.PositionCenter;
            }
            // A negative AngleCenter in an override means "inherit"; zero and above replace the
            // inherited value.
            if (configToMerge.AngleCenter >= 0)
            {
                mergedConfig.AngleCenter = configToMerge.AngleCenter;
            }
            if (configToMerge.SpecialTags != null && configToMerge.SpecialTags.Count > 0)
            {
                mergedConfig.SpecialTags = configToMerge.SpecialTags;
            }
            // Unlike the other tables this one is replaced whenever non-null, so an override with
            // an empty map leaves no required hitboxes.
            if (configToMerge.RequiredHitboxes != null)
            {
                mergedConfig.RequiredHitboxes = configToMerge.RequiredHitboxes;
            }
            if (configToMerge.HeadSize != null && configToMerge.HeadSize.Count > 0)
            {
                mergedConfig.HeadSize = configToMerge.HeadSize;
            }
            if (configToMerge.HeadPosition != null && configToMerge.HeadPosition.Count > 0)
            {
                mergedConfig.HeadPosition = configToMerge.HeadPosition;
            }
            if (!string.IsNullOrEmpty(configToMerge.HeadHitbox))
            {
                mergedConfig.HeadHitbox = configToMerge.HeadHitbox;
            }
            // As with AngleCenter, a negative threshold means "inherit".
            if (configToMerge.SizeThreshold >= 0f)
            {
                mergedConfig.SizeThreshold = configToMerge.SizeThreshold;
            }
        }
    }

    /// <summary>
    /// All operands are ints, so the product is divided with integer truncation before Mathf.Round
    /// sees it: x=73 between (100,50) and (50,30) gives (-20*-27)/-50 = 540/-50 = -10 after
    /// truncation, so 40, where exact arithmetic gives 39.2.
    /// </summary>
    private static int InterpolateScore(int x, int x0, int y0, int x1, int y1)
    {
        return (int) Mathf.Round(y0 + (y1 - y0) * (x - x0) / (x1 - x0));
    }

    /// <summary>
    /// Casting y1 to float makes the whole expression float, so only the final result is rounded:
    /// angle 20 between (10,100) and (30,50) gives 100 + (-50*10)/20 = 75.
    /// </summary>
    private static int InterpolateScoreFloat(float x, float x0, int y0, float x1, int y1)
    {
        return (int) Mathf.Round(y0 + ((float) y1 - y0) * (x - x0) / (x1 - x0));
    }

    /// <summary>
    /// Comes from the merged config, so the default applies unless an override sets a value of zero
    /// or more.
    /// </summary>
    public static float GetSizeThreshold(AnimalCapture animalCapture)
    {
        var scoreConfig = GetConfigForAnimal(animalCapture.AnimalUid, animalCapture.encounterId);

        return scoreConfig.SizeThreshold;
    }

    public static int GetSizeScore(int percentage, AnimalCapture animalCapture)
    {
        var scoreConfig = GetConfigForAnimal(animalCapture.AnimalUid, animalCapture.encounterId);
        return SizeScoreHelper(percentage, scoreConfig.Size);
    }

    public static int GetHeadSizeScore(int percentage, AnimalCapture animalCapture)
    {
        var scoreConfig = GetConfigForAnimal(animalCapture.AnimalUid, animalCapture.encounterId);
        return SizeScoreHelper(percentage, scoreConfig.HeadSize);
    }

    /// <summary>
    /// Keys are sorted by numeric value, largest first, and the loop stops at the first key not
    /// above the percentage. With {"10":20,"50":100} and 30%: "50" fails, "10" matches, and the
    /// score is interpolated between (50,100) and (10,20) as 100 + (-80*-20)/-40 = 60. Any
    /// percentage of 50 or more gets a flat 100; below 10 falls through to 0. Keys must parse as
    /// integers, or int.Parse throws.
    /// </summary>
    private static int SizeScoreHelper(int percentage, Dictionary<string, int> size)
    {
        var orderedKeys = size.Keys.OrderByDescending(k => int.Parse(k)).ToList();

        for (var i = 0; i < orderedKeys.Count(); i++)
        {
            var currentKey = int.Parse(orderedKeys[i]);
            if (percentage >= currentKey)
            {
                // Matching the largest key means the percentage is at or above the top breakpoint,
                // so there is no higher point to interpolate toward.
                if (i == 0)
                {
                    return size[orderedKeys[i]];
                }
                else
                {
                    var previousKey = int.Parse(orderedKeys[i - 1]);
                    var currentScore = size[orderedKeys[i]];
                    var previousScore = size[orderedKeys[i - 1]];
                    return InterpolateScore(percentage, previousKey, previousScore, currentKey, currentScore);
                }
            }
        }
        return 0;
    }

    public static List<float> GetPositionCenter(AnimalCapture animalCapture)
    {
        var scoreConfig = GetConfigForAnimal(animalCapture.AnimalUid, animalCapture.encounterId);
        return scoreConfig.PositionCenter;
    }

    public static float GetAngleCenter(AnimalCapture animalCapture)
    {
        var scoreConfig = GetConfigForAnimal(animalCapture.AnimalUid, animalCapture.encounterId);
        return scoreConfig.AngleCenter;
    }

    public static int GetPositionScore(int percentDistance, AnimalCapture animalCapture)
    {
        var scoreConfig = GetConfigForAnimal(animalCapture.AnimalUid, animalCapture.encounterId);
        return PositionScoreHelper(percentDistance, scoreConfig.Position);
    }

    public static int GetHeadPositionScore(int percentDistance, AnimalCapture animalCapture)
    {
        var scoreConfig = GetConfigForAnimal(animalCapture.AnimalUid, animalCapture.encounterId);
        return PositionScoreHelper(percentDistance, scoreConfig.HeadPosition);
    }

    /// <summary>
    /// Works like SizeScoreHelper mirrored: keys ascend and the first key at or above the distance
    /// is taken, so smaller distances score as configured for the smallest key. With
    /// {"0":100,"50":0} a distance of 20 interpolates to 100 + (-100*20)/50 = 60.
    /// </summary>
    private static int PositionScoreHelper(int percentDistance, Dictionary<string, int> position)
    {
        var orderedKeys = position.Keys.OrderBy(k => int.Parse(k)).ToList();

        for (var i = 0; i < orderedKeys.Count(); i++)
        {
            var currentKey = int.Parse(orderedKeys[i]);
            if (percentDistance <= currentKey)
            {
                if (i == 0)
                {
                    return position[orderedKeys[i]];
                }
                else
                {
                    var previousKey = int.Parse(orderedKeys[i - 1]);
                    var currentScore = position[orderedKeys[i]];
                    var previousScore = position[orderedKeys[i - 1]];
                    return InterpolateScore(percentDistance, previousKey, previousScore, currentKey, currentScore);
                }
            }
        }

        // Distances past the largest key keep that key's score instead of dropping to 0, and
        // Last() throws on an empty table, so Position and HeadPosition need at least one entry.
        return position[orderedKeys.Last()];
    }

    public static int GetFacingScore(float angleDistance, AnimalCapture animalCapture)
    {
        var scoreConfig = GetConfigForAnimal(animalCapture.AnimalUid, animalCapture.encounterId);
        // This uses the same rule as position, but with float keys. float.Parse reads them with
        // the invariant culture's decimal separator.
        var orderedKeys = scoreConfig.Facing.Keys.OrderBy(k => float.Parse(k, CultureInfo.InvariantCulture)).ToList();

        // With {"0":50,"90":0} an angle of 45 matches "90" and interpolates between (0,50) and
        // (90,0) to 25.
        for (var i = 0; i < orderedKeys.Count(); i++)
        {
            var currentKey = float.Parse(orderedKeys[i], CultureInfo.InvariantCulture);
            if (angleDistance <= currentKey)
            {
                if (i == 0)
                {
                    return scoreConfig.Facing[orderedKeys[i]];
                }
                else
                {
                    var previousKey = float.Parse(orderedKeys[i - 1], CultureInfo.InvariantCulture);
                    var currentScore = scoreConfig.Facing[orderedKeys[i]];
                    var previousScore = scoreConfig.Facing[orderedKeys[i - 1]];
                    return InterpolateScoreFloat(angleDistance, previousKey, previousScore, currentKey, currentScore);
                }
            }
        }

        // Angles past the largest key keep that key's score, as in PositionScoreHelper.
        return scoreConfig.Facing[orderedKeys.Last()];
    }

    /// <summary>
    /// Each Pose entry is read as a list whose index 0 is a start frame (inclusive), index 1 an end
    /// frame (exclusive) and index 2 the score.
    /// </summary>
    public static int GetPoseScore(AnimalCapture animalCapture)
    {
        var scoreConfig = GetConfigForAnimal(animalCapture.AnimalUid, animalCapture.encounterId);

        // If the animal reports that it wants its animation evaluated, follow that
        if (animalCapture.evaluatePose && scoreConfig.Pose.ContainsKey(animalCapture.animation))
        {
            var poseConfig = scoreConfig.Pose[animalCapture.animation];
            // With [10,20,5], frames 10 to 19 score 5 and frame 20 scores 0; entries without
            // exactly three values never score here.
            if (poseConfig.Count == 3 && animalCapture.animationFrame >= poseConfig[0] && animalCapture.animationFrame < poseConfig[1])
            {
                return poseConfig[2];
            }
        }

        // Otherwise, check for special tags
        else if (animalCapture.specialTag != null && scoreConfig.Pose.ContainsKey(animalCapture.specialTag))
        {
            // Reached when evaluatePose is false or the animation has no entry; the tag's entry
            // scores regardless of frame and is not length-checked, so it needs at least three
            // values.
            var poseConfig = scoreConfig.Pose[animalCapture.specialTag];
            return poseConfig[2];
        }

        return 0;
    }

    /// <summary>
    /// Tag choice differs from GetPoseScore: evaluatePose alone selects the animation, even when
    /// the animation has no Pose entry, and the special tag is then not tried.
    /// </summary>
    public static string GetSpecialTagDescription(AnimalCapture animalCapture)
    {

        var scoreConfig = GetConfigForAnimal(animalCapture.AnimalUid, animalCapture.encounterId);
        // With neither source set, the empty string is the key looked up.
        string currentTag = string.Empty;

        if (animalCapture.evaluatePose)
        {
            currentTag = animalCapture.animation;
        }
        else if (animalCapture.specialTag != null)
        {
            currentTag = animalCapture.specialTag;
        }

        if (scoreConfig.SpecialTags != null && scoreConfig.SpecialTags.ContainsKey(currentTag))
        {
            return scoreConfig.SpecialTags[currentTag];
        }

        // Fallback text returned when the config has no description for the chosen tag.
        return "PICSCORE_SHOT_SPECIAL";
    }

    /// <summary>
    /// A step function without interpolation: the largest key not above the group size wins. With
    /// {"2":10,"5":30}, a group of 4 gets 10, 7 gets 30 and 1 gets 0.
    /// </summary>
    public static int GetGroupScore(int groupSize, AnimalCapture animalCapture)
    {
        var scoreConfig = GetConfigForAnimal(animalCapture.AnimalUid, animalCapture.encounterId);
        var orderedKeys = scoreConfig.Group.Keys.OrderByDescending(k => int.Parse(k)).ToList();

        for (var i = 0; i < orderedKeys.Count(); i++)
        {
            var currentKey = int.Parse(orderedKeys[i]);
            if (groupSize >= currentKey)
            {
                return scoreConfig.Group[orderedKeys[i]];
            }
        }

        return 0;
    }

    /// <summary>
    /// Both ids default to null, which yields the Default table's maximum; Max throws if the merged
    /// table is empty.
    /// </summary>
    public static int GetMaxSizeScore(string animalId = null, string encounterId = null)
    {
        var scoreConfig = GetConfigForAnimal(animalId, encounterId);
        return scoreConfig.Size.Values.Max();
    }

    public static int GetMaxHeadSizeScore(string animalId = null, string encounterId = null)
    {
        var scoreConfig = GetConfigForAnimal(animalId, encounterId);
        return scoreConfig.HeadSize.Values.Max();
    }

    public static int GetMaxPositionScore(string animalId = null, string encounterId = null)
    {
        var scoreConfig = GetConfigForAnimal(animalId, encounterId);
        return scoreConfig.Position.Values.Max();
    }

    public static int GetMaxHeadPositionScore(string animalId = null, string encounterId = null)
    {
        var scoreConfig = GetConfigForAnimal(animalId, encounterId);
        return scoreConfig.HeadPosition.Values.Max();
    }

    public static int GetMaxFacingScore(string animalId = null, string encounterId = null)
    {
        var scoreConfig = GetConfigForAnimal(animalId, encounterId);
        return scoreConfig.Facing.Values.Max();
    }

    /// <summary>
    /// Takes index 2 of each entry as in GetPoseScore; starting from 0 means an empty table yields
    /// 0 and negative pose scores never lower the result.
    /// </summary>
    public static int GetMaxPoseScore(string animalId = null, string encounterId = null)
    {
        var scoreConfig = GetConfigForAnimal(animalId, encounterId);
        var maxScore = 0;
        foreach (var key in scoreConfig.Pose.Keys)
        {
            maxScore = Mathf.Max(maxScore, scoreConfig.Pose[key][2]);
        }
        return maxScore;
    }

    public static int GetMaxGroupScore(string animalId = null, string encounterId = null)
    {
        var scoreConfig = GetConfigForAnimal(animalId, encounterId);
        return scoreConfig.Group.Values.Max();
    }

    /// <summary>
    /// Returns a cap between the smallest multiplier of any missing required hitbox and 1. With
    /// required {"head":0.5,"tail":0.8} and only "tail" visible the cap is 0.5; with both visible
    /// it stays 1, and multipliers above 1 never raise it.
    /// </summary>
    public static float GetHitboxScore(AnimalCapture animalCapture)
    {
        var scoreConfig = GetConfigForAnimal(animalCapture.AnimalUid, animalCapture.encounterId);
        var maxAllowedScore = 1f;

        // Check for required hitbox configuration
        var requiredHitboxes = scoreConfig.RequiredHitboxes;
        if (requiredHitboxes != null)
        {
            var requiredHitboxNames = requiredHitboxes.Keys;
            foreach (var hitboxName in requiredHitboxNames)
            {
                // If the required hitbox is visible, continue
                if (animalCapture.visibleHitboxes.Find(hitboxInfo => hitboxInfo.name == hitboxName) != null)
                {
                    continue;
                }

                // Otherwise, modify the score to reflect the impact of this hitbox's configured visibility
                var hitboxMultiplier = requiredHitboxes[hitboxName];
                // Only the strictest missing hitbox counts; the multipliers do not compound.
                if (maxAllowedScore > hitboxMultiplier)
                {
                    maxAllowedScore = hitboxMultiplier;
                }
            }
        }

        return maxAllowedScore;
    }

    public static AnimalCaptureHitbox GetHeadHitbox(AnimalCapture animalCapture)
    {
        var scoreConfig = GetConfigForAnimal(animalCapture.AnimalUid, animalCapture.encounterId);

        // Names must match exactly; the first visible hitbox named HeadHitbox is returned, or null
        // when none is visible.
        return animalCapture.visibleHitboxes.Find(hbox => hbox.name == scoreConfig.HeadHitbox);
    }
}
