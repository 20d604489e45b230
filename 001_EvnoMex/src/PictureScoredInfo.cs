/// <summary>
/// Carries a scored picture's outcome: state, slot, picture and slot-mastery XP and MV, and flags
/// for locked, lower-scored, mastered and key-locked cases. A share delegate and the tooltip kinds
/// follow it.
/// </summary>
public struct PictureScoredInfo
{
    public PictureScoreState state;
    public int slot;

    public bool masteryEarned;
    public int slotMasteryXP;
    public int slotMasteryMV;

    public int pictureXP;
    public int pictureMV;

    public bool slotLocked;
    public bool lowerScored;
    public bool mastered;
    public bool keysLocked;
}

public delegate void PictureShared();

public enum TooltipType
{
    None,
    Collect,
    Complete,
    Construction,
    GalleryNew,
    LabWorking,
    LabFinishedWorking,
    Unlocked
}
