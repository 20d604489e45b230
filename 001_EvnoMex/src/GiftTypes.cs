/// <summary>
/// Gift kinds; GiftTypeTwoHours is an alias sharing the Regular value.
/// </summary>
public enum GiftTypes
{
	EXPLORER,
	SOCIAL,
	Regular,
	GiftTypeTwoHours = Regular
}
