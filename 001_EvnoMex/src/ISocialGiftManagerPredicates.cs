/// <summary>
/// Exposes whether gifts exist, and how many are unopened as an int.
/// </summary>
public interface ISocialGiftManagerPredicates
{
    bool HasGifts();
    int GiftsUnopened();
}
