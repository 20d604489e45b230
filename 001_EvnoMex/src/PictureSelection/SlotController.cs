/*
 * Holds the picture placed in this slot; it starts empty on wake.
 */
using UnityEngine;

namespace PictureSelection {
	public class SlotController : MonoBehaviour {

		[HideInInspector]
		public PictureController selectedPicture;
		
		void Awake() {
			selectedPicture = null;
		}
	
	}
}
