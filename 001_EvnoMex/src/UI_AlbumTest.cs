/*
 * Finds the scene's CollectionController, gives it fake collection and dialog managers, then shows
 * a fixed exhibit.
 */
using UnityEngine;

public class UI_AlbumTest : MonoBehaviour {
    private CollectionController collectionController;

    public UI_AlbumTest ()
	{
	}

    private void Awake()
    {
        // Awake runs before Start, so the fakes are set before Show; without a
        // CollectionController in the scene this field stays null.
        collectionController = FindObjectOfType<CollectionController>() as CollectionController;
        collectionController.SetCollectionManager(new FakeCollectionManager() as ICollectionManager);
        collectionController.SetDialogModalManager(new FakeDialogModalManager() as IDialogModalManager);
    }

	// Use this for initialization
	void Start () {
        collectionController.exhibitUid = "HippoExhibit";
        collectionController.Show();
	}
	
	// Update is called once per frame
	void Update () {
	}
}
