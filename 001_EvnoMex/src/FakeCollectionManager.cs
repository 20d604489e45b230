/*
 * Implements ICollectionManager with mostly fixed answers, while still reading real collection
 * configuration. The constructor loads every CollectionConfig from the config provider, and
 * GroupConfigs indexes them in groupedConfigs by exhibit uid and then by animal uid. GetCollection
 * and GetCollectionConfig read that index. GetCollection builds a collection whose slots all hold
 * a picture with the same file name, and GetSlots lists a config's filled slot lists. The
 * remaining queries return constants, zero, false or null, and read no state.
 */
using System.Collections;
using System.Collections.Generic;
using PBConfig;
using PBGame;

public class FakeCollectionManager : ICollectionManager
{
	public IDictionary<string, IDictionary<string, CollectionConfig>> groupedConfigs;

	private IDictionary collectionConfig;
	/// <summary>
	/// Slot count that GetCollection uses both to size the Collection it creates and to decide how
	/// many pictures it stores.
	/// </summary>
	private int totalSlots = 8;

	public FakeCollectionManager()
	{
		IConfig config = ConfigProvider.GetConfig();
		collectionConfig = config.Get<CollectionConfig>();
		// groupedConfigs has to exist before GroupConfigs runs, because grouping writes straight
		// into it.
		groupedConfigs = new Dictionary<string, IDictionary<string, CollectionConfig>>();
		GroupConfigs();
	}



    public event AvailableSlotsChanged OnAvailableSlotsChanged;
    public event AlbumSlotUnlocked OnAlbumSlotUnlocked;

    public PictureScoredInfo OnPictureScored(PictureScoreData psd, bool unlockSlots = false)
    {
        return new PictureScoredInfo();
    }

    public int GetNumberOfAlbums()
    {
        return 8;
    }

    public int TotalSlotsWithMinMastery(int masteryLevel)
    {
        int slots = 7;

        return slots;
    }

    public int SlotsByExhibitAndMinMastery(string exhibitUid, int masteryLevel)
    {
        int slots = 6;

        return slots;
    }

	public Collection GetCollection(string exhibitUid)
	{
		PBCollection pbCollection = new PBCollection ();
		// Indexing groupedConfigs directly throws KeyNotFoundException for an exhibit uid with no
		// configs, whereas GetCollectionConfig returns null in that case.
		Collection collection = new Collection (pbCollection, groupedConfigs[exhibitUid], totalSlots, null);

		// With totalSlots at 8 this stores slot indexes 0 to 7, passing "Chimp" and the index each
		// time and using a new PBPicture that always has the same file name.
		for (int j = 0; j < totalSlots; j++) 
		{
			PBPicture pic = new PBPicture ();
			pic.Filename = "test-picture.jpg";
			collection.StorePicture ( "Chimp", j, pic, false );
		}

		return collection;
	}

	public IDictionary<string, CollectionConfig> GetCollectionConfig(string exhibitUid)
	{
		if (groupedConfigs.ContainsKey (exhibitUid)) 
		{
			return groupedConfigs [exhibitUid];
		}

		return null;
	}

	public int GetCollectionSlotsCount(IDictionary<string, CollectionConfig> collectionConfigs)
	{
		// This local hides the totalSlots field, and the collectionConfigs argument is never read,
		// so the result is 0 for any input.
		int totalSlots = 0;

		return totalSlots;
	}

	public bool IsSlotCompleted(string exhibitUid, string animalUid, int slotIdx)
	{
		return false;
	}

	public int NumOfPicturesPerRegion(string exhibitUid)
	{
		return 1;
	}

    public int TotalPictures()
    {
        return 1;
    }

	/// <summary>
	/// group collection configurations by exhibit
	/// </summary>
	void GroupConfigs()
	{
		// The foreach casts each value to CollectionConfig. A config whose exhibit uid and animal
		// uid match an earlier one overwrites it in the inner dictionary.
		foreach (CollectionConfig config in collectionConfig.Values) 
		{
			if (!groupedConfigs.ContainsKey (config.ExhibitUid)) 
			{
				groupedConfigs [config.ExhibitUid] = new Dictionary<string, CollectionConfig> ();
			}
			groupedConfigs [config.ExhibitUid] [config.AnimalUid] = config;
		}
	}
	
	/// <summary>
	/// Get all posible slots for a given collection configuration
	/// </summary>
	/// <param name="config">Config.</param>
	public IList<IList<SlotConfig>> GetSlots(CollectionConfig config)
	{
	    // Slots are added in order from 1 to 10, and null or empty lists are skipped, so later
	    // slots move up: with Slot_2 empty, Slot_3 ends up at index 1. A config with no filled
	    // slots gives an empty list, not null.
	    IList<IList<SlotConfig>> res = new List<IList<SlotConfig>>();
	    if (config.Slot_1 != null && config.Slot_1.Count > 0)
	    {
	        res.Add(config.Slot_1);
	    }
	    if (config.Slot_2 != null && config.Slot_2.Count > 0)
	    {
	        res.Add(config.Slot_2);
	    }
	    if (config.Slot_3 != null && config.Slot_3.Count > 0)
	    {
	        res.Add(config.Slot_3);
	    }
	    if (config.Slot_4 != null && config.Slot_4.Count > 0)
	    {
	        res.Add(config.Slot_4);
	    }
	    if (config.Slot_5 != null && config.Slot_5.Count > 0)
	    {
	        res.Add(config.Slot_5);
	    }
	    if (config.Slot_6 != null && config.Slot_6.Count > 0)
	    {
	        res.Add(config.Slot_6);
	    }
	    if (config.Slot_7 != null && config.Slot_7.Count > 0)
	    {
	        res.Add(config.Slot_7);
	    }
	    if (config.Slot_8 != null && config.Slot_8.Count > 0)
	    {
	        res.Add(config.Slot_8);
	    }
	        
	    if (config.Slot_9 != null && config.Slot_9.Count > 0)
	    {
	        res.Add(config.Slot_9);
	    }
	    if (config.Slot_10 != null && config.Slot_10.Count > 0)
	    {
	        res.Add(config.Slot_10);
	    }
	  
	    return res;
	}

    public float GetTotalScoreByRegion(string exhibitUid)
    {
        return 0f;
    }

    public int GetSlotSellPrice(string exhibitUid, string animalUid, int slot)
    {
        return 0;
    }

    public void UnlockSlot(string collectionUid, int slot)
    {
    }

    public bool HasUnlockedNewSlots(string ExhibitUid)
    {
        return false;
    }

    public bool HasFillNewPictures(string ExhibitUid)
    {
        return false;
    }

    public CollectionConfig GetCollectionConfig(PictureScoreData psd)
    {
        return null;
    }

    public IEnumerable<SlotData> GetRandomAvailableSlots(string exhibitUid, string levelUid, int qty = 3)
    {
        return null;
    }

    public int GetTotalVisibleSlots(string exhibitUid, string animalUid)
    {
        return 0;
    }

    public List<int> GetVisibleSlots(string exhibitUid, string animalUid)
    {
        return null;
    }

    public bool IsSlotFirsTimeFill(string exhibitUid, string animalUid, int slot)
    {
        return false;
    }

    public int TotalAvailableSlots()
    {
        return 0;
    }

    public int NumAvailablePicturesPerRegion(string exhibitUid)
    {
        return 0;
    }

    public int TotalNumOfPicturesPerRegion(string exhibitUid)
    {
        return 0;
    }
}
