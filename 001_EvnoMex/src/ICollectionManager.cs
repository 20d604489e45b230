/*
 * Album collection queries keyed by exhibit, animal and slot index. It counts pictures and slots
 * per region, answers slot completion and visibility, unlocks slots, and turns a scored picture
 * into a PictureScoredInfo. Two events report changes in available slots and album slot unlocks,
 * the second with the AlbumSlotUnlocked signature.
 */
using System.Collections.Generic;
using PBConfig;

public interface ICollectionManager
{
	event AvailableSlotsChanged OnAvailableSlotsChanged;

	event AlbumSlotUnlocked OnAlbumSlotUnlocked;

	int NumOfPicturesPerRegion(string region);

	int TotalPictures();

	int GetNumberOfAlbums();

	IDictionary<string, CollectionConfig> GetCollectionConfig(string exhibitUid);

	int GetCollectionSlotsCount(IDictionary<string, CollectionConfig> collectionConfigs);

	/// <summary>
	/// unlockSlots defaults to false, so a call that passes only the score data gets the
	/// non-unlocking behaviour.
	/// </summary>
	PictureScoredInfo OnPictureScored(PictureScoreData psd, bool unlockSlots = false);

	Collection GetCollection(string exhibitUid);

	IList<IList<SlotConfig>> GetSlots(CollectionConfig config);

	bool IsSlotCompleted(string exhibitUid, string animalUid, int slotIdx);

	float GetTotalScoreByRegion(string exhibitUid);

	int GetSlotSellPrice(string exhibitUid, string animalUid, int slot);

	void UnlockSlot(string collectionUid, int slot);

	bool HasUnlockedNewSlots(string ExhibitUid);

	bool HasFillNewPictures(string ExhibitUid);

	/// <summary>
	/// This overload of GetCollectionConfig takes score data and returns a single CollectionConfig
	/// instead of a dictionary keyed by string.
	/// </summary>
	CollectionConfig GetCollectionConfig(PictureScoreData psd);

	int TotalSlotsWithMinMastery(int masteryLevel);

	int SlotsByExhibitAndMinMastery(string exhibitUid, int masteryLevel);

	IEnumerable<SlotData> GetRandomAvailableSlots(string exhibitUid, string levelUid, int qty = 3);

	int GetTotalVisibleSlots(string exhibitUid, string animalUid);

	List<int> GetVisibleSlots(string exhibitUid, string animalUid);

	bool IsSlotFirsTimeFill(string exhibitUid, string animalUid, int slot);

	int TotalAvailableSlots();

	int NumAvailablePicturesPerRegion(string exhibitUid);

	int TotalNumOfPicturesPerRegion(string exhibitUid);
}
