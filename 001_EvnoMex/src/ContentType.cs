/// <summary>
/// Two-member enum, TEXT and IAP, explicitly numbered zero and one.
/// </summary>
public enum ContentType
{
	TEXT = 0,
	IAP = 1,
}
