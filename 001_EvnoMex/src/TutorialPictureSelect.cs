/*
 * Guides the first picture selection. It waits for the scene's selection data singleton and
 * removes the close button so the screen can't be dismissed. It then lets only the first picture
 * take input, with a drag hand on it, until that picture lands in a slot, and afterwards restores
 * input for the rest.
 */
using System;
using UnityEngine;
using System.Collections;

public class TutorialPictureSelect
{
    public static UnityEngine.YieldInstruction Run(Tutorial tutorial)
    {
        return tutorial.StartCoroutine(new TutorialPictureSelect(tutorial).MainCoroutine());
    }

    private Tutorial tut;

    private TutorialPictureSelect(Tutorial tutorial)
    {
        tut = tutorial;
    }

    IEnumerator MainCoroutine()
    {
        while (TutorialPictureSelectionData.instance == null)
        {
            yield return null;
        }

        TutorialPictureSelectionData sceneRefs = TutorialPictureSelectionData.instance;
        PictureSelection.PictureSelectionController picselectController = sceneRefs.pictureSelectionController;

        // Destroying the close button leaves the player no way out of the selection screen during
        // this step.
        UnityEngine.Object.Destroy(sceneRefs.pictureSelectionCloseButton.gameObject);
        tut.inputBlocker.SetActive(true);

        yield return new WaitForSeconds(1);
        yield return Message("TUT_PICSEL_Intro");
        yield return Message("TUT_PICSEL_SelectFirstPic", block: false);
        // All pictures stop taking raycasts, then only pictures[0] gets them back, so the first
        // child picture is the only one that can be dragged.
        PictureSelection.PictureController[] pictures = picselectController.GetComponentsInChildren<PictureSelection.PictureController>();
        foreach (PictureSelection.PictureController pic in pictures)
        {
            Tutorial.GetCanvasGroup(pic).blocksRaycasts = false;
        }
        tut.inputBlocker.SetActive(false);

        PictureSelection.PictureController picture = pictures[0];
        Tutorial.GetCanvasGroup(picture).blocksRaycasts = true;
        GameObject hand = ShowPictureDragHand(picture);

        while (!picture.GetIsDragging())
        {
            yield return null;
        }

        tut.tutorialMessage.Hide();
        // Ends only when the dragged picture is assigned a slot; dropping it anywhere else keeps
        // waiting.
        while (picture.slot == null)
        {
            yield return null;
        }

        foreach (PictureSelection.PictureController pic in pictures)
        {
            Tutorial.GetCanvasGroup(pic).blocksRaycasts = true;
        }
        // The other pictures get input back while the placed one is turned off, so it stays in its
        // slot.
        Tutorial.GetCanvasGroup(picture).blocksRaycasts = false;
        UnityEngine.Object.Destroy(hand);


        yield return Message("TUT_PICSEL_Done");
        tut.tutorialMessage.Hide();
    }

    private GameObject ShowPictureDragHand(PictureSelection.PictureController picture)
    {
        // The hand is parented to the picture with local values kept, so it moves along while the
        // picture is dragged.
        GameObject hand = UnityEngine.Object.Instantiate(tut.handPrefab) as GameObject;
        hand.transform.SetParent(picture.transform, false);
        return hand;
    }

    public YieldInstruction Message(string text, bool block=true)
    {
        return tut.Message("Captain", text, block);
    }
}
