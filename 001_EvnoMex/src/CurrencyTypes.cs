/// <summary>
/// Five currency kinds numbered zero to four, Regular through SocialKeys.
/// </summary>
public enum CurrencyTypes
{
	Regular = 0,
	Premium = 1,
	Tickets = 2,
	MuseumValue = 3,
	SocialKeys = 4,
}
