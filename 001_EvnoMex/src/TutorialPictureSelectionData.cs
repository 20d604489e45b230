/*
 * Exposes tutorial scene references through a static instance set in Awake and cleared in
 * OnDestroy.
 */
using UnityEngine;
using UnityEngine.UI;
using PictureSelection;

public class TutorialPictureSelectionData : MonoBehaviour {
	
	public static TutorialPictureSelectionData instance;
	
	public PictureSelectionController pictureSelectionController;
	public Button pictureSelectionCloseButton;
	public Button levelSelectButton;
	
	void Awake() {
		instance = this;
	}

	void OnDestroy() {
		instance = null;	
	}
}
