/*
 * Wraps a stored PBCollection of per-animal picture slots and keeps running counters over it: used
 * slots, slots per mastery level, medal-level masteries per animal, and available and visible
 * slots. The constructor derives these counters once from the stored data. StorePicture,
 * ReplacePicture and SetUnlockedSlot then adjust them step by step as they write, and
 * UpdateAvailablePictures rebuilds only the two availability counters. Per-animal entries and
 * slots are created lazily by GetAnimalCollection and GetSlot, so reads can add entries to the
 * stored data. Moving an animal's state to NONE raises AnimalStateCleared.
 */
using System;
using System.Collections.Generic;
using PBGame;
using PBConfig;

public class Collection
{
	private const int COLLECTION_SIZE = 10;
	private int totalSlots;
	private int usedSlots;
	/// <summary>
	/// Count of slots currently at each mastery level, indexed by level minus one, so levels 1 to 3
	/// map to 0 to 2.
	/// </summary>
	private int[] masteredSlots = new int[3];
	private PBCollection pbCollection;
	private IDictionary<string, CollectionConfig> collectionConfigs;
	private IAnimalVault animalVault;
	/// <summary>
	/// Per animal, the number of slots that have reached CollectionManager.MASTERY_MEDAL_LEVEL.
	/// </summary>
	private Dictionary<string, int> masteryPerAnimal;
	/// <summary>
	/// Slots whose state is not HIDDEN; availableVisibleSlots is the subset that the config does
	/// not hide or that already hold a picture.
	/// </summary>
	private int availableSlots;
	private int availableVisibleSlots;

	public Collection(PBCollection pbCollection, IDictionary<string, CollectionConfig> collectionConfigs, int totalSlots, IAnimalVault animalVault)
	{
		this.totalSlots = totalSlots;
		this.pbCollection = pbCollection;
		this.collectionConfigs = collectionConfigs;
		this.animalVault = animalVault;
		masteryPerAnimal = new Dictionary<string, int>();
		
		if (pbCollection.CollectionData != null)
		{
			foreach (PBAnimalCollection animalCollection in pbCollection.CollectionData.Values)
			{
				// Every stored animal needs a config entry, because it is read by indexer without
				// a check.
				CollectionConfig config = collectionConfigs[animalCollection.AnimalUid];
				// The used total is summed from each animal's stored UsedSlots count rather than
				// recounted from its slots.
				usedSlots += animalCollection.UsedSlots;

				if (!masteryPerAnimal.ContainsKey(animalCollection.AnimalUid))
				{
					masteryPerAnimal[animalCollection.AnimalUid] = 0;
				}

				bool visible = true;
				if (animalCollection.Slots != null)
				{
					foreach (int slotIdx in animalCollection.Slots.Keys)
					{
						PBCollectionSlot slot = animalCollection.Slots[slotIdx];
						int mastery = slot.Mastery;
						if (mastery > 0)
						{
							// Clamps the level into the array range, so a stored mastery of 5 is
							// counted in masteredSlots[2].
							int masterIdx = Math.Min(Math.Max(mastery - 1, 0), 2);
							masteredSlots[masterIdx] ++;
						}

						if (mastery == CollectionManager.MASTERY_MEDAL_LEVEL)
						{
							masteryPerAnimal[animalCollection.AnimalUid]++;
						}

						// HiddenSlots is indexed by slot index, so the config must cover every
						// stored slot index.
						bool hidden = config.HiddenSlots[slotIdx];
						if (visible && 
						    slot.State != (int)AnimalCollectionSlotState.HIDDEN)
						{
							availableSlots ++;
							// A slot the config hides still counts as visible once it holds a
							// picture.
							if (!hidden || slot.Picture != null)
							{
								availableVisibleSlots ++;
							}
						}
					}
				}
			}
		}
		else
		{
			// With no stored data an empty dictionary is installed so later methods can index
			// CollectionData, and every counter stays zero.
			pbCollection.CollectionData = new Dictionary<string, PBAnimalCollection>();
		}
	}


	public delegate void AnimalStateClearedHandler(Collection collection, string animalUid);
	public event AnimalStateClearedHandler AnimalStateCleared;

	private PBAnimalCollection CreateAnimalCollection(string animalUid)
	{
		PBAnimalCollection animalCollection = new PBAnimalCollection();
		animalCollection.AnimalUid = animalUid;
		animalCollection.Slots = new Dictionary<int, PBCollectionSlot>();
		animalCollection.UsedSlots = 0;

		return animalCollection;
	}

	public void StorePicture(string animalUid, int slotIdx, PBPicture picture, bool mastery = false)
	{
		if (!pbCollection.CollectionData.ContainsKey(animalUid))
		{
			pbCollection.CollectionData[animalUid] = CreateAnimalCollection(animalUid);
		}

		PBAnimalCollection animalCollection = this.GetAnimalCollection(animalUid);
		
		PBCollectionSlot slot = this.GetSlot(animalUid, slotIdx);
		// Used counts rise only when the slot was empty, so overwriting a picture leaves them
		// unchanged.
		if (slot.Picture == null)
		{
			animalCollection.UsedSlots ++;
			usedSlots ++;
		}
		// Swaps the old picture's score out of the total: an old average of 40 and a new one of 55
		// raise TotalScore by 15.
		if (slot.Picture != null)
		{
			pbCollection.TotalScore -= slot.Picture.AverageScore;
		}
		pbCollection.TotalScore += picture.AverageScore;
		slot.Picture = picture;
		// Mastery is set to 0 or 1 whatever level the slot had before.
		slot.Mastery = mastery ? 1 : 0;
		if (mastery)
		{
			// First mastery
			slot.State = (int)AnimalCollectionSlotState.MASTERY;
			masteredSlots[0] ++;
		}
		else
		{
			// Simple picture
			slot.State = (int)AnimalCollectionSlotState.NEW;
		}
		animalCollection.State = (int)AnimalCollectionState.HAS_NEW;
	}

	public void ReplacePicture(string animalUid, int slotIdx, PBPicture picture, bool mastery = false)
	{
		// Expects the animal entry and a slot that already holds a picture, since both are read by
		// indexer and the old picture's score is subtracted.
		PBAnimalCollection animalCollection = pbCollection.CollectionData[animalUid];
		IDictionary<int, PBCollectionSlot> slots = animalCollection.Slots;

		pbCollection.TotalScore += picture.AverageScore - slots[slotIdx].Picture.AverageScore;

		// The replaced picture is kept on the slot as PreviousPicture.
		slots[slotIdx].PreviousPicture = slots[slotIdx].Picture;
		slots[slotIdx].Picture = picture;
		if (mastery)
		{
			slots[slotIdx].State = (int)AnimalCollectionSlotState.UPGRADE_MASTERY;
		}
		else
		{
			slots[slotIdx].State = (int)AnimalCollectionSlotState.UPGRADE;
		}

		// A mastery replace raises the level by one, capped at the medal level, and moves the
		// slot's count up one bucket: going from 1 to 2 adds to masteredSlots[1] and subtracts
		// from masteredSlots[0], while going from 0 to 1 subtracts nothing because previousIdx is
		// -1.
		if (slots[slotIdx].Mastery < CollectionManager.MASTERY_MEDAL_LEVEL && mastery)
		{
			slots[slotIdx].Mastery ++;
			int masterIdx = slots[slotIdx].Mastery-1;
			int previousIdx = slots[slotIdx].Mastery-2;
			masteredSlots[masterIdx] ++;
			if (previousIdx >= 0)
			{
				masteredSlots[previousIdx] --;
			}

			if (!masteryPerAnimal.ContainsKey(animalUid))
			{
				masteryPerAnimal[animalUid] = 0;
			}
			// The medal count rises once per slot, because the cap stops further increments once
			// the medal level is reached.
			if (slots[slotIdx].Mastery == CollectionManager.MASTERY_MEDAL_LEVEL)
			{
				masteryPerAnimal[animalUid]++;
			}
		}
		animalCollection.State = (int)AnimalCollectionState.HAS_NEW;
	}

	public PBPicture GetPicture(string animalUid, int slotIdx)
	{
		PBCollectionSlot slot = GetSlot(animalUid, slotIdx);
		return slot.Picture;
	}

	/// <summary>
	/// Returns null only when the animal has no config; a missing slot is created in state HIDDEN
	/// and stored, so reading a slot inserts it without touching the availability counters.
	/// </summary>
	public PBCollectionSlot GetSlot(string animalUid, int slotIdx)
	{
		PBCollectionSlot slot = null; 

		PBAnimalCollection animalCollection = GetAnimalCollection(animalUid);
		if (animalCollection != null)
		{
			animalCollection.Slots.TryGetValue(slotIdx, out slot);
			if (slot == null)
			{
				IDictionary<int, PBCollectionSlot> collectionSlots = animalCollection.Slots; 
				slot = new PBCollectionSlot();
				slot.State = (int)AnimalCollectionSlotState.HIDDEN;
				collectionSlots[slotIdx] = slot;
			}
		}

		return slot;
	}

	/// <summary>
	/// Read-only check that, unlike GetSlot, creates no entries.
	/// </summary>
	public bool IsSlotCompleted(string animalUid, int slotIdx)
	{
		bool isCompleted = false;

		if (pbCollection.CollectionData.ContainsKey(animalUid) &&
		pbCollection.CollectionData[animalUid].Slots != null)
		{
			PBAnimalCollection animalCollection = pbCollection.CollectionData[animalUid];
			if (animalCollection.Slots.ContainsKey(slotIdx))
			{
				PBCollectionSlot slot = animalCollection.Slots[slotIdx];
				isCompleted = (slot.Picture != null);
			}
		}

		return isCompleted;
	}

	/// <summary>
	/// Returns -2 for an animal with no config, otherwise the first index from 0 to
	/// SlotTitles.Count - 1 with no stored slot, or -1 when all are present. Slots created HIDDEN
	/// by GetSlot count as present: with keys 0, 1 and 3 and five titles the result is 2.
	/// </summary>
	public int GetFirstUnusedSlot(string animalUid)
	{
		PBAnimalCollection animalCollection = GetAnimalCollection(animalUid);
		if (animalCollection == null)
		{
			return -2;
		}

		Dictionary<int, PBCollectionSlot> slots = animalCollection.Slots;
		CollectionConfig config = collectionConfigs[animalUid];
		if (slots != null)
		{
			for (int i = 0; i < config.SlotTitles.Count; i ++)
			{
				if (!slots.ContainsKey(i))
				{
					return i;
				}
			}

			return -1;
		}
		return 0;
	}

	public bool IsSlotEmpty(string animalUid, int slotIdx)
	{
		if (pbCollection.CollectionData != null && pbCollection.CollectionData.ContainsKey(animalUid))
		{
			PBCollectionSlot slot = null;
			if (pbCollection.CollectionData[animalUid].Slots != null)
			{
				pbCollection.CollectionData[animalUid].Slots.TryGetValue(slotIdx, out slot);
			}
			return !(slot != null && slot.Picture != null);
		}
		return true;
	}


	/// <summary>
	/// True only for the -1 result, so an unknown animal (-2) is never complete.
	/// </summary>
	public bool HasCompletedAllSlots(string animalUid)
	{
		return GetFirstUnusedSlot(animalUid) == -1;
	}

	/// <summary>
	/// Compares against the totalSlots passed to the constructor, not against the slots that exist
	/// in the data.
	/// </summary>
	public bool IsCollectionCompleted()
	{
		return usedSlots == totalSlots;
	}

	public int EmptySlots
	{
		get
		{
			return totalSlots - usedSlots;
		}
	}

	public int CompletedSlots
	{
		get
		{
			return usedSlots;
		}
	}

	public int TotalSlots
	{
		get
		{
			return totalSlots;
		}
	}

	public int AvailableSlots
	{
		get
		{
			return availableSlots;
		}
	}

	public int AvailableVisibleSlots
	{
		get
		{
			return availableVisibleSlots;
		}
	}

	/// <summary>
	/// Adds every slot's picture, so slots without a picture contribute null entries to the list.
	/// </summary>
	public List<PBPicture> GetAllPictures()
	{
		List<PBPicture> pictures = new List<PBPicture>();
		foreach (PBAnimalCollection animalCollection in pbCollection.CollectionData.Values)
		{
			if (animalCollection.Slots == null)
			{
				continue;
			}
			foreach (PBCollectionSlot slot in animalCollection.Slots.Values)
			{
				pictures.Add(slot.Picture);
			}
		}
		return pictures;
	}

	public Dictionary<string, PBAnimalCollection> AnimalCollections
	{
		get { return pbCollection.CollectionData; }
	}

	public int GetAnimalCollectionUsedSlots(string animalUid)
	{
		if (pbCollection.CollectionData != null &&
			pbCollection.CollectionData.ContainsKey(animalUid) &&
			pbCollection.CollectionData[animalUid] != null)
		{
			return pbCollection.CollectionData[animalUid].UsedSlots;
		}
		return 0;
	}

	protected void OnStateCleared(string animalUid)
	{
		if (AnimalStateCleared != null)
		{
			AnimalStateCleared(this, animalUid);
		}
	}

	/// <summary>
	/// The event fires only on a change into NONE, not when the state is already NONE.
	/// </summary>
	public void SetAnimalCollectionState(string animalUid, AnimalCollectionState state)
	{
		PBAnimalCollection collection = this.pbCollection.CollectionData[animalUid];
		int oldState = collection.State;
		int newState = (int)state;
		collection.State = newState;

		if (state == AnimalCollectionState.NONE && oldState != newState)
		{
			OnStateCleared(animalUid);
		}
	}

	/// <summary>
	/// True only when the animal is in HAS_NEW_EMPTY, the vault holds at least one picture of it,
	/// and one of its EMPTY slots is listed as visible by CollectionManager for the animal's
	/// exhibit.
	/// </summary>
	public bool HasAnimalUnlockedNewSlots(string animalUid)
	{
		PBAnimalCollection animalCollection = GetAnimalCollection(animalUid);
		if (animalCollection.State == (int)AnimalCollectionState.HAS_NEW_EMPTY &&
		    IsAnimalUnlocked(animalUid))
		{
			List<int> visibleSlots = GeneralManager.Instance.CollectionManager.GetVisibleSlots(this.collectionConfigs[animalCollection.AnimalUid].ExhibitUid, animalCollection.AnimalUid);
			if (visibleSlots != null)
			{
				foreach (KeyValuePair<int, PBCollectionSlot> slot in animalCollection.Slots)
				{
					if (slot.Value.State == (int)AnimalCollectionSlotState.EMPTY &&
					    visibleSlots.Contains(slot.Key))
					{
						return true;
					}
				}
			}
		}
		return false;
	}

	public bool HasAnimalFillNewPictures(string animalUid)
	{
		PBAnimalCollection animalCollection = GetAnimalCollection(animalUid);
		return animalCollection.State == (int)AnimalCollectionState.HAS_NEW;
	}

	/// <summary>
	/// Stops at the first animal that reports newly unlocked slots.
	/// </summary>
	public bool HasUnlockedNewSlots()
	{
		foreach (PBAnimalCollection animalCollection in pbCollection.CollectionData.Values)
		{
			if (HasAnimalUnlockedNewSlots(animalCollection.AnimalUid))
			{
				return true;
			}
		}
		return false;
	}

	public bool HasFillNewPictures()
	{
		foreach (PBAnimalCollection animalCollection in pbCollection.CollectionData.Values)
		{
			if (animalCollection.State == (int)AnimalCollectionState.HAS_NEW)
			{
				return true;
			}
		}
		return false;
	}

	public PBAnimalCollection GetAnimalCollection(string animalUid)
	{
		PBAnimalCollection animalCollection = null;
		
		if (collectionConfigs.ContainsKey(animalUid))
		{
			if (!pbCollection.CollectionData.ContainsKey(animalUid))
			{
				pbCollection.CollectionData[animalUid] = CreateAnimalCollection(animalUid);
			}
			else if (pbCollection.CollectionData[animalUid].Slots == null)
			{
				pbCollection.CollectionData[animalUid].Slots = new Dictionary<int, PBCollectionSlot>();
			}	
			animalCollection = pbCollection.CollectionData[animalUid];		
		}

		return animalCollection;
	}

	/// <summary>
	/// Only a HIDDEN slot moves to EMPTY, and the counters rise only on that move, so repeated
	/// calls for the same slot count it once; the return value tells whether anything changed.
	/// </summary>
	public bool SetUnlockedSlot(string animalUid, int slotIdx)
	{
		bool changed = false;

		PBCollectionSlot slot = GetSlot(animalUid, slotIdx);
		if (slot.State == (int)AnimalCollectionSlotState.HIDDEN)
		{
			slot.State = (int)AnimalCollectionSlotState.EMPTY;
			changed = true;

			CollectionConfig config = collectionConfigs[animalUid];
			availableSlots ++;
			// A newly unlocked slot has no picture, so only the config's hidden flag decides
			// visibility here.
			bool hidden = config.HiddenSlots[slotIdx];
			if (!hidden)
			{
				availableVisibleSlots ++;
			}
		}
		return changed;
	}

	/// <summary>
	/// masteryLevel must be 1 to 3 to stay inside the array.
	/// </summary>
	public int TotalMasteredSlots(int masteryLevel)
	{
		return masteredSlots[masteryLevel-1];
	}

	private bool IsAnimalUnlocked(string animalUid)
	{
		// An animal counts as unlocked once the vault holds any picture of it.
		return this.animalVault.NumberOfPicturesOfAnimal(animalUid) > 0;
	}

	public int NumMasteryPerAnimal(string animalUid)
	{
		int numMastery = 0;

		// TryGetValue leaves 0 for an animal with no entry.
		masteryPerAnimal.TryGetValue(animalUid, out numMastery);

		return numMastery;
	}

	///<summary>
	/// Recomputes the number of available and visible slots
	/// from the stored collection data.
	/// </summary>
	public void UpdateAvailablePictures()
	{
		// Both counters are zeroed first, so repeated calls do not accumulate.
		availableSlots = 0;
		availableVisibleSlots = 0;
		foreach (PBAnimalCollection animalCollection in pbCollection.CollectionData.Values)
		{
			// Uses the same counting rule as the constructor, but skips animals without slots
			// before their config is looked up.
			if (animalCollection.Slots != null)
			{
				bool visible = true;
				CollectionConfig config = collectionConfigs[animalCollection.AnimalUid];
				foreach (int slotIdx in animalCollection.Slots.Keys)
				{
					PBCollectionSlot slot = animalCollection.Slots[slotIdx];
					if (visible && 
					    slot.State != (int)AnimalCollectionSlotState.HIDDEN)
					{
						availableSlots++;
						bool hidden = config.HiddenSlots[slotIdx];
						if (!hidden || slot.Picture != null)
						{
							availableVisibleSlots++;
						}
					}
				}
			}
		}
	}

}
