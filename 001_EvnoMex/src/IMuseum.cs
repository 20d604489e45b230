/*
 * Declares the full museum state contract, extending IAnimalVault with value, visitor limit,
 * lobby, bank, explorer building, exhibit data, buildings, picture and social counters, gifts,
 * world drops, islands, collections and tour shuffle bags. Most of it is settable, and
 * SetProtoBufObject accepts a whole PBMuseum built from PBGame protobuf types. Plays, current play
 * and maximum tour are each addressed by an exhibit uid paired with a level uid. The album-open
 * count exists both as a total property and as a per-exhibit getter with its own increment.
 */
using UnityEngine;
using System.Collections;
using PBGame;
using System.Collections.Generic;
using System;

public interface IMuseum : IAnimalVault
{
    long Value { get; set; }
    uint MaxVisitors { get; }
    PBLobby Lobby{ get; set; }
    PBBank Bank{ get; set; }
    PBExplorerBuilding ExplorerBuilding { get; set; }
    IDictionary<string, PBExhibitData> ExhibitsData { get; set; }
    DateTime LastDecoPurchaseDate { get; set; }

    IList<PBBuilding> Buildings{ get; set; }
    int PicturesTaken{ get; set; }
    int PicturesStored{ get; set; }
    int PicturesSold{ get; set; }
    int FriendsInvited{ get; set; }
    int CoinsSpentDecorations{ get; set; }
    int MiniLevelsUnlocked { get; }

    IList<PBGift> Gifts { get; }
    PBWorldDrops WorldDrops { get; set; }

    Dictionary<string, PBIsland> Islands{ get; }

    /// <summary>
    /// TourShuffleBag is one int list for the whole museum, while LevelTourShuffleBag keeps a
    /// separate PBLevelShuffleBag under each string key.
    /// </summary>
    IList<int> TourShuffleBag { get; set; }
    Dictionary<string, PBLevelShuffleBag> LevelTourShuffleBag{ get; set; }
    int TotalAnimalsUnlocked { get; }
    int IslandsUnlocked { get; }

    int NumberOfRollPacksPurchased { get; set; }
    int NumberOfTimesAlbumWasOpened { get; set; }

    /// <summary>
    /// NPL takes the same exhibit and level uid pair as NumberOfPlaysOnLevel, and CPL the same pair
    /// as CurrentPlayOnLevel.
    /// </summary>
    int NPL(string exhibitUid, string levelUid);                                       // Number of plays in level
    int NumberOfPlaysOnLevel(string exhibitUid, string levelUid);
    int CPL(string exhibitUid, string levelUid);                                       // Current play in level
    int CurrentPlayOnLevel(string exhibitUid, string levelUid);
    int NumberOfPlaysOnRegion(string exhibitUid);
    int ToursCompleted();
    void IncreaseNumberOfPlays(string exhibitUid, string levelUid);
    void AddBuilding(PBBuilding building);

    void SetProtoBufObject(PBMuseum museum);

    void AddGiftShopItem(string exhibitUid, string itemUid);
    void AddArtifact(string exhibitUid, string artifactUid);
    void AddMiniLevelUnlocked(string levelUid);
    bool IsIslandUnlocked(string islandUid);

    void AddGift(PBGift gift);
    PBGift GetGiftById(string id);
    /// <summary>
    /// Leaving out the type argument asks for a GiftTypes.GiftTypeTwoHours gift, so callers that
    /// want another gift type must pass it.
    /// </summary>
    PBGift GetNextNotClaimedGift(GiftTypes type = GiftTypes.GiftTypeTwoHours);

    Dictionary<string, PBCollection> Collections{ get; }

    void IncreasePicturesOfAnimal(string animalUid);
    int MaxTourOnLevel(string exhibitUid, string levelUid);
    void IncreaseMaxTour(string exhibitUid, string levelUid);

    void UnlockAllAnimals();
    void IncNumTimesAlbumIsOpen(string exhibitUid);
    int GetTimesAlbumWasOpened(string exhibitUid);

    bool IsMiniLevelUnlocked(string levelUid);
}
