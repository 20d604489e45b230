/*
 * Tracks photo album progress. Each exhibit has a Collection of per-animal slot rows built from
 * CollectionConfig entries, and OnPictureScored decides which slot, if any, a newly scored picture
 * fills. The constructor first indexes configs by exhibit and animal and by slot level, then wraps
 * each saved PBCollection from the museum. Running totals (pictures, pictures per animal,
 * completed albums and regions, score per region) are seeded from saved data there, then raised as
 * pictures land in empty slots. The available-slot total is cached behind dirtyAvailableSlots,
 * which scoring and slot unlocking set before raising OnAvailableSlotsChanged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using PBConfig;
using PBGame;
using MinoVo;

/// <summary>
/// Slot indexes are zero-based positions within the compacted list from GetSlots. The lock manager,
/// and the slot arguments of IsSlotCompleted, UnlockSlot and the per-slot mastery queries, take
/// them one-based.
/// </summary>
public class CollectionManager : ICollectionManager, ICollectionPredicates {

	/// <summary>
	/// Highest mastery value a slot can hold. It marks a mastered slot in OnPictureScored and
	/// IsSlotMasteryCompleted, and it is the upper bound of the loops in the mastery counting
	/// methods.
	/// </summary>
	public const int MASTERY_MEDAL_LEVEL = 3;
	
	private	IMuseum museum;
	
	// Config Types
	private IDictionary collectionConfig;
	/// <summary>
	/// Indexed by the level uid taken from a slot's SlotLevelUids entry when an album is completed;
	/// entries are cast to LevelConfig on lookup.
	/// </summary>
	private IDictionary levelConfigs;
	
	// Collections saved in memory
	private IDictionary<string, Collection> collections;
	
	// Grouped Configs by exhibitUid & animalUid
	private IDictionary<string, IDictionary<string, CollectionConfig>> groupedConfigs;
	
	// Grouped Configs By Level (Normal, Premium, Platinum)
	private IDictionary<string, IList<SlotData>> groupedSlotsByLevel;

	/// <summary>
	/// Count of filled slots across all collections. It is seeded from each collection's
	/// CompletedSlots and incremented only when a picture goes into an empty slot, not when one is
	/// replaced.
	/// </summary>
	private int totalPictures = 0;
	
	// Grouped configs by animalUid
	private Dictionary<string, int> picturesPerAnimal;

	/// <summary>
	/// Exhibits whose collection is complete, counted at load and each time a fresh fill leaves
	/// IsCollectionCompleted true.
	/// </summary>
	private int albumRegionsCompleted = 0;
	/// <summary>
	/// Animal rows with every slot filled, counted the same way through HasCompletedAllSlots.
	/// </summary>
	private int albumAnimalsCompleted = 0;

	// Score by Exhibit
	private Dictionary<string, float> totalScorePerRegion;

	// Managers
	private ILockManager lockManager;
	private IIslandManager islandManager;

	/// <summary>
	/// Starts true so the first TotalAvailableSlots call computes the sum. It is set again when a
	/// first picture of an animal arrives or a slot is unlocked.
	/// </summary>
	private bool dirtyAvailableSlots = true;
	
	// Cached Total Avaliable Slots available
	private int totalAvailableSlots = 0;

	/// <summary>
	/// Marker for a picture that sits in no slot; written to the picture and to the result before
	/// the slot search begins.
	/// </summary>
	public static int NO_SLOT = -1;
	
	public CollectionManager(IMuseum museum, IConfig config, ILockManager lockManager, IIslandManager islandManager) {
		this.museum = museum;
		this.lockManager = lockManager;
		this.islandManager = islandManager;
		
		collectionConfig = config.Get<CollectionConfig>();
		levelConfigs = config.Get<LevelConfig>();
		
		collections = new Dictionary<string, Collection>();
		groupedConfigs = new Dictionary<string, IDictionary<string, CollectionConfig>>();
		groupedSlotsByLevel = new Dictionary<string, IList<SlotData>>();
		
		picturesPerAnimal = new Dictionary<string, int>();
		
		totalScorePerRegion = new Dictionary<string, float>();

		// Grouping must run first: GenerateCollections looks up per-exhibit configs through
		// groupedConfigs and skips any exhibit it cannot find there.
		GroupConfigs();
		GenerateCollections();
	}
	
	/// <summary>
	/// Places a scored picture in the album row for its exhibit and main animal, and returns what
	/// happened for the caller and listeners. Candidate slots are those whose requirements the
	/// capture meets; they are tried from the highest index down until one takes the picture. With
	/// unlockSlots true, locked slots are treated as open. A missing config or collection returns
	/// early with state NOT_SLOT_IN and raises no notification.
	/// </summary>
	public PictureScoredInfo OnPictureScored(PictureScoreData psd, bool unlockSlots = false) {
		PictureScoredInfo info = new PictureScoredInfo();
		
		string exhibitUid = psd.exhibitUid;
		PBPicture pb = psd.picture;
		Capture capture = psd.capture;
		float totalScore = pb.AverageScore;

		PictureScoreState state = PictureScoreState.NOT_SLOT_IN;
		
		info.state = state;

		CollectionConfig config = GetConfig(exhibitUid, pb.MainAnimal);

		if (config == null) {
			Debug.LogError(string.Format("Config is null {0} {1} ", exhibitUid, pb.MainAnimal));
			return info;
		}

		Stack<int> slots = GetCorrespondingSlot(config, totalScore, capture);
		Collection collection = GetCollection(exhibitUid);
		
		if (collection == null) {
			Debug.LogError("Collection is null for " + exhibitUid);
			return info;
		}

		// When the museum reports exactly one picture of this animal, the collection's available
		// pictures are refreshed and the cached available-slot total is marked stale.
		if (museum.NumberOfPicturesOfAnimal(pb.MainAnimal) == 1) {
			collection.UpdateAvailablePictures();
			dirtyAvailableSlots = true;
			if (OnAvailableSlotsChanged != null) {
				OnAvailableSlotsChanged();
			}
		}
		pb.Slot = NO_SLOT;
		info.slot = NO_SLOT;
		pb.Persist = false;
		bool storePicture = false;
		// Mastery needs an exact average of 10, so a 9.99 average is stored without mastery.
		bool masteryEarned = pb.AverageScore == 10f;
		
		// The loop stops as soon as a slot takes the picture. Otherwise every candidate is tried,
		// and info.slot ends at the last one tried, which is the lowest matching index.
		while (slots.Count > 0 && pb.Slot == NO_SLOT) {
			int slotIndex = slots.Pop();
			bool isSlotEmpty = collection.IsSlotEmpty(pb.MainAnimal, slotIndex);
			// Lock manager slot numbers are one-based, hence slotIndex+1.
			bool isSlotLocked = lockManager.IsAlbumSlotLocked(config.Uid, slotIndex+1);
			info.slot = slotIndex;
			
			// A locked empty slot is skipped, but its lock reason is recorded: a keys-type lock
			// sets keysLocked, and any other type sets slotLocked. A locked slot that already
			// holds a picture falls through to the replace branch.
			if (isSlotLocked && isSlotEmpty && !unlockSlots) {
				LockItemConfig reasonConfig = lockManager.AlbumSlotLockReason(config.Uid, slotIndex+1);
				info.slotLocked = reasonConfig.Type != (int)LockItemConfig.LOCK_ITEM_TYPE.ALBUM_SLOT_WITH_KEYS;
				info.keysLocked = reasonConfig.Type == (int)LockItemConfig.LOCK_ITEM_TYPE.ALBUM_SLOT_WITH_KEYS;
			} else if (isSlotEmpty) {
				pb.Slot = slotIndex;
				collection.StorePicture(pb.MainAnimal, slotIndex, pb, masteryEarned);
				storePicture = true;
				
				// Per-animal and overall counters, and the region score, grow only on a fresh
				// fill; the replace branch leaves them unchanged.
				IncreaseAnimalPicture(pb.MainAnimal);
				totalPictures++;

				if (!totalScorePerRegion.ContainsKey(exhibitUid)) {
					totalScorePerRegion[exhibitUid] = 0f;
				}
				totalScorePerRegion[exhibitUid] = totalScorePerRegion[exhibitUid] + totalScore;
				
				// One notification is raised per fresh fill: either collection completed, or slot
				// completed with the animal uid.
				if (collection.IsCollectionCompleted()) {
					// The album's level: the one its row names for the slot just filled.
					LevelConfig levelConfig = (LevelConfig) levelConfigs[config.SlotLevelUids[pb.Slot]];
					NotificationCenter.TriggerOnCollectionCompleted(levelConfig);
					albumRegionsCompleted++;
			
				} else {
					NotificationCenter.TriggerOnCollectionSlotCompleted(pb.MainAnimal);

				}

				if (collection.HasCompletedAllSlots(pb.MainAnimal)) {
					albumAnimalsCompleted++;
				}
				var parameters = new Dictionary<string, object>();
				parameters["Exhibit_Uid"] = exhibitUid;
				parameters["Animal_Uid"] = pb.MainAnimal;
				// Analytics gets a one-based slot number and the score to one decimal; for
				// example, 7.26 is logged as 7.3, with the current culture's decimal separator.
				parameters["Slot"] = slotIndex + 1;
				parameters["Score"] = string.Format("{0:F1}",pb.AverageScore);
				parameters["Replace"] = false;
				parameters["Mastery"] = masteryEarned ? 1 : 0;
				Analytics.LogEvent("Complete_Slot", parameters);
				state = PictureScoreState.SLOT_IN;

			} else {
				PBCollectionSlot slot =  collection.GetSlot(pb.MainAnimal, slotIndex);
				if (slot != null) {
					PBPicture currentSlotPicture = slot.Picture;
					// Ties replace: a new picture with an equal average score takes over the slot.
					if (pb.AverageScore >= currentSlotPicture.AverageScore) {
						pb.Slot = slotIndex;
						collection.ReplacePicture(pb.MainAnimal, slotIndex, pb,  masteryEarned);
						storePicture = true;
						var parameters = new Dictionary<string, object>();
						parameters["Exhibit_Uid"] = exhibitUid;
						parameters["Animal_Uid"] = pb.MainAnimal;
						parameters["Slot"] = slotIndex + 1;
						parameters["Score"] = string.Format("{0:F1}",pb.AverageScore);
						parameters["Replace"] = true;
						// Reports the Mastery value of the slot fetched before ReplacePicture,
						// rather than the 0/1 flag logged for fresh fills.
						parameters["Mastery"] = slot.Mastery;
						Analytics.LogEvent("Complete_Slot", parameters);
						if (slot.Mastery == MASTERY_MEDAL_LEVEL) {
							info.mastered = true;
						}
						state = PictureScoreState.REPLACE;
					} else {
						// A lower score leaves the slot untouched, and the loop moves on to the
						// next lower candidate.
						info.lowerScored = true;
					}
				}
			}
		}

		// Rewards are looked up by the index of the slot the picture landed in, and a null or
		// too-short list leaves a reward at 0. Mastery rewards are added only when masteryEarned
		// is true.
		if (storePicture) {
			info.slotLocked = false;
			info.masteryEarned = masteryEarned;
			info.slotMasteryXP = 0;
			info.slotMasteryMV = 0;
			info.pictureXP = 0;
			info.pictureMV = 0;
			
			if (masteryEarned) {
				if (config.SlotMasteryXPValues != null && pb.Slot < config.SlotMasteryXPValues.Count) {
					info.slotMasteryXP = config.SlotMasteryXPValues[pb.Slot];
				}

				if (config.SlotMasteryMVValues != null && pb.Slot < config.SlotMasteryMVValues.Count) {
					info.slotMasteryMV = config.SlotMasteryMVValues[pb.Slot];
				}
			}
			
			Debug.Log("AnimalUid: " + pb.MainAnimal + " slot: " + pb.Slot + " state: " + state);
			if (config.SlotXPValues != null && pb.Slot < config.SlotXPValues.Count) {
				info.pictureXP = config.SlotXPValues[pb.Slot];
			}

			if (config.SlotMVValues != null && pb.Slot < config.SlotMVValues.Count) {
				info.pictureMV = config.SlotMVValues[pb.Slot];
			}
			// Only placed pictures are marked to persist, and they are uploaded when a picture
			// sync service is present.
			pb.Persist = true;
			if(Singleton<GeneralManager>.Instance.PicSync!=null)
				Singleton<GeneralManager>.Instance.PicSync.UploadPicture(pb);
		}

		// Listeners receive the final state even when no slot took the picture.
		info.state = state;
		NotificationCenter.TriggerOnPictureScored (psd, info);
		return info;
	}
	
	/// <summary>
	/// Two-level lookup, first by exhibit and then by animal; returns null when either key is
	/// absent.
	/// </summary>
	private CollectionConfig GetConfig(string key, string animalUid) {
		CollectionConfig config = null;
		if (groupedConfigs.ContainsKey(key) && groupedConfigs[key].ContainsKey(animalUid)) {
			config = groupedConfigs[key][animalUid];
		}
		return config;
	}
	
	/// <summary>
	/// Collects the index of each slot row whose requirements the capture meets. Indexes are pushed
	/// in ascending order, so the caller pops the highest first. Example: if rows 0, 2 and 3 match,
	/// pops return 3, then 2, then 0. An empty stack means no slot qualifies.
	/// </summary>
	private Stack<int> GetCorrespondingSlot(CollectionConfig collectionConfig, float totalScore, Capture capture) {
		IList<IList<SlotConfig>> slots = GetSlots(collectionConfig);
		int slotIndex = 0;
		
		Stack<int> avaliableSlots = new Stack<int>();
		bool meetsSlotRequirement = false;
		
		foreach (IList<SlotConfig> slot in slots) {
			meetsSlotRequirement = SlotMatches(slot, totalScore, capture);
			
			if (meetsSlotRequirement) {
				avaliableSlots.Push(slotIndex);
			}
			slotIndex++;
		}
		
		return avaliableSlots;
	}
	
	/// <summary>
	/// Every requirement in a row must hold, since results are combined with AND. Types not listed
	/// in the switch add no condition. Score thresholds are parsed with the invariant culture, so
	/// "7.5" reads as 7.5 whatever the device locale.
	/// </summary>
	private bool SlotMatches(IList<SlotConfig> slot, float totalScore, Capture capture) {
		bool requirement = true;
		
		foreach (SlotConfig slotRequirement in slot) {
			switch (slotRequirement.type) {
				case REQUIREMENT_TYPE_SCORE :
					requirement &= totalScore >= Convert.ToSingle(slotRequirement.score, System.Globalization.CultureInfo.InvariantCulture);
					break;
				case REQUIREMENT_TYPE_POSE :
					requirement &= PictureMatchesPoseRequirement(slotRequirement, capture);
					break;
				case REQUIREMENT_TYPE_SIZE :
					requirement &= PictureMatchesSizeRequirement(slotRequirement, capture);
					break;
				case REQUIREMENT_TYPE_FACING :
					requirement &= PictureMatchesFacingRequirement(slotRequirement, capture);
					break;
				case REQUIREMENT_TYPE_GROUP :
					requirement &= PictureMatchesGroupRequirement(slotRequirement, capture);
					break;
				case REQUIREMENT_TYPE_PARTNER :
					requirement &= capture.IsAnimalOnCapture(slotRequirement.partner);
					break;
				case REQUIREMENT_TYPE_ENCOUNTER :
					requirement &= PictureMatchesEncounterRequirement(slotRequirement, capture);
					break;
				case REQUIREMENT_TYPE_POSITION :
					requirement &= PictureMatchesPositionRequirement(slotRequirement, capture);
					break;
			}
		}
		return requirement;
	}
	
	/// <summary>
	/// Inclusive range: a SizePercentage equal to minsize or to maxsize passes.
	/// </summary>
	private bool PictureMatchesSizeRequirement(SlotConfig slot, Capture capture) {
		int minSize = Convert.ToInt32(slot.minsize);
		int maxSize = Convert.ToInt32(slot.maxsize);
		if (capture.SizePercentage >= minSize && capture.SizePercentage <= maxSize) {
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Inclusive on both ends, like the size check; a min and max of 2 accept only a GroupSize of
	/// exactly 2.
	/// </summary>
	private bool PictureMatchesGroupRequirement(SlotConfig slot, Capture capture) {
		int minGroup = Convert.ToInt32(slot.mingroup);
		int maxGroup = Convert.ToInt32(slot.maxgroup);
		if (capture.GroupSize >= minGroup && capture.GroupSize <= maxGroup) {
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Facing bounds are parsed with the invariant culture, and the range is inclusive.
	/// </summary>
	private bool PictureMatchesFacingRequirement(SlotConfig slot, Capture capture) {
		float minFacing = Convert.ToSingle(slot.minfacingangle, System.Globalization.CultureInfo.InvariantCulture);
		float maxFacing = Convert.ToSingle(slot.maxfacingangle, System.Globalization.CultureInfo.InvariantCulture);
		if (capture.Facing >= minFacing && capture.Facing <= maxFacing) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Passes when the main animal's pose is being evaluated, it plays the named animation, and its
	/// frame lies in the inclusive window; frames 10 to 20 accept both 10 and 20. Separately, a
	/// specialTag equal to the animation name passes with no frame check.
	/// </summary>
	private bool PictureMatchesPoseRequirement(SlotConfig slot, Capture capture) {
		string animation = slot.animation;
		int startFrame = Convert.ToInt32(slot.startframe);
		int endFrame = Convert.ToInt32(slot.endframe);
		AnimalCapture animalCapture = capture.mainAnimal;
		if (animalCapture.evaluatePose && animalCapture.animation == animation && startFrame <= animalCapture.animationFrame
			&& animalCapture.animationFrame <= endFrame) {
			return true;
		}
		if(animalCapture.specialTag!=null && animalCapture.specialTag==animation){
			return true;
		}
		return false;
	}

	/// <summary>
	/// Inclusive Position range, the same pattern as the size and group checks.
	/// </summary>
	private bool PictureMatchesPositionRequirement(SlotConfig slot, Capture capture) {
		int minPosition = Convert.ToInt32(slot.minposition);
		int maxPosition = Convert.ToInt32(slot.maxposition);
		if (capture.Position >= minPosition && capture.Position <= maxPosition) {
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Only the capture's main encounter counts, and it must appear in the requirement's encounter
	/// list. For that encounter, the listed animals found on the capture are counted: all present
	/// passes, and some present passes unless matchAll is set. Example: 3 listed and 2 present
	/// passes with matchAll false but fails with true. A list of zero animals passes, since 0
	/// equals 0.
	/// </summary>
	private bool PictureMatchesEncounterRequirement(SlotConfig slotRequirement, Capture capture) {
		List<string> requiredEncounters = slotRequirement.encounter;
		
		if (!string.IsNullOrEmpty(capture.MainEncounterId)) {
			foreach (string encounter in requiredEncounters) {
				if (capture.MainEncounterId.Equals(encounter)) {
					EncounterData encounterData = capture.GetEncounterData(encounter);

					int encounterAnimalsCounter = 0;
					foreach (string encounterAnimal in encounterData.animals) {
						if(capture.IsEncounterAnimalOnCapture(encounter, encounterAnimal)) {
							encounterAnimalsCounter++;
						}
					}
					bool noMissingAnimals = encounterAnimalsCounter == encounterData.animals.Count;
					bool someAnimalsMatched = encounterAnimalsCounter > 0 && !encounterData.matchAll;
					if (noMissingAnimals || someAnimalsMatched) {
						return true;
					}
				}
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Builds a Collection for each saved PBCollection whose exhibit still has configs; exhibits
	/// without configs are logged and skipped. Also seeds the running totals from saved data and
	/// forwards each collection's AnimalStateCleared through this manager.
	/// </summary>
	private void GenerateCollections() {
		foreach (KeyValuePair<string, PBCollection> entry in museum.Collections) {
			string key = entry.Key;
			IDictionary<string, CollectionConfig> collectionConfigs = GetCollectionConfig(key);
			
			if (collectionConfigs == null) {
				Debug.LogError("Collection is null for "+ key);
				continue;
			} 
			
			Collection collection = new Collection(entry.Value, collectionConfigs, GetCollectionSlotsCount(collectionConfigs), museum);
			
			collections[key] = collection;
			collection.AnimalStateCleared += OnAnimalStateCleared;
			totalPictures += collection.CompletedSlots;
			
			// Per-animal counts, completion counters and region score are seeded only when the
			// collection has animal data; totalPictures was already added above either way.
			if (collection.AnimalCollections != null) {
				foreach (PBAnimalCollection animalCollection in collection.AnimalCollections.Values) {
					IncreaseAnimalPicture(animalCollection.AnimalUid, animalCollection.UsedSlots);
					
					if (collection.HasCompletedAllSlots(animalCollection.AnimalUid)) {
						albumAnimalsCompleted++;
					}
				
				}
				
				if (collection.IsCollectionCompleted()) {
					albumRegionsCompleted++;
				}
				
				if (!totalScorePerRegion.ContainsKey(key)) {
					totalScorePerRegion[key] = 0f;
				}

				totalScorePerRegion[key] += entry.Value.TotalScore;

			}
		}

	}
	
	/// <summary>
	/// A later config with the same exhibit and animal overwrites the earlier one.
	/// </summary>
	private void GroupConfigs() {
		foreach (CollectionConfig config in collectionConfig.Values) {
			if (!groupedConfigs.ContainsKey(config.ExhibitUid)) {
				groupedConfigs[config.ExhibitUid] = new Dictionary<string, CollectionConfig>();
			}
			
			groupedConfigs[config.ExhibitUid][config.AnimalUid] = config;
		}
		
		GroupSlotsByLevel();
	}
	
	/// <summary>
	/// Lists every slot of every config under its level uid from SlotLevelUids, using the compacted
	/// index from GetSlots. A slot with no level entry is logged and skipped. SlotTitles, SlotIcons
	/// and SlotThumbnails are read at the same position, so they must be at least as long as the
	/// slot list.
	/// </summary>
	private void GroupSlotsByLevel() {
		foreach (CollectionConfig config in collectionConfig.Values) {
			if (config.SlotLevelUids != null) {
				IList<IList<SlotConfig>> slots = GetSlots(config);
				int numSlots = slots.Count;
				
				for (int slotIdx = 0; slotIdx < numSlots; slotIdx++) {
					
					if (slotIdx >= config.SlotLevelUids.Count) {
						Debug.LogError("Missing SlotLevelUids config: " + config.Uid + " slot: " + slotIdx);
						continue;
					}
					
					string levelUid = config.SlotLevelUids[slotIdx];
					
					if (!groupedSlotsByLevel.ContainsKey(levelUid)) {
						groupedSlotsByLevel[levelUid] = new List<SlotData>();
					}
					
					SlotData slotData = new SlotData();
					slotData.title = config.SlotTitles[slotIdx];
					slotData.icons = config.SlotIcons[slotIdx].Icons;
					slotData.thumbnail = config.SlotThumbnails[slotIdx];
					slotData.slotIdx = slotIdx;
					slotData.animalUid = config.AnimalUid;
					slotData.collectionUid = config.Uid;

					groupedSlotsByLevel[levelUid].Add(slotData);
				}
			}
		}
	}
	
	/// <summary>
	/// Returns the cached Collection. For an exhibit that has configs but no saved data, it first
	/// creates an empty PBCollection, stores it in the museum and caches the wrapper. Returns null
	/// only when the exhibit has no configs. Any query method that goes through here can therefore
	/// add a new collection to the museum.
	/// </summary>
	public Collection GetCollection(string exhibitUid) {
		if (!collections.ContainsKey(exhibitUid)) {
			IDictionary<string, CollectionConfig> collectionConfigs = GetCollectionConfig(exhibitUid);
			
			if(collectionConfigs == null) {
				return null;
			}
			PBCollection pbCollection = new PBCollection();
			pbCollection.CollectionData = new Dictionary<string, PBAnimalCollection>();
			pbCollection.TotalScore = 0;
			museum.Collections[exhibitUid] = pbCollection;
			
			Collection collection = new Collection(pbCollection, collectionConfigs, GetCollectionSlotsCount(collectionConfigs), museum);
			collection.AnimalStateCleared += OnAnimalStateCleared;

			collections[exhibitUid] = collection;
		}
		
		return collections[exhibitUid];
	}
	
	public IDictionary<string, CollectionConfig> GetCollectionConfig(string exhibitUid) {
		if (groupedConfigs.ContainsKey(exhibitUid)) {
			return groupedConfigs[exhibitUid];
		}
		return null;
	}
	
	/// <summary>
	/// Picks up to qty random unlocked slots of a level for the given exhibit. If the animal's
	/// config has HiddenSlots and the collection exists, a hidden slot is offered only when it
	/// already holds a picture. The HiddenSlots index is clamped, so with 3 flags, slot 5 reads
	/// flag 2. An unknown level returns an empty sequence; fewer eligible slots than qty returns
	/// all of them, shuffled.
	/// </summary>
	public IEnumerable<SlotData> GetRandomAvailableSlots(string exhibitUid, string levelUid, int qty = 3) {
		
		if (groupedSlotsByLevel.ContainsKey(levelUid)) {
			IList<SlotData>        slotData         = groupedSlotsByLevel[levelUid];
			var availableSlotsData = new List<SlotData>();
			IDictionary<string, CollectionConfig> collectionConfigs      = GetCollectionConfig(exhibitUid);
			bool collectionExist     = collections.ContainsKey(exhibitUid);

			Collection collection = null;
			if (collectionExist) {
				collection = collections[exhibitUid];
			}

			foreach (SlotData data in slotData) {
				CollectionConfig collectionConfig = collectionConfigs[data.animalUid];
				bool hasHiddenSlots = false;
				
				if(collectionConfig.HiddenSlots != null && collectionConfig.HiddenSlots.Count > 0) {
					hasHiddenSlots = true;
				}

				bool isSlotLocked = lockManager.IsAlbumSlotLocked(data.collectionUid, data.slotIdx+1);

				bool validSlot = true;

				// With no collection yet, every slot counts as empty.
				bool isSlotEmpty = collection == null || collection.IsSlotEmpty(data.animalUid, data.slotIdx); 

				bool isHiddenSlot = false;

				if (hasHiddenSlots && collectionExist) {
					int modifiedIndex = Mathf.Clamp(data.slotIdx, 0, collectionConfig.HiddenSlots.Count - 1);
					isHiddenSlot = collectionConfig.HiddenSlots[modifiedIndex];
					validSlot = !isHiddenSlot || !isSlotEmpty;
				}  

				if(!isSlotLocked && validSlot) {
					availableSlotsData.Add(data);
				}
				
			}
			
			availableSlotsData.Shuffle();
			return availableSlotsData.GetRange(0, Mathf.Min(availableSlotsData.Count, qty));
		}
		
		return Enumerable.Empty<SlotData>();
	}
	
	/// <summary>
	/// Counts non-empty Slot_1 to Slot_20 lists across all animal configs of an exhibit. It applies
	/// the same filter as GetSlots, so the result equals the sum of GetSlots(config).Count.
	/// </summary>
	public int GetCollectionSlotsCount(IDictionary<string, CollectionConfig> collectionConfigs) {
		int count = 0;
		foreach (CollectionConfig config in collectionConfigs.Values) {
			if (config.Slot_1 != null && config.Slot_1.Count > 0) {
				count++;
			}

			if (config.Slot_2 != null && config.Slot_2.Count > 0) {
				count++;
			}

			if (config.Slot_3 != null && config.Slot_3.Count > 0) {
				count++;
			}

			if (config.Slot_4 != null && config.Slot_4.Count > 0) {
				count++;
			}

			if (config.Slot_5 != null && config.Slot_5.Count > 0) {
				count++;
			}

			if (config.Slot_6 != null && config.Slot_6.Count > 0) {
				count++;
			}

			if (config.Slot_7 != null && config.Slot_7.Count > 0) {
				count++;
			}

			if (config.Slot_8 != null && config.Slot_8.Count > 0) {
				count++;
			}

			if (config.Slot_9 != null && config.Slot_9.Count > 0) {
				count++;
			}

			if (config.Slot_10 != null && config.Slot_10.Count > 0) {
				count++;
			}

			if (config.Slot_11 != null && config.Slot_11.Count > 0) {
				count++;
			}

			if (config.Slot_12 != null && config.Slot_12.Count > 0) {
				count++;
			}

			if (config.Slot_13 != null && config.Slot_13.Count > 0) {
				count++;
			}
			
			if (config.Slot_14 != null && config.Slot_14.Count > 0) {
				count++;
			}

			if (config.Slot_15 != null && config.Slot_15.Count > 0) {
				count++;
			}

			if (config.Slot_16 != null && config.Slot_16.Count > 0) {
				count++;
			}

			if (config.Slot_17 != null && config.Slot_17.Count > 0) {
				count++;
			}

			if (config.Slot_18 != null && config.Slot_18.Count > 0) {
				count++;
			}

			if (config.Slot_19 != null && config.Slot_19.Count > 0) {
				count++;
			}

			if (config.Slot_20 != null && config.Slot_20.Count > 0) {
				count++;
			}
		}
		
		return count;
	}
	
	/// <summary>
	/// Returns the non-empty slot lists in order, dropping null or empty ones without leaving gaps:
	/// if Slot_2 is empty, Slot_3 becomes index 1. This compacted index is the one used for stored
	/// slots, SlotLevelUids, reward lists and lock lookups.
	/// </summary>
	public IList<IList<SlotConfig>> GetSlots(CollectionConfig config) {									
		IList<IList<SlotConfig>> slots = new List<IList<SlotConfig>>();
		
		if (config.Slot_1 != null && config.Slot_1.Count > 0) {
			slots.Add(config.Slot_1);
		}
		
		if (config.Slot_2 != null && config.Slot_2.Count > 0) {
			slots.Add(config.Slot_2);
		}
		
		if (config.Slot_3 != null && config.Slot_3.Count > 0) {
			slots.Add(config.Slot_3);
		}

		if (config.Slot_4 != null && config.Slot_4.Count > 0) {
			slots.Add(config.Slot_4);
		}

		if (config.Slot_5 != null && config.Slot_5.Count > 0) {
			slots.Add(config.Slot_5);
		}

		if (config.Slot_6 != null && config.Slot_6.Count > 0) {
			slots.Add(config.Slot_6);
		}

		if (config.Slot_7 != null && config.Slot_7.Count > 0) {
			slots.Add(config.Slot_7);
		}

		if (config.Slot_8 != null && config.Slot_8.Count > 0) {
			slots.Add(config.Slot_8);
		}

		if (config.Slot_9 != null && config.Slot_9.Count > 0) {
			slots.Add(config.Slot_9);
		}

		if (config.Slot_10 != null && config.Slot_10.Count > 0) {
			slots.Add(config.Slot_10);
		}

		if (config.Slot_11 != null && config.Slot_11.Count > 0) {
			slots.Add(config.Slot_11);
		}

		if (config.Slot_12 != null && config.Slot_12.Count > 0) {
			slots.Add(config.Slot_12);
		}

		if (config.Slot_13 != null && config.Slot_13.Count > 0) {
			slots.Add(config.Slot_13);
		}
		
		if (config.Slot_14 != null && config.Slot_14.Count > 0) {
			slots.Add(config.Slot_14);
		}

		if (config.Slot_15 != null && config.Slot_15.Count > 0) {
			slots.Add(config.Slot_15);
		}

		if (config.Slot_16 != null && config.Slot_16.Count > 0) {
			slots.Add(config.Slot_16);
		}
		
		if (config.Slot_17 != null && config.Slot_17.Count > 0) {
			slots.Add(config.Slot_17);
		}
		
		if (config.Slot_18 != null && config.Slot_18.Count > 0) {
			slots.Add(config.Slot_18);
		}

		if (config.Slot_19 != null && config.Slot_19.Count > 0) {
			slots.Add(config.Slot_19);
		}

		if (config.Slot_20 != null && config.Slot_20.Count > 0) {
			slots.Add(config.Slot_20);
		}

		return slots;
	}
	
	/// <summary>
	/// slotIdx is one-based here and is converted before it reaches the collection.
	/// </summary>
	public bool IsSlotCompleted(string exhibitUid, string animalUid, int slotIdx) {
		Collection collection = GetCollection(exhibitUid);
		if (collection == null) {
			return false;
		}
		
		return collection.IsSlotCompleted(animalUid, slotIdx-1);
	}
	
	public int NumOfPicturesPerRegion(string exhibitUid) {
		Collection collection = GetCollection(exhibitUid);
		if (collection == null) {
			return 0;
		}
		return collection.CompletedSlots;
	}
	
	public int TotalNumOfPicturesPerRegion(string exhibitUid) {
		Collection collection = GetCollection(exhibitUid);
		if (collection == null) {
			return 0;
		}
		return collection.TotalSlots;
	}
	
	public int TotalPictures() {
		return totalPictures;
	}
	
	public int GetPicturesPerAnimal(string animalUid) {
		if (picturesPerAnimal.ContainsKey(animalUid)) {
			return picturesPerAnimal[animalUid];
		}
		return 0;
	}

	/// <summary>
	/// Counts animal configs over all exhibits, one per exhibit and animal pair.
	/// </summary>
	public int GetNumberOfAlbums(){
		int totalAnimals = 0;
		foreach (var entry in groupedConfigs) {
			int size = entry.Value.Count;
			totalAnimals += size;
		}

		return totalAnimals;
	}
	
	/// <summary>
	/// Adds count, which defaults to 1, creating the entry at zero first.
	/// </summary>
	private void IncreaseAnimalPicture(string animalUid, int count = 1) {
		if (!picturesPerAnimal.ContainsKey(animalUid)) {
			picturesPerAnimal[animalUid] = 0;
		}
		
		picturesPerAnimal[animalUid] += count;
	}
	
	public int AlbumAnimalsCompleted() {
		return albumAnimalsCompleted;
	}

	public int AlbumRegionsCompleted() {
		return albumRegionsCompleted;
	}

	public float GetTotalScoreByRegion(string exhibitUid){
		if (totalScorePerRegion.ContainsKey(exhibitUid)) {
			return totalScorePerRegion[exhibitUid];
		}
		return 0f;
	}
	
	/// <summary>
	/// slot is a zero-based index; an index past the price list, or an unknown config, gives a
	/// price of 0.
	/// </summary>
	public int GetSlotSellPrice(string exhibitUid, string animalUid, int slot) {
		CollectionConfig config = GetConfig(exhibitUid, animalUid);
		
		int price = 0;
		
		if (config != null && slot < config.SlotPictureSellPrices.Count) {
			price = config.SlotPictureSellPrices[slot];
		}
		
		return price;
	}
	
	/// <summary>
	/// collectionUid is a config key and slot is one-based. When SetUnlockedSlot reports a change,
	/// the animal row is flagged HAS_UNLOCKED_NEW_SLOT and OnAlbumSlotUnlocked fires with the
	/// zero-based index. OnAvailableSlotsChanged fires whenever the cache is dirty, including when
	/// the flag was left set by an earlier call.
	/// </summary>
	public void UnlockSlot(string collectionUid, int slot) {
		
		CollectionConfig config = null;

		if (collectionConfig.Contains (collectionUid)) {
			config = (CollectionConfig) collectionConfig[collectionUid];

			Collection collection = GetCollection(config.ExhibitUid);
		
			if (collection != null) {
				PBAnimalCollection animalCollection = collection.GetAnimalCollection(config.AnimalUid);
				if (animalCollection != null) {
					int unlockIndex = slot - 1;
					
					if (collection.SetUnlockedSlot(config.AnimalUid, unlockIndex)) {
						animalCollection.State = (int)AnimalCollectionState.HAS_UNLOCKED_NEW_SLOT;
						
						if (OnAlbumSlotUnlocked != null) {
							OnAlbumSlotUnlocked(config.ExhibitUid, config.AnimalUid, unlockIndex);
						}
					}

				}
				
				dirtyAvailableSlots = true;
			}
		}
		
		if (dirtyAvailableSlots) {
			if(OnAvailableSlotsChanged != null) {
				OnAvailableSlotsChanged();
			}
		}

	}
	
	public bool HasUnlockedNewSlots(string exhibitUid) {
		bool hasNew = false;
		Collection collection = GetCollection(exhibitUid);
		if (collection != null) {
			hasNew = collection.HasUnlockedNewSlots();
		}
		return hasNew;
	}
	
	public bool HasFillNewPictures(string exhibitUid) {
		bool hasNew = false;
		Collection collection = GetCollection(exhibitUid);
		if (collection != null) {
			hasNew = collection.HasFillNewPictures();
		}
		return hasNew;
	}
	
	public CollectionConfig GetCollectionConfig (PictureScoreData psd) {
		return GetConfig(psd.exhibitUid, psd.picture.MainAnimal);
	}

	/// <summary>
	/// Sums the per-level counts from masteryLevel up to MASTERY_MEDAL_LEVEL over all cached
	/// collections. A masteryLevel of 2 adds the counts for 2 and 3; anything above 3 gives 0.
	/// </summary>
	public int TotalSlotsWithMinMastery(int masteryLevel) {
		int total = 0;
		for (int i = masteryLevel; i <= MASTERY_MEDAL_LEVEL; ++i)
		{
			foreach (var collection in collections.Values)
			{
				total += collection.TotalMasteredSlots(i);	
			}
		}
		return total;
	}

	/// <summary>
	/// Same sum for a single exhibit, reached through GetCollection.
	/// </summary>
	public int SlotsByExhibitAndMinMastery(string exhibitUid, int masteryLevel) {
		var collection = GetCollection(exhibitUid);
		int total = 0;
		for (int i = masteryLevel; i <= MASTERY_MEDAL_LEVEL; ++i)
		{
			total += collection.TotalMasteredSlots(i);	
		}
		return total;
	}

	/// <summary>
	/// Returns -1 when GetVisibleSlots returns null, that is, for a hidden album with nothing
	/// filled.
	/// </summary>
	public int GetTotalVisibleSlots(string exhibitUid, string animalUid) {
		List<int> slots = GetVisibleSlots(exhibitUid, animalUid);
		int total = -1;
		if (slots != null) {
			total = slots.Count;
		}
		return total;
	}

	/// <summary>
	/// A slot is visible when it is unlocked or already filled, unless it is flagged hidden and
	/// still empty. Locked empty slots that are not excluded this way are kept aside and appended
	/// after the visible ones.
	/// </summary>
	public List<int> GetVisibleSlots(string exhibitUid, string animalUid) {
		IDictionary<string, CollectionConfig> collectionConfigs = GetCollectionConfig(exhibitUid);
		CollectionConfig collectionConfig = collectionConfigs[animalUid];
		IList<IList<SlotConfig>> slots = GetSlots(collectionConfig);
		var visibleSlots = new List<int>();
		var hiddenSlots = new List<int>();
		bool hasHiddenSlots = false;
		
		if(collectionConfig.HiddenSlots != null && collectionConfig.HiddenSlots.Count > 0) {
			hasHiddenSlots = true;
		}

		bool collectionExist = collections.ContainsKey(exhibitUid);

		Collection collection = null;
		
		if (collectionExist) {
			collection = collections[exhibitUid];
		}

		bool hasAnySlotFilled = false;
		for (int slotIdx=0; slotIdx < slots.Count; slotIdx++) {
			bool isSlotLocked = lockManager.IsAlbumSlotLocked(collectionConfig.Uid, slotIdx+1);

			bool validSlot = true;

			bool isSlotEmpty = collection == null || collection.IsSlotEmpty(animalUid, slotIdx); 

			bool isHiddenSlot = false;

			if (hasHiddenSlots && collectionExist) {
				int modifiedIndex = Mathf.Clamp(slotIdx, 0, collectionConfig.HiddenSlots.Count - 1);
				isHiddenSlot = collectionConfig.HiddenSlots[modifiedIndex];
				validSlot = !isHiddenSlot || !isSlotEmpty;
			}  

			hasAnySlotFilled |= !isSlotEmpty;

			if(!isSlotLocked || !isSlotEmpty) {
				if(validSlot) {
					visibleSlots.Add(slotIdx);
				}
			}
			else if(isSlotLocked && validSlot) {
				hiddenSlots.Add(slotIdx);
			}

		}

		// Example: slot 0 unlocked and slots 1 to 5 locked and empty gives [0] plus three extras,
		// [0,1,2,3]. With all six locked and empty, the four-slot minimum applies and the result
		// is also [0,1,2,3].
		int numHiddenSlots = Mathf.Min(MAX_EXTRA_LOCKED_SLOTS, hiddenSlots.Count);
		
		if(visibleSlots.Count == 0) {
			numHiddenSlots = Mathf.Min(MIN_NUMBER_OF_SLOTS, hiddenSlots.Count);
		}

		// An album flagged Hidden returns no slots at all until one of its slots holds a picture.
		if (collectionConfig.Hidden && !hasAnySlotFilled) {
			return null;
		}

		for (int hiddenSlotIndex = 0; hiddenSlotIndex < numHiddenSlots; hiddenSlotIndex++)
		{
			visibleSlots.Add(hiddenSlots[hiddenSlotIndex]);
		}
		
		return visibleSlots;
	}
	
	/// <summary>
	/// Re-raises a collection's AnimalStateCleared to this manager's subscribers.
	/// </summary>
	protected void OnAnimalStateCleared(Collection collection, string animalUid) {
		if (AnimalStateCleared != null) {
			AnimalStateCleared(collection, animalUid);
		}
	}
	
	public int NumOfMasteryPerAnimal(string exhibitUid, string animalUid) {
		Collection collection = GetCollection(exhibitUid);
		return collection.NumMasteryPerAnimal(animalUid);
	}
	
	/// <summary>
	/// slot is one-based, and values below 1 clamp to the first slot. Returns true for the
	/// first-time and replace states, with or without mastery, as recorded on the stored slot.
	/// </summary>
	public bool IsSlotFirsTimeFill(string exhibitUid, string animalUid, int slot) {
		Collection collection = GetCollection(exhibitUid);
		PBCollectionSlot c = collection.GetSlot(animalUid, Mathf.Max(0, slot-1));
		bool firstTimeFill = false;
		
		if (c != null) {
			CollectionSlotState slotState = (CollectionSlotState)c.State;
			firstTimeFill = slotState == CollectionSlotState.FIRST_TIME ||
				slotState == CollectionSlotState.FIRST_TIME_MASTERY ||
				slotState == CollectionSlotState.REPLACE_PICTURE ||
				slotState == CollectionSlotState.REPLACE_PICTURE_MASTERY;
		}
		
		return firstTimeFill;
	}
	
	/// <summary>
	/// Recomputes only when dirty, summing AvailableVisibleSlots of cached collections for the
	/// default exhibit and for exhibits whose island is unlocked. An exhibit with no island config
	/// is left out unless it is the default.
	/// </summary>
	public int TotalAvailableSlots() {
		if (dirtyAvailableSlots) {
			totalAvailableSlots = 0;
			foreach (string exhibitUid in collections.Keys) {
				Collection collection = collections[exhibitUid];
				IslandConfig islandConfig = islandManager.getIslandWithThisExhibit(exhibitUid);
				bool isDefaultExhibit = exhibitUid.Equals(Exhibit.EXHIBIT_ID);
				if(isDefaultExhibit || (islandConfig != null && museum.IsIslandUnlocked(islandConfig.Uid))) {
					totalAvailableSlots += collection.AvailableVisibleSlots;
				}
			}
			dirtyAvailableSlots = false;
		}
		return totalAvailableSlots;
	}
	
	/// <summary>
	/// Uncached count for one exhibit, using the same default-exhibit and unlocked-island rule as
	/// TotalAvailableSlots.
	/// </summary>
	public int NumAvailablePicturesPerRegion(string exhibitUid) {
		IslandConfig islandConfig = islandManager.getIslandWithThisExhibit(exhibitUid);
		bool isDefaultExhibit = exhibitUid.Equals(Exhibit.EXHIBIT_ID);
		Collection collection = GetCollection(exhibitUid);
		int numAvailablePictures = 0;
		if (collection != null) {
			if(isDefaultExhibit || (islandConfig != null && museum.IsIslandUnlocked(islandConfig.Uid))) {
				numAvailablePictures = collection.AvailableVisibleSlots;
			}
		}
		return numAvailablePictures;
	}
	
	/// <summary>
	/// True only at MASTERY_MEDAL_LEVEL; slot is one-based and clamped as in IsSlotFirsTimeFill.
	/// </summary>
	public bool IsSlotMasteryCompleted(string exhibitUid, string animalUid, int slot) {
		Collection collection = GetCollection(exhibitUid);
		PBCollectionSlot c = collection.GetSlot(animalUid, Mathf.Max(0, slot-1));
		bool masteryCompleted = false;
		if (c != null) {
			masteryCompleted = c.Mastery == MASTERY_MEDAL_LEVEL;
		}
		return masteryCompleted;
	}
	
	/// <summary>
	/// Returns 0 when the slot has no record.
	/// </summary>
	public int MasteryLevelPerSlot(string exhibitUid, string animalUid, int slot) {
		Collection collection = GetCollection(exhibitUid);
		PBCollectionSlot c = collection.GetSlot(animalUid, Mathf.Max(0, slot-1));
		int masteryLevel = 0;
		if (c != null) {
			masteryLevel = c.Mastery;
		}
		return masteryLevel;
	}

	private static Dictionary<string, int> amn;
	public delegate void AnimalStateClearedHandler(Collection collection, string animalUid);
	public event AnimalStateClearedHandler AnimalStateCleared;
	/// <summary>
	/// Raised after the available-slot cache is marked stale, so the next TotalAvailableSlots call
	/// recomputes the total.
	/// </summary>
	public event AvailableSlotsChanged OnAvailableSlotsChanged;

	// Constants.
	public const string REQUIREMENT_TYPE_KEY = "type";
	/// <summary>
	/// These values are matched against SlotConfig.type in SlotMatches.
	/// </summary>
	public const string REQUIREMENT_TYPE_SCORE = "score";
	public const string REQUIREMENT_TYPE_POSE = "pose";
	public const string REQUIREMENT_TYPE_SIZE = "size";
	public const string REQUIREMENT_TYPE_FACING = "facing";
	public const string REQUIREMENT_TYPE_GROUP = "group";
	public const string REQUIREMENT_TYPE_PARTNER = "partner";
	public const string REQUIREMENT_TYPE_ENCOUNTER = "encounter";
	public const string REQUIREMENT_TYPE_POSITION = "position";
	/// <summary>
	/// Number of extra locked slots GetVisibleSlots shows when no slot is otherwise visible.
	/// </summary>
	private const int MIN_NUMBER_OF_SLOTS = 4;
	/// <summary>
	/// Cap on extra locked slots GetVisibleSlots appends when at least one slot is visible.
	/// </summary>
	private const int MAX_EXTRA_LOCKED_SLOTS = 3;
	public event AlbumSlotUnlocked OnAlbumSlotUnlocked;
}
