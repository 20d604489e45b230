/// <summary>
/// Three picture score states: not slot in, slot in, and replace.
/// </summary>
public enum PictureScoreState
{
    NOT_SLOT_IN = 0,
    SLOT_IN = 1,
    REPLACE = 2
}
