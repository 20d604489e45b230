/*
 * Scripts the first photo level. It waits for the Dino_Swamp scene and for the camera to reach the
 * stopper, halts the path and takes one picture on the player's tap. It then shows the pan hand
 * and allows free shooting until the level ends or the pictures run out. Run hosts the coroutine
 * on the Tutorial component because this class is not a MonoBehaviour, and levelEnded is shared
 * with the OnLevelEnded notification handler.
 */
using UnityEngine;
using System.Collections;

public class TutorialJungle
{
    public static UnityEngine.YieldInstruction Run(Tutorial tutorial)
    {
        // The coroutine belongs to the Tutorial component and stops if that object is destroyed.
        return tutorial.StartCoroutine(new TutorialJungle(tutorial).MainCoroutine());
    }

    private Tutorial tut;

    private TutorialJungle(Tutorial tutorial)
    {
        tut = tutorial;
    }

    IEnumerator MainCoroutine()
    {
        while (Application.loadedLevelName != "Dino_Swamp")
        {
            yield return null;
        }
        // Waits one more frame after the scene name matches, before looking up the scene's camera
        // and controllers.
        yield return null;

        CameraController cam = Camera.main.GetComponent<CameraController>();
        TakeShot takeShot = cam.GetComponent<TakeShot>();
        LevelUIController levelUIController = GameObject.FindObjectOfType<LevelUIController>();
        levelUIController.DisableRunOutOfPicturesDialog();

        // Shooting stays off until the scripted moment so the player can't spend pictures early.
        takeShot.enabled = false;

        // Wait for camera to get to nice spot
        yield return StartCoroutine(WaitForCameraStopPointCoroutine(tut.cameraStopper.transform, 3.0f));

        // The blocker covers the screen, and its button is the only tap target; that tap triggers
        // the scripted picture.
        tut.inputBlocker.SetActive(true);

        FollowPath followPath = GameObject.FindObjectOfType<FollowPath>();
        followPath.StopMovement();
        cam.SetLookAtTarget(tut.cameraLookAtTarget);

        yield return new WaitForSeconds(1);

        // Non-blocking, so the message stays up while the hand shows; the real wait is the blocker
        // button click.
        yield return Message("TUT_JNG_TakePic", block: false);        
        tut.handTapObject.SetActive(true);        
        yield return tut.WaitForButtonClick(tut.inputBlockerButton);
        tut.handTapObject.SetActive(false);

        // TakeShot is enabled just long enough to take the scripted picture, then turned off again
        // after half a second.
        takeShot.enabled = true;
        takeShot.TakePicture();
        yield return new WaitForSeconds(0.5f);
        takeShot.enabled = false;

        cam.SetLookAtTarget(null);
        followPath.ResumeMovement();

        yield return new WaitForSeconds(2);

        yield return Message("TUT_JNG_AimCamera", block: false);

        tut.inputBlocker.SetActive(false);

        // Wait a few seconds before showing hand
        yield return new WaitForSeconds(3);
        tut.tutorialMessage.Hide();
        tut.handPanObject.SetActive(true);

        yield return new WaitForSeconds(3);
        // Free shooting returns 3 s after the pan hand appears, and the hand is hidden 5 s later.
        takeShot.enabled = true;
        
        yield return new WaitForSeconds(5);
        tut.handPanObject.SetActive(false);

        // Subscribed only for this final loop and removed at the end; the handler sets levelEnded.
        NotificationCenter.OnLevelEnded += OnLevelEnded;

        bool outOfPictures = false;
        while (!levelEnded)
        {
            yield return null;
            // Checked each frame after the yield. With no pictures left it stops the path, shows
            // two blocking messages, ends the level itself and records outOfPictures.
            if (takeShot.RemainingPics <= 0)
            {
                followPath.StopMovement();

                yield return Message("TUT_JNG_OutOfPictures1");
                yield return Message("TUT_JNG_OutOfPictures2");
                yield return new WaitForSeconds(1);
                tut.tutorialMessage.Hide();
                NotificationCenter.TriggerOnLevelEnded();
                levelEnded = true;
                outOfPictures = true;
            }
        }

		System.Collections.Generic.IDictionary<string, object> properties = new System.Collections.Generic.Dictionary<string, object> ();
		properties ["OutOfPictures"] = outOfPictures;
        NotificationCenter.OnLevelEnded -= OnLevelEnded;
    }

    bool levelEnded;
    void OnLevelEnded()
    {
        levelEnded = true;
    }

    /// <summary>
    /// Ends once the camera is within detectDistance of the stopper and on the side its forward
    /// points to. E.g. 2 units in front gives magnitude 2 &lt; 3 and a positive dot, so it stops; 2
    /// units behind gives a negative dot, so it keeps waiting.
    /// </summary>
    IEnumerator WaitForCameraStopPointCoroutine(Transform stopPoint, float detectDistance=3.0f)
    {
        Transform camTransform = Camera.main.transform;
        Vector3 stopperForward = tut.cameraStopper.transform.forward;
        Vector3 stopperPos = tut.cameraStopper.transform.position;
        while (true)
        {
            Vector3 diff = camTransform.position - stopperPos;
            if (diff.magnitude < detectDistance && Vector3.Dot(stopperForward, diff) > 0)
            {
                break;
            }

            yield return null;
        }
    }

    private YieldInstruction Message(string text, bool block = true)
    {
        // Every jungle line is spoken by "Captain".
        return tut.Message("Captain", text, block);
    }

    private Coroutine StartCoroutine(IEnumerator routine)
    {
        return tut.StartCoroutine(routine);
    }
}
