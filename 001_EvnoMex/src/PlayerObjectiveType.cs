/// <summary>
/// Classifies a player objective as an achievement (0) or a quest (1).
/// </summary>
public enum PlayerObjectiveType
{
    ACHIEVEMENT = 0,
    QUEST = 1
}
