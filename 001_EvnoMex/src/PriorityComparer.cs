/*
 * Orders achievement configs by ascending Priority for sorts that take an IComparer, placing null
 * entries before every non-null one.
 */
using PBConfig;
using System.Collections.Generic;

/// <summary>
/// Comparer for achievements priorities.
/// </summary>
internal class PriorityComparer : IComparer<AchievementConfig>
{
    /// <summary>
    /// Compare achievementss by their priority.
    /// </summary>
    public int Compare(AchievementConfig achievement1, AchievementConfig achievement2)
    {
        
        if ((achievement1 == null) && (achievement2 == null))
        {
            return 0;
        }
        // A null first argument ranks lower, so nulls gather at the front of a sorted list.
        if ((achievement1 == null) && (achievement2 != null))
        {
            return -1;
        }
        if ((achievement1 != null) && (achievement2 == null))
        {
            return 1;
        }

        // Both are non-null here; priorities 1 and 3 give a negative result, so 1 sorts first.
        return achievement1.Priority.CompareTo(achievement2.Priority);
    }
}
