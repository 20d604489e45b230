/// <summary>
/// Categories that group dialog lines, from greetings and score remarks to loading tips.
/// </summary>
public enum DialogCategory
{
	GREETING,
	GENERAL,
	PREDICATE,
	ENDING,
	INFO,
	FACING_SCORE,
	SIZE_SCORE,
	POSITION_SCORE,
	POSE_SCORE,
	GROUP_SCORE,
	SCORE_GREETING,
	PRE_SCORE,
	UPGRADE,
	LOADING_LEVEL_TIP,
	ITEM_REWARDS
}
