/*
 * Stores objective progress records, each addressed by a parent uid plus its own uid, with lookup,
 * status change, removal and counting by type. The status getters and setters use int, while
 * StartObjective takes an ObjectiveState.
 */
using PBGame;
using System.Collections.Generic;
using System.Runtime.InteropServices;

public interface IObjectivesProgress
{
    IDictionary<string, PBObjectiveProgress> GetAllObjectives();
    IList<PBObjectiveProgress> GetObjectivesByType(int type);
    void SetObjectiveStatus(string parentUid, string uid, int state);
    void SetObjectiveStatus(PBObjectiveProgress progress, int state);

    /// <summary>
    /// Through the Optional and DefaultParameterValue attributes, state defaults to IN_PROGRESS,
    /// and the trailing accumulator, duration and creation time default to zero.
    /// </summary>
    PBObjectiveProgress StartObjective(string parentUid, string uid, PlayerObjectiveType type,
        [Optional][DefaultParameterValue(ObjectiveState.IN_PROGRESS)] ObjectiveState state,
        float initialAccum = 0, int durationTime = 0, double createdAt = 0);

    int GetObjectiveStatus(string parentUid, string uid);
    PBObjectiveProgress GetObjectiveProgress(string parentUid, string uid);
    void RemoveObjective(string parentUid, string uid);
    int CountByType(PlayerObjectiveType type);
}
