/*
 * Runs the screen where the player sorts the tour's captures. Every capture becomes a draggable
 * picture in a horizontal strip. Dragging a strip picture high enough puts it into the first free
 * slot, and dragging a slotted one back down returns it to the strip. Each picture's place is
 * recorded in three spots: the strip list, the container's children and each slot's
 * selectedPicture, and every drag end updates all of them before laying out the strip again.
 * Rating or leaving starts the window's Exit animation and stores a callback that OnOutroEnd later
 * runs, which either passes the selected captures to OnReadyToScorePictures or goes to the world
 * map.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.iOS;
using UnityEngine.UI;
using MinoVo;
using PBConfig;
using PBGame;

namespace PictureSelection
{
	public class PictureSelectionController : WindowController
	{
		public GameObject picturePrefab;
		public GameObject picturesContainer;
		public GameObject captainImage;
		public PictureScoreController pictureScoreController;
		public PictureDetailController pictureDetailController;
		public Button rateButton;
		public GameObject floatingText;
		public Animator captainAnimator;
		/// <summary>
		/// Filled in Awake from child SlotController components, inactive ones included; the array
		/// order decides which free slot a newly selected picture takes and the order of
		/// GetSelectedPictures.
		/// </summary>
		[HideInInspector]
		public SlotController[] slots;
		
		/// <summary>
		/// Horizontal spacing between strip pictures, and also the width each strip picture adds to
		/// the container.
		/// </summary>
		public int pictureSeparation = 100;
		public float scaleStrength = 9;
		public float movementStrength = 9;
		public float slotScale = 0.26f;
		
		/// <summary>
		/// A picture outside a slot is selected only when dropped more than this far above the
		/// strip line held in scrollrectYPos.
		/// </summary>
		[SerializeField]
		private float selectionDistance = 60f;
		/// <summary>
		/// A slotted picture goes back to the strip when dropped less than this far above the strip
		/// line; with the defaults 60 and 170, a drop 100 above the line selects a strip picture
		/// but also releases a slotted one.
		/// </summary>
		[SerializeField]
		private float deselectionDistance = 170f;

		private LevelSession levelSession;

		private delegate void OutroCallbackDelegate();
		/// <summary>
		/// Set by PlayOutroAndCallBack and run by OnOutroEnd; a newer call replaces an earlier
		/// callback.
		/// </summary>
		private OutroCallbackDelegate outroCallback;

		public delegate void GotoWorldmap();
		public GotoWorldmap OnGotoWorldmap;

		public delegate void ReadyToScorePictures(List<Capture> captures);
		public ReadyToScorePictures OnReadyToScorePictures;
		
		/// <summary>
		/// Pictures currently in the strip, kept in left-to-right order; slotted pictures are
		/// removed from it and inserted again on release.
		/// </summary>
		private List<PictureController> scrollrectPictures;
		/// <summary>
		/// The strip's y in this window's local space, captured once in Awake and compared against
		/// dragged pictures' local y.
		/// </summary>
		private float scrollrectYPos;

		public UIAudioSource slotDropSound;

		private void Awake()
		{
			slots = GetComponentsInChildren<SlotController>( true );
			
			levelSession = FindObjectOfType<LevelSession>();
			scrollrectPictures = new List<PictureController>();
			this.rateButton.interactable = false;

            // OnShow fills the strip from the level session, so levelSession has to be found
            // first.
            OnShow();
			// Only the y is kept, so the x shift that OnShow applies to the container does not
			// affect it.
			scrollrectYPos = transform.InverseTransformPoint( picturesContainer.transform.position ).y;
			
			Resources.UnloadUnusedAssets();
		}

		public override void OnShow()
		{
			foreach( var capture in levelSession.captures )
			{
				AddPicture( capture );
			}
			
			picturesContainer.transform.localPosition += new Vector3( 1000, 0, 0 ); // huge hack ;)
		}
		
		public void GoToMuseum()
		{
			if( ReplayKit.recordingAvailable )
				ReplayKit.Discard();
			
			// Logged before the outro, with gallery and postcard counts fixed at zero.
			LogPictureResults();
			PlayOutroAndCallBack( delegate
			{
                // Runs after the outro; levelSession's captures are read here before the session
                // is destroyed on the next line.
                GeneralManager.Instance.DeleteUnusedPictures(GetSelectedPictures(), levelSession.captures);
				Destroy( levelSession );

                captainImage.SetActive(false);

                if (OnGotoWorldmap != null)
                    OnGotoWorldmap();

                GeneralManager.Instance.LoadWorldmap();
			});
		}

		private void LogPictureResults()
		{
			var playerMuseum = GeneralManager.Instance.Player.Museum;

			var eventParams = new Dictionary<string, object>
				{
					{ "Exhibit_Uid", levelSession.exhibitUid},
					{ "Level_Uid", levelSession.levelUid},
					{ "Current_Play", playerMuseum.CurrentPlayOnLevel(levelSession.exhibitUid, levelSession.levelUid) - 1},
					{ "Gallery_Pics",0},
					{ "Postcard_Pics",0},
					{ "Pictures_Taken",levelSession.captures.Count}
				};
				
			Analytics.LogEvent("End_Tour", eventParams);
		}

		public void MoveCaptainBehind()
		{
			// Moving the captain to the end first means this window's sibling index is read after
			// the captain has left its old place, so the index stays right under a shared parent;
			// taking the window's index puts the captain just before it, which Unity UI draws
			// underneath.
			captainImage.transform.SetAsLastSibling();
			captainImage.transform.SetSiblingIndex( transform.GetSiblingIndex() );
		}

		public void MoveCaptainInFront()
		{
			captainImage.transform.SetAsLastSibling();
			// One past the window's index places the captain right after it, so it is drawn on
			// top.
			captainImage.transform.SetSiblingIndex( transform.GetSiblingIndex() + 1 );
		}

		public void RatePictures()
		{
			MoveCaptainInFront();

			captainAnimator.SetTrigger( "GotoPicScoring" );
			
			PlayOutroAndCallBack( delegate
			{
				// The selection is read only once the outro ends, so the slots at that moment
				// decide what gets scored.
				var selectedCaptures = GetSelectedPictures();
		       	GeneralManager.Instance.DeleteUnusedPictures(selectedCaptures, levelSession.captures);

                if (OnReadyToScorePictures != null)
                    OnReadyToScorePictures(selectedCaptures);
			} );
		}
		
		public void OnPictureDetail( Capture capture )
		{
			// Only captures with a main animal open the detail view; any other capture is ignored.
			if (capture.HasMainAnimal())
			{
				pictureDetailController.Capture = capture;
				pictureDetailController.Show();
			}
		}


		public void AddPicture( Capture capture )
		{
			GameObject pictureGO = Instantiate( picturePrefab ) as GameObject;

			PictureController pictureController = pictureGO.GetComponent< PictureController >();
			pictureController.Init( this, capture );
			
			pictureGO.transform.SetParent( picturesContainer.transform, false );
			
			// The new child is last in the container, so childCount - 1 is its index; with 2
			// pictures already there and separation 100, the third starts at x = 100.
			pictureGO.transform.localPosition = GetTargetPositionForIndex( picturesContainer.transform.childCount - 1 );

			scrollrectPictures.Add( pictureController );
			// Adding a picture shifts the centering of every index, so every strip picture gets a
			// new target and the container grows.
			UpdateUnselectedPicturesTargetPosition();		
			UpdateScrollRectContainerSize();
		}
		
		public void OnPictureBeginDrag( PictureController draggedPicture, PointerEventData eventData )
		{
			// Taking the picture out of the container during the drag lowers the container's child
			// count and draws it last among this window's children.
			draggedPicture.transform.SetParent( transform );
			draggedPicture.transform.SetAsLastSibling();
		}
		
	    /// <summary>
	    /// A strip picture dropped above the selection line goes to the first free slot if it can
	    /// be selected. A slotted picture stays in its slot unless it is dropped below the
	    /// deselection line. A picture that gets no slot goes back to the strip, and the rate
	    /// button stays enabled only while a slot is filled.
	    /// </summary>
	    public void OnPictureEndDrag( PictureController draggedPicture, PointerEventData eventData )
		{
			SlotController targetSlot = null;

			if( draggedPicture.slot == null )
			{
				if( IsPicPosSelectable( draggedPicture ) )
				{
                    if(draggedPicture.CanBeSelected()){
                        // Null when every slot is taken, and then the picture falls back to the
                        // strip below.
                        targetSlot = FindUnusedSlot();
                    }
                    else{
                        // A picture that can't be selected shows a localized hint and returns to
                        // the strip.
                        ShowFloatingText("PICSELECT_NOANIMAL");
                    }
				}
			}
			else if( !IsPicPosDeselectable( draggedPicture ) )
			{
				// Dropped too high to be released, so the picture goes back to its own slot.
				targetSlot = draggedPicture.slot;
			}
			
			if( targetSlot != null )
			{
				slotDropSound.Play();

				targetSlot.selectedPicture = draggedPicture;
				
				draggedPicture.slot = targetSlot;
				
				// Has no effect when the picture was already slotted, since it is no longer in the
				// strip list.
				scrollrectPictures.Remove( draggedPicture );
				
				draggedPicture.transform.SetParent( transform );
				// The target is the slot's position in this window's space, because the picture is
				// now a child of this window.
				draggedPicture.SetTargetPosition( transform.InverseTransformPoint( targetSlot.transform.position ) );
			}
			else
			{
				// It is parented back before the layout below because GetTargetPositionForIndex
				// centers by the container's child count.
				draggedPicture.transform.SetParent( picturesContainer.transform );
				
				if( draggedPicture.slot != null )
				{
					// Only a released slot picture needs a new place in the list. The index counts
					// strip pictures left of the drop, so strip pictures at x -100, 0 and 100 with
					// a drop at x 50 give index 2.
					int scrollrectIndex = 0;
					foreach( PictureController picture in scrollrectPictures)
					{
						if( picture.transform.position.x > draggedPicture.transform.position.x )
							break;
						
						scrollrectIndex++;
					}
					
					scrollrectPictures.Insert( scrollrectIndex, draggedPicture );
				}
				
				// The slot is cleared only after the insert check above, which relies on slot
				// still being set.
				if( draggedPicture.slot != null )
                {
                    draggedPicture.slot.selectedPicture = null;
                }
				
				draggedPicture.slot = null;
			}
			
			UpdateUnselectedPicturesTargetPosition();
			UpdateScrollRectContainerSize();
			
			this.rateButton.interactable = SelectedPicturesCount() > 0;
		}
		
		
		public bool IsPicPosSelectable( PictureController picture )
		{
			// Local y matches scrollrectYPos's space while the dragged picture is a child of this
			// window, as OnPictureBeginDrag sets up.
			return picture.transform.localPosition.y > (scrollrectYPos + selectionDistance);
		}
		
		public bool IsPicPosDeselectable( PictureController picture )
		{
			return picture.transform.localPosition.y < (scrollrectYPos + deselectionDistance);
		}
		
		public void TestTestO( int i )
		{
			Debug.Log( i );
		}

		
		public void PlayScrollrectPicturesOutro( float delay )
		{
			StartCoroutine( AnimateScrollrectPicturesCoroutine( "Exit", delay, true ) );
		}
		
		public void PlayScrollrectPicturesIntro( float delay )
		{
			StartCoroutine( AnimateScrollrectPicturesCoroutine( "Enter", delay, false ) );
		}

		public void OnOutroEnd()
		{
			if( outroCallback != null )
				outroCallback();
		}
		
		IEnumerator AnimateScrollrectPicturesCoroutine( string triggerName, float delay, bool reverse )
		{
			// Looping over a copy keeps the loop valid if the strip list changes during the waits;
			// the outro runs right to left.
			List<PictureController> picturesCopy = new List<PictureController>( scrollrectPictures );
			if( reverse )
				picturesCopy.Reverse();

			foreach( var p in picturesCopy )
            {
				p.animator.SetTrigger( triggerName );
                
                // The delay also follows the last picture, so the coroutine ends one delay after
                // the final trigger.
                yield return new WaitForSeconds( delay );
			}
		}
		
		void PlayOutroAndCallBack( OutroCallbackDelegate callback )
		{
			var animator = GetComponent< Animator >();
			animator.SetTrigger( "Exit" );
			
			outroCallback = callback;
			
			// Each slotted picture is parented to its slot with a zero target so it follows the
			// slot during the Exit animation.
			foreach( var slot in slots )
			{
				var picture = slot.selectedPicture;
				if( picture != null )
				{
					picture.transform.SetParent( slot.transform );
					picture.SetTargetPosition( new Vector2( 0, 0 ) );
				}
			}
		}
		
		
		Vector2 GetTargetPositionForIndex( int index )
		{
			int childCount = picturesContainer.transform.childCount;
			// Centers the row on zero: with 3 children and separation 100, indexes 0, 1 and 2 give
			// x -100, 0 and 100.
			float xPos = index - (childCount-1) * 0.5f;
			return new Vector2( xPos * pictureSeparation, 0 );
		}
		
		void UpdateUnselectedPicturesTargetPosition()
		{
			int index = 0;
			
			foreach( PictureController picture in scrollrectPictures )
			{
				picture.SetTargetPosition( GetTargetPositionForIndex( index ) );
				index++;
			}
		}
		
		void UpdateScrollRectContainerSize()
		{
			var rectTransform = picturesContainer.transform as RectTransform;
			var size = rectTransform.sizeDelta;
			// Only strip pictures count toward the width, so 4 strip pictures at separation 100
			// give 400.
			size.x = scrollrectPictures.Count * pictureSeparation;
			rectTransform.sizeDelta = size;
		}
		
		SlotController FindUnusedSlot()
		{
			foreach( var slot in slots )
			{
				// Returns the first free slot in array order, or null when every slot is filled.
				if( slot.selectedPicture == null )
					return slot;
			}
			return null;
		}
		
		List<Capture> GetSelectedPictures()
		{
			var list = new List< Capture >();
			foreach( var slot in slots )
			{
				if( slot.selectedPicture != null )
				{
                    list.Add(slot.selectedPicture.capture);
				}
			}
			return list;
		}
		
		int SelectedPicturesCount()
		{
			var selectedPictures = 0;
			foreach( var slot in slots )
			{
				if( slot.selectedPicture != null )
					selectedPictures++;
			}
			return selectedPictures;
		}
		
		void ShowFloatingText( string message )
		{
			if( floatingText == null )
			{
				Debug.LogWarning( "Floating text not properly set up." );
				return;
			}
			
			var locText = floatingText.GetComponent<LocalizedText>();
			// The text id is set before activation, so the object shows the new message once
			// enabled.
			locText.SetTextId( message );			
			
			floatingText.SetActive( true );
		}
	}
}
