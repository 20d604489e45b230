/*
 * NPC contract: setters supply the dialog id, director and dialog engine, and mood and tolerance
 * are float get/set pairs.
 */
using UnityEngine;

public interface INPCAgent
{
    void SetDialogId(string id);

    void SetNPCDirector(INPCDirector director);
    void SetDialogEngine(DialogEngine engine);

    INPCDirector GetNPCDirector();

    float GetMoodLevel();
    void SetMoodLevel(float mood);
    float GetToleranceLevel();
    void SetToleranceLevel(float tolerance);

    void GoOutOfThisPlace();
}
