//Make sure these states are complete and have the correct name for both Unity and Lua
public enum AnimalCollectionState
{
	/// <summary>
	/// Explicit values keep the numbers stable for Lua; renumbering breaks the match.
	/// </summary>
	NONE = 0,
	UNLOCKED = 1,
	NEW_IMAGES = 2,
	HAS_UNLOCKED_NEW_SLOT = UNLOCKED,
	HAS_NEW_EMPTY = UNLOCKED,
	HAS_NEW = NEW_IMAGES
}

public enum CollectionSlotState
{
	NONE = 0,
	UNLOCKED = 1,
	FIRST_TIME = 2,
	FIRST_TIME_MASTERY = 3,
	REPLACE_PICTURE = 4,
	REPLACE_PICTURE_MASTERY = 5,
	CREATED = 6,
	NOT_UNLOCKED = NONE,
	CURRENT = 7,
	UNKNWON_SLOT_HISTORY = -1
}
