/*
 * Shared shape of objective configs, which AchievementObjectiveConfig and QuestObjectiveConfig
 * implement.
 */
namespace PBConfig
{
    public interface IPlayerObjectiveConfig
    {
        string Uid {get; set; }
        /// <summary>
        /// Get-only; each implementer computes it from its own id field.
        /// </summary>
        string ParentUid { get; }
        string Message {get; set; }
        string CompleteCondition {get; set; }
        string MessageFilter {get; set; }
    }
}
