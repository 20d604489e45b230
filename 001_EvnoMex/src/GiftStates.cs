/// <summary>
/// Claim states for a gift; NotClaimed is an alias with the same value as NOT_CLAIMED.
/// </summary>
public enum GiftStates
{
	NOT_CLAIMED,
	CLAIMED,
	NotClaimed = NOT_CLAIMED
}
