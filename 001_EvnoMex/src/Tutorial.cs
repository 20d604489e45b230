/*
 * Runs the game's guided tutorials through one live instance of this component, created from the
 * "Tutorial_P" resource prefab. The static Spawn* entry points refuse to make a second one while
 * one exists. Each sequence is a coroutine that locks the modal queue, yields to step classes
 * whose Run methods call back into Message, the wait helpers and the scene references held here,
 * then unlocks and destroys the object. Progress is kept on the player: TutorialStep 2 marks the
 * beginner tutorial as finished and gates the other tutorials, and the Flags bits record optional
 * parts. The static instance is set in Awake and cleared on destroy, so IsRunning and
 * ShouldRestartApp report whether a tutorial object exists.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Tutorial : MonoBehaviour
{
    /// <summary>
    /// Each value is a single bit, so several can be stored together in the player's TutorialFlags;
    /// e.g. FirstTourDone | GoofballDone = 8 | 4 = 12.
    /// </summary>
    [Flags]
    public enum Flags
    {
        IrisDone = 1 << 0,
        LouAndRoseDone = 1 << 1,        
        GoofballDone = 1 << 2,
        FirstTourDone = 1 << 3,
        HarmonicaDone = 1 << 4
    }

    public GameObject dialogPrefab;
    public GameObject contextShimmerPrefab;
    public GameObject handPrefab;
    public GameObject handTooltipPrefab;
    public GameObject handTapObject;
    public GameObject handPanObject;
    public Transform anchor1;
    public Transform anchor2;
    public GameObject cameraStopper;
    public Transform cameraLookAtTarget;
    [HideInInspector] public TutorialMessageController tutorialMessage;
    public GameObject inputBlocker;
    public Button inputBlockerButton;
    public int startStep;

    public Canvas canvas;
    private GraphicRaycaster canvasGraphicRaycaster;

    /// <summary>
    /// True only while the beginner coroutine is between its start and its completion;
    /// ShouldRestartApp reads it.
    /// </summary>
    private bool preventAppRestart;
    
    /// <summary>
    /// Spawn relies on this to allow only one tutorial object at a time.
    /// </summary>
    private static Tutorial instance;

    /// <summary>
    /// Starts the beginner tutorial only while TutorialStep is below 2, the value written when that
    /// tutorial completes or is skipped.
    /// </summary>
    public static void Init()
    {
        GeneralManager gm = GeneralManager.Instance;
        if (gm.Player.TutorialStep < 2)
        {
            SpawnBeginnerTutorial();
        }
    }

    public static void RemoveInstance()
    {
        if (instance != null)
        {
            Destroy(instance.gameObject);
            instance = null;
        }
    }

    public static void SpawnBeginnerTutorial()
    {
        // Spawn returns null when a tutorial is already live, and then nothing starts.
        Tutorial tut = Spawn();
        if (tut != null)
        {
            tut.StartCoroutine(tut.TutorialBeginnerCoroutine());
        }
    }
    
    public static void SpawnIrisTutorial()
    {
        // Optional tutorials stay off until the beginner tutorial is done (step 2 or higher).
        if (GeneralManager.Instance.Player.TutorialStep < 2)
        {
            return;
        }

        Tutorial tut = Spawn();
        if (tut != null)
        {
            tut.StartCoroutine(tut.TutorialIrisCoroutine());
        }
    }

    public static void SpawnGoofballTutorial()
    {
        if (GeneralManager.Instance.Player.TutorialStep < 2)
        {
            return;
        }

        Tutorial tut = Spawn();
        if (tut != null)
        {
            tut.StartCoroutine(tut.TutorialGoofballCoroutine());
        }
    }

	public static void SpawnHarmonicaTutorial()
	{
		if (GeneralManager.Instance.Player.TutorialStep < 2)
		{
			return;
		}

		Tutorial tut = Spawn();
		if (tut != null)
		{
			tut.StartCoroutine(tut.TutorialHarmonicaCoroutine());
		}
	}

    /// <summary>
    /// Returns null instead of creating a second object. Awake runs inside Instantiate for an
    /// active prefab, so instance is already set by the time this returns.
    /// </summary>
    private static Tutorial Spawn()
    {
        if (instance != null)
        {
            return null;
        }

        UnityEngine.Object obj = Resources.Load("Tutorial_P");
        GameObject go = Instantiate(obj) as GameObject;
        return go.GetComponent<Tutorial>();
    }

    public static bool IsRunning()
    {
        return instance != null;
    }

    void Awake()
    {
        // Registers this object as the single instance and caches the raycaster that Update
        // toggles.
        instance = this;

        canvasGraphicRaycaster = canvas.GetComponent<GraphicRaycaster>();

        // Each tutorial object creates its own message dialog, which Message and the step classes
        // use to show text.
        tutorialMessage = (Instantiate(dialogPrefab) as GameObject).GetComponent<TutorialMessageController>();

        // Parent dialog
        tutorialMessage.transform.SetParent(canvas.transform, false);
    }

    void OnDestroy()
    {
        instance = null;
    }

	// Skip tutorial
	private int skipTutorial = 0;
	public GameObject skipTutorialPanel;
	/// <summary>
	/// Button handlers for the skip panel: skipTutorial stays 0 until one of them runs, then
	/// becomes 1 for yes or 2 for no.
	/// </summary>
	public void OnYesSkip(){skipTutorial = 1;}
	public void OnNoSkip(){skipTutorial = 2;}

	public bool ShouldSkipTutorial()
	{
		return skipTutorial == 1;
	}

	/// <summary>
	/// Callers yield on the returned coroutine, which polls every frame until the panel is answered
	/// and then removes the panel.
	/// </summary>
	public Coroutine WaitForSkipTutorialDialog()
	{
		return StartCoroutine(WaitForSkipTutorialDialogCoroutine());
	}

	private IEnumerator WaitForSkipTutorialDialogCoroutine()
	{
		skipTutorialPanel.SetActive (true);
		while(skipTutorial == 0){yield return null;}
		Destroy(skipTutorialPanel);

		// A yes answer does the completion work that ends the beginner coroutine (modal unlock,
		// step 2) and also unlocks the "Dino" island. A no answer just returns so the caller
		// continues.
		if (skipTutorial == 1)
		{
			GeneralManager.Instance.ModalQueue.TutorialUnlock();
			Destroy(gameObject);
			GeneralManager.Instance.Player.TutorialStep = 2; //TutorialComplete
			GeneralManager.Instance.IslandManager.GetIsland("Dino").Unlock();
			preventAppRestart = false;
			yield break;
		}
	}

    IEnumerator TutorialBeginnerCoroutine()
    {
        // Keeps this object alive across scene loads, because the tour waits for the World scene
        // and later for the jungle level scene.
        DontDestroyOnLoad(gameObject);
        preventAppRestart = true;

        WorldmapControls.startMode = WorldmapControls.StartMode.IslandView;

        // Intro, jungle and picture selection run only until FirstTourDone is set; the first
        // expansion step always runs.
        if (!GetFlagState(Flags.FirstTourDone))
        {
            NotificationCenter.TriggerOnTutorialBeginnerStarted();

            // Polls each frame until the World scene is loaded, so the modal lock and the first
            // step happen there.
            while (Application.loadedLevelName != "World")
            {
                yield return null;
            }

			GeneralManager.Instance.ModalQueue.TutorialLock();

            yield return TutorialWorldIntro.Run(this);

            yield return TutorialJungle.Run(this);

			//After Jungle the camera is left is a bad position for Lou & Rose, so reset it.
			WorldmapControls.startMode = WorldmapControls.StartMode.IslandView;

            yield return TutorialPictureSelect.Run(this);
        }

        yield return TutorialWorldFirstExpansion.Run(this);

		GeneralManager.Instance.ModalQueue.TutorialUnlock();

        // Init and the optional Spawn* methods test against this value.
        GeneralManager.Instance.Player.TutorialStep = 2; //TutorialComplete
        preventAppRestart = false;
        // Destroy takes effect at the end of the frame, so the notification on the next line still
        // fires from this coroutine.
        Destroy(gameObject);

        NotificationCenter.TriggerOnTutorialBeginnerEnded();
    }

    /// <summary>
    /// The Iris, Goofball and Harmonica coroutines share one shape: lock the modal queue, run one
    /// step, record a flag (Goofball and Harmonica only), unlock, then destroy the object.
    /// </summary>
    IEnumerator TutorialIrisCoroutine()
    {
        GeneralManager gm = GeneralManager.Instance;
        gm.ModalQueue.TutorialLock();


        yield return TutorialWorldIris.Run(this);

        gm.ModalQueue.TutorialUnlock();
        Destroy(gameObject);
    }

    IEnumerator TutorialGoofballCoroutine()
    {
        GeneralManager gm = GeneralManager.Instance;
        gm.ModalQueue.TutorialLock();


        yield return TutorialWorldGoofball.Run(this);
        SetFlag(Flags.GoofballDone);

        gm.ModalQueue.TutorialUnlock();
        Destroy(gameObject);

    }

	IEnumerator TutorialHarmonicaCoroutine()
	{
		GeneralManager gm = GeneralManager.Instance;
		gm.ModalQueue.TutorialLock();


		yield return TutorialWorldHarmonica.Run(this);
		SetFlag(Flags.HarmonicaDone);

		gm.ModalQueue.TutorialUnlock();
		Destroy(gameObject);
	}

    /// <summary>
    /// A missing text id shows the raw id and logs an error. With block, the returned coroutine
    /// ends when the dialog's continue wait ends. Without it, null is returned; yielding null waits
    /// one frame while the message stays on screen.
    /// </summary>
    public YieldInstruction Message(string npc, string textId, bool block=true)
    {
        ILocalizationManager loc = GeneralManager.Instance.LocalizationManager;
        String text = loc.getLocalizedText(textId);
        if (text == null)
        {
            text = textId;
            Debug.LogError(String.Format("Tutorial localization missing textId ({0}) for localization", textId));
        }
        
        tutorialMessage.Show(npc, text);
        return block
            ? StartCoroutine(tutorialMessage.WaitForContinueCoroutine())
            : null;
    }

    /// <summary>
    /// Unity calls this after a scene load; it sets the flag that WaitForLevelLoadCoroutine polls.
    /// </summary>
    void OnLevelWasLoaded(int level)
    {
        Debug.Log("Level loaded" + level);
        levelLoaded = true;        
    }
    
    private bool levelLoaded = false;
    private IEnumerator WaitForLevelLoadCoroutine()
    {
        // Clearing the flag first means only a load that happens after the call ends the wait.
        levelLoaded = false;
        while (!levelLoaded)
        {
            yield return null;
        }
    }

    public Coroutine WaitForObjectDestruction(GameObject obj)
    {
        return StartCoroutine(WaitForObjectDestructionCoroutine(obj));
    }

    IEnumerator WaitForObjectDestructionCoroutine(GameObject obj)
    {
        // Unity's overloaded == makes a destroyed object compare equal to null, so this ends on
        // the first frame after obj is destroyed.
        while (obj != null)
        {
            yield return null;
        }
    }

    public YieldInstruction WaitForButtonClick(Button button)
    {
        return StartCoroutine(WaitForButtonClickCoroutine(button));
    }

    /// <summary>
    /// A null button logs an error and finishes at once, so callers continue without waiting. The
    /// listener is removed after the click so repeated waits on one button do not leave callbacks
    /// behind.
    /// </summary>
    IEnumerator WaitForButtonClickCoroutine(Button button)
    {
        if (button == null)
        {
            Debug.LogError("Wait for button was called, but button was null.");
        }
        else
        {
            bool clicked = false;
            UnityEngine.Events.UnityAction clickCallback = () => clicked = true;

            button.onClick.AddListener(clickCallback);
            while (!clicked)
            {
                yield return null;
            }
            button.onClick.RemoveListener(clickCallback);
        }
    }
    

    /// <summary>
    /// Adds a CanvasGroup when none exists so callers can always set blocksRaycasts; the added
    /// component stays on the object.
    /// </summary>
    public static CanvasGroup GetCanvasGroup(GameObject targetGo)
    {
        CanvasGroup canvasGroup = targetGo.GetComponent<CanvasGroup>();
        if (canvasGroup == null)
        {
            canvasGroup = targetGo.AddComponent<CanvasGroup>();
        }
        return canvasGroup;
    }

    public static CanvasGroup GetCanvasGroup(MonoBehaviour target)
    {
        return GetCanvasGroup(target.gameObject);
    }

    public static bool GetFlagState(Flags flag)
    {
        // True if any bit of flag is set in the player's TutorialFlags.
        return (GeneralManager.Instance.Player.TutorialFlags & flag) != 0;
    }

    public static void SetFlag(Flags flag)
    {
        GeneralManager.Instance.Player.TutorialFlags |= flag;
    }

    public static bool ShouldRestartApp()
    {
        // Restarting is allowed unless a tutorial exists and has preventAppRestart set; with no
        // instance it returns true.
        return !(instance != null && instance.preventAppRestart);
    }

    public void Update()
    {
        DialogModalManager dm = DialogModalManager.instance;
        // Every frame, turns off tutorial UI hit-testing while a generic modal dialog is active;
        // with no modal manager it stays on.
        canvasGraphicRaycaster.enabled = (dm == null || !dm.IsGenericModalActive());
    }
}
