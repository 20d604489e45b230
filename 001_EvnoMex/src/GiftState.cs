/// <summary>
/// States of an explorer's gift, stored as int like GiftStates: a new gift can be accepted.
/// </summary>
public enum GiftState
{
	NONE = (int)GiftStates.NOT_CLAIMED,
	AVAILABLE = NONE,
	ACCEPTED = (int)GiftStates.CLAIMED
}

/// <summary>
/// A visitor's gift is an explorer gift (GiftTypes.EXPLORER), stored as int.
/// </summary>
public enum GiftType
{
	VISITOR = (int)GiftTypes.EXPLORER
}
