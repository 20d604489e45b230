/*
 * Exposes museum and player counters as queries keyed by exhibit, level, island or animal uid.
 * Several members mirror IMuseum, but here NumberOfTimesAlbumWasOpened is get-only. It also adds
 * session tours, artifact counts, visitor capacity and a replay-kit check.
 */
using PBGame;
using PBConfig;


public interface IMuseumPredicates
{
    long Value { get; set; }
    int ToursCompleted();
    int SessionToursCompleted();

    int NumberOfPlaysOnRegion(string exhibitUid);
    int NumberOfPlaysOnLevel(string exhibitUid, string levelUid);
    int CurrentPlayOnLevel(string exhibitUid, string levelUid);
    int MaxTourOnLevel(string exhibitUid, string levelUid);
    int NumberOfArtifacts(string exhibitUid);
    bool IsIslandUnlocked(string islandUid);
    int MaxVisitorsCapacity ();
    bool IsReplayKitAvailable();

    int PicturesTaken{ get; set; }
    int PicturesStored{ get; set; }
    int PicturesSold{ get; set; }
    int FriendsInvited{ get; set; }
    int CoinsSpentDecorations { get; set; }
    int MiniLevelsUnlocked { get; }
    int NumberOfTimesAlbumWasOpened { get; }

    int NumberOfPicturesOfAnimal(string animalUid);
    int GetTimesAlbumWasOpened(string exhibitUid);
}
