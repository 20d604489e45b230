/*
 * Records the camera and each visible, enabled animal at the moment a photo is taken, then picks
 * one main animal for the scoring awards to judge. CreateCapture filters the on-screen objects and
 * builds one AnimalCapture per visible animal through CreateAnimalCapture. It also registers the
 * running encounters those animals belong to. A second pass chooses the main animal: the nearest
 * candidate when no pointed animal is among them, otherwise the candidate with the largest
 * on-screen area, with the pointed animal's area scaled by its multiplier. The award classes later
 * read these fields and write their measurements back into the TEST_SCORE properties.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class Capture {

	public string Id;
	public List<AnimalCapture> animals;
	public Vector3 cameraPosition;
	public Vector3 cameraForward;
	public Vector3 cameraRight;
	public Matrix4x4 worldToCameraMatrix;
	public Matrix4x4 projectionMatrix;
	public Vector2 screenDimensions;
	public Vector2 frameSize;
	public AnimalCapture mainAnimal;

#region TEST_SCORE
	/// <summary>
	/// Facing, GroupSize, Position, HeadPosition, SizePercentage, HeadSizePercentage and
	/// IsHeadCloseUp are written by the scoring classes while they run, so they hold results rather
	/// than inputs.
	/// </summary>
	public float DebugZoom { get; set; }
	public bool IsNewAnimal { get; set; }
	public bool IsGroupShot { get; set; }
	public bool IsNewShot { get; set; }
	public bool IsBetterShot { get; set; }
	public bool IsSpecialShot { get; set; }
	public CaptureShotType ShotType { get; set; }
	/// <summary>
	/// Needs animals to be assigned, as CreateCapture does, before it is called.
	/// </summary>
	public int AnimalCount() { return animals.Count; }

	public float SizePercentage { get; set; }
	public float HeadSizePercentage { get; set; }
	public float Facing { get; set; }
	public int GroupSize { get; set; }
	public int Position { get; set; }
	public int HeadPosition { get; set; }
	public bool IsHeadCloseUp { get; set; }
#endregion TEST_SCORE

	public bool IsAnimalOnCapture(string animalUid) {
		// Matches on Id, the per-instance uniqueId, not on AnimalUid.
		return animals.Exists(x => x.Id.Equals(animalUid));
	}

	public bool IsEncounterAnimalOnCapture(string encounterUid, string animalUniqueId) {
		// Both ids must match the same entry, and encounterUid must be non-null because Equals is
		// called on it.
		return animals.Exists(x => encounterUid.Equals(x.encounterId) && animalUniqueId.Equals(x.Id));
	}

	private string mainAnimalId;
	private IDictionary<string,EncounterData> encounters;
	
	public string Filename { get { return Id + ".jpg" ; } }
	public string ThumbnailFilename { get { return Id + "@sq.jpg" ; } }
	/// <summary>
	/// The setter stores the string as given. SetMainAnimal fills it from AnimalUid, not from Id.
	/// </summary>
	public string MainAnimalId { get { return mainAnimalId ; } set { mainAnimalId = value ; } }
	/// <summary>
	/// Dereferences mainAnimal, so a main animal must be set before this is read.
	/// </summary>
	public string MainEncounterId { get { return mainAnimal.encounterId; } }

	/// <summary>
	/// Checks the stored id string only, so a main animal whose AnimalUid is empty counts as no
	/// main animal.
	/// </summary>
	public bool HasMainAnimal() {
		return (!String.IsNullOrEmpty(MainAnimalId));
	}

	public void SetMainAnimal(AnimalCapture animalCapture) {
		this.mainAnimal = animalCapture;
		this.mainAnimalId = (mainAnimal != null) ? mainAnimal.AnimalUid : null;
	}

	/// <summary>
	/// The dictionary is created on first use. The first registration of an encounter id wins, and
	/// later calls with the same id leave its data unchanged.
	/// </summary>
	public void AddEncounter(string encounterId, IList<string> animals, bool matchAll) {
		if (encounters == null) {
			encounters = new Dictionary<string, EncounterData>();
		}

		if (!encounters.ContainsKey(encounterId)) {
			EncounterData data = new EncounterData {
				animals = animals,
				matchAll = matchAll
			};

			encounters[encounterId] = data;
		}
	}

	/// <summary>
	/// Safe to call before any encounter was added; it returns false then.
	/// </summary>
	public bool HasEncounter(string encounterId) {
		return (encounters != null && encounters.ContainsKey(encounterId));
	}

	/// <summary>
	/// Call HasEncounter first, because an unknown id, or no encounters at all, makes this throw.
	/// </summary>
	public EncounterData GetEncounterData(string encounterId) {
		return encounters[encounterId];
	}

	/// <summary>
	/// planes, mainCamera and photoColliderLayer are passed straight to each animal's visibility
	/// test. animalsCaptured receives the Animal components of the visible animals in the same
	/// order as capture.animals.
	/// </summary>
	public static Capture CreateCapture(GameObject[] animalsOnScreen, Plane[] planes, Camera mainCamera, Vector2 frameSize, int photoColliderLayer, GameObject animalPointed, out List<Animal> animalsCaptured) {
		Capture capture = new Capture();
		capture.Id = Guid.NewGuid().ToString();
		// screenDimensions and frameSize are kept so that the awards can compute the frame's
		// offset inside the screen as (screen - frame) / 2.
		capture.screenDimensions = new Vector2(Screen.width, Screen.height);
		capture.frameSize = frameSize;
		capture.cameraPosition = mainCamera.transform.position;
		capture.cameraForward = mainCamera.transform.forward;
		capture.cameraRight = mainCamera.transform.right;
		capture.worldToCameraMatrix = mainCamera.worldToCameraMatrix;
		capture.projectionMatrix = mainCamera.projectionMatrix;
		capture.animals = new List<AnimalCapture>();

		animalsCaptured = new List<Animal>();
		// Holds the ids of encounters whose main animal is in the photo; the selection pass uses
		// them to limit those encounters to their main animal.
		var captureVisibleEncounters = new HashSet<string>();

		foreach (GameObject animalObject in animalsOnScreen) {			
			Animal animal = animalObject.GetComponent<Animal>();
			if (animal == null) {
				Debug.LogError("Animal: "+animalObject.name+" doesn't have Animal script");
				continue;
			}

			if (!animal.enabled) {
				Debug.LogWarning("Animal: "+animalObject.name+" doesn't have Animal script enabled");
				continue;
			}

			Animal.AnimalVisibilityInfo visibilityInfo = animal.CalculateVisibilityInfo(planes, mainCamera, photoColliderLayer);
			if (!visibilityInfo.isVisible) {
                continue;
			}

            animalsCaptured.Add(animal);

			AnimalCapture animalCapture = CreateAnimalCapture(animal, mainCamera, visibilityInfo);
			animalCapture.isPointedAnimal = (animalObject == animalPointed);

			/* Animal Config info */
			if (animal.animalConfig != null) {
				// A multiplier of zero is treated as unset and keeps the AnimalCapture's own
				// pointedMultiplier value.
				var multiplier = animal.animalConfig.PointedMultiplier;
				if (multiplier != 0) {
					animalCapture.pointedMultiplier = multiplier;
				}
			}

			// Verify if animal is encounter
			Encounter encounter = animalObject.GetComponentInParent<Encounter>();

			// Only encounters in progress tag the animal; otherwise it is scored as a standalone
			// animal.
			if (encounter != null && encounter.isHappening) {

                // Lists the uniqueId of every animal in the encounter, whether or not that animal
                // is in the photo.
                IList<string> animalIds = new List<string>();
                foreach(var encounterAnimal in encounter.animals) {
                    var encounterAnimalComponent = encounterAnimal.GetComponent<Animal>();
                    animalIds.Add(encounterAnimalComponent.uniqueId);
                }
				// Every visible member of the same encounter calls this, but only the first call
				// stores data.
				capture.AddEncounter(encounter.encounterId, animalIds, encounter.matchAll);
				
				animalCapture.encounterId = encounter.encounterId;
				animalCapture.specialTag = encounter.specialTag;
				animalCapture.evaluatePose = encounter.evaluatePose;
				animalCapture.isEncounterMainAnimal = (animalObject == encounter.mainAnimal);

				if (animalCapture.isEncounterMainAnimal) {
					captureVisibleEncounters.Add(encounter.encounterId);
				}
			}

			// Set for every animal, even when the encounter is null or not happening.
			animalCapture.debugEncounter = encounter;
			capture.animals.Add(animalCapture);
		}

		AnimalCapture closestAnimal = null;
		float closestAnimalDistance = Mathf.Infinity;

		AnimalCapture biggestAnimal = null;
		float animalBiggestArea = Mathf.NegativeInfinity;

		bool hasPointedAnimal = false;

		// Select main animal
		foreach(AnimalCapture animalCapture in capture.animals) {

			// only encounter with main animal
			if (!String.IsNullOrEmpty(animalCapture.encounterId) &&
			    captureVisibleEncounters.Contains(animalCapture.encounterId)) {
             
				// Inside an encounter whose main animal is visible, only that main animal
				// competes. Members of encounters without a visible main animal all remain
				// candidates.
				if (!animalCapture.isEncounterMainAnimal) {
				    continue;
                }	
			} 

			// Only candidates that passed the encounter filter can set this flag.
			if (animalCapture.isPointedAnimal) {
			    hasPointedAnimal = true;
			}

			float distance = Vector3.Distance(animalCapture.position, capture.cameraPosition);
			if (distance < closestAnimalDistance) {
				closestAnimal = animalCapture;
				closestAnimalDistance = distance;
			}

			// Example: bounds of 100 x 50 give an area of 5000; a pointed animal with multiplier 2
			// competes with 10000.
			float area = (animalCapture.bounds2D.height * animalCapture.bounds2D.width);

			if (animalCapture.isPointedAnimal) {
								
				area *= animalCapture.pointedMultiplier;
			} 

			if (area > animalBiggestArea) {
				biggestAnimal = animalCapture;
				animalBiggestArea = area;
			}
		}

		// With no candidates, closestAnimal stays null, and SetMainAnimal(null) clears both the
		// main animal and its id.
		if (!hasPointedAnimal) {
			capture.SetMainAnimal (closestAnimal);

		} else {
			capture.SetMainAnimal (biggestAnimal);
		}

		return capture;
	}

	/// <summary>
	/// Copies identity, hitbox-centre position and head direction, plus the current animation clip
	/// and frame and the visible hitbox rectangles.
	/// </summary>
	public static AnimalCapture CreateAnimalCapture(Animal animalComponent, Camera mainCamera, Animal.AnimalVisibilityInfo visibilityInfo) {
		AnimalCapture animalCapture = new AnimalCapture();

		animalCapture.Id = animalComponent.uniqueId;
		animalCapture.AnimalUid = animalComponent.AnimalUId;
		animalCapture.position = animalComponent.GetHitboxesAvgPosition();
		animalCapture.forward = animalComponent.GetHeadTransform().forward;

		var animator  = animalComponent.GetComponentInChildren<Animator>();
		if (animator != null) {
			var animatorState = animator.GetCurrentAnimatorStateInfo(0);
			var animations = animator.GetCurrentAnimationClipState(0);

            // Only the fractional part is kept so looping animations map into a single cycle; for
            // example, 2.25 becomes 0.25.
            float normalizedTime = (animatorState.normalizedTime % 1);

            foreach (var anim in animations) {
                animalCapture.animation = anim.clip.name;
                // The frame is floor(ceil(frameRate * length) * normalizedTime); for example, a 30
                // fps, 2 s clip has 60 frames, and 0.25 gives frame 15. When several clips are
                // playing, the last one in the loop overwrites the earlier ones.
                animalCapture.animationFrame = Convert.ToInt32(Mathf.Floor((Mathf.Ceil(anim.clip.frameRate * anim.clip.length) * normalizedTime)));
			}
		}

		animalCapture.bounds2D = visibilityInfo.bounds2d;
		// Keeps only hitboxes that are both visible and have valid bounds, stored under the
		// hitbox's name.
		foreach (var hitbox in visibilityInfo.hitboxes) {
			if (hitbox.isVisible && hitbox.validBounds) {
				animalCapture.visibleHitboxes.Add(new AnimalCaptureHitbox(hitbox.hitbox.name, hitbox.bounds2d));
			}	
		}

		return animalCapture;
	}

}
