/// <summary>
/// Picture score tiers, from REGULAR at 0 up to PERFECT at 3.
/// </summary>
public enum PictureScoreType
{
    REGULAR = 0,
    PRO = 1,
    EXPERT = 2,
    PERFECT = 3
}
