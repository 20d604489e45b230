/// <summary>
/// Read-only album queries: slot completion, first-time fill and mastery per slot, picture counts
/// per region and animal, completed animals and regions, and slot counts by minimum mastery.
/// Several of its signatures also appear on ICollectionManager.
/// </summary>
public interface ICollectionPredicates
{
	bool IsSlotCompleted(string exhibitId, string animalId, int slotIdx);

	int TotalPictures();

	int NumOfPicturesPerRegion(string exhibitUid);

	int GetPicturesPerAnimal(string animalUid);

	int AlbumAnimalsCompleted();

	int AlbumRegionsCompleted();

	int TotalSlotsWithMinMastery(int masteryLevel);

	int SlotsByExhibitAndMinMastery(string exhibitUid, int masteryLevel);

	int NumOfMasteryPerAnimal(string exhibitUid, string animalId);

	bool IsSlotFirsTimeFill(string exhibitUid, string animalUid, int slot);

	bool IsSlotMasteryCompleted(string exhibitUid, string animalUid, int slot);

	int MasteryLevelPerSlot(string exhibitUid, string animalUid, int slot);
}
