/// <summary>
/// Slot states as Collection stores them in PBCollectionSlot.State; the numbers are those of
/// CollectionSlotState, which the album reads.
/// </summary>
public enum AnimalCollectionSlotState
{
	HIDDEN = (int)CollectionSlotState.NONE,
	EMPTY = (int)CollectionSlotState.UNLOCKED,
	NEW = (int)CollectionSlotState.FIRST_TIME,
	MASTERY = (int)CollectionSlotState.FIRST_TIME_MASTERY,
	UPGRADE = (int)CollectionSlotState.REPLACE_PICTURE,
	UPGRADE_MASTERY = (int)CollectionSlotState.REPLACE_PICTURE_MASTERY
}

/// <summary>
/// Slot states as the album's animal list sorts them: closed, newly unlocked (and still empty),
/// or seen; anything else holds a new picture.
/// </summary>
public enum SlotCollectionState
{
	SLOT_CLOSED_FROM_START = (int)CollectionSlotState.NONE,
	UNLOCKED = (int)CollectionSlotState.UNLOCKED,
	EMPTY = (int)CollectionSlotState.CURRENT
}

/// <summary>
/// HaveActiveMomento: the picture's slot already holds its momento, so the picture does not slot
/// in (PictureScoreState.NOT_SLOT_IN).
/// </summary>
public static class CollectionState
{
	public const PictureScoreState HaveActiveMomento = PictureScoreState.NOT_SLOT_IN;
}
