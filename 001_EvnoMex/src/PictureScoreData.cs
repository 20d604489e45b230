/*
 * Bundles the data for one scored picture: exhibit, level and collection uids, the picture and
 * capture, capture scores, a mastery flag, and XP and MV amounts.
 */
using System.Collections.Generic;
using PBGame;

public struct PictureScoreData
{
    public string exhibitUid;
    public string levelUid;
    public string collectionUid;
    public PBPicture picture;
    public List<CaptureScore> scores;
    public Capture capture;
    public bool masteryEarned;
    public int slotMasteryXP;
    public int slotMasteryMV;
    public int pictureXP;
    public int pictureMV;
}
