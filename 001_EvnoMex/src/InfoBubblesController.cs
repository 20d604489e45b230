/*
 * Shows at most one info bubble at a time, picked by an integer cast to InfoBubble, and hides it
 * when the world map is touched, panned or zoomed, or when any window opens. Start subscribes to
 * those events and OnDestroy removes the same four handlers. Init hands the dialog manager on to
 * the tickets bubble's controller when that bubble has one. Showing a bubble makes sure it carries
 * a Button whose click closes it, then raises the static OnInfoBubbleActivated.
 */
using UnityEngine;
using UnityEngine.UI;

public class InfoBubblesController : MonoBehaviour {

	public enum InfoBubble
	{
		PLAYER_LEVEL,
		MUSEUM_VALUE,
		TICKETS,
		RESOURCES,
		REGULAR_CAPACITY,
		PERFECT_PICS,
		MASTERY_PICS,
		SOCIAL_KEYS
	}

	public GameObject playerLevel;
	public GameObject museumValue;
	public GameObject tickets;
	public GameObject resources;
	public GameObject regularCapacity;
	public GameObject perfectPics;
	public GameObject masteryPics;
	public GameObject socialKeys;

	public delegate void InfoBubbleActivated();
	/// <summary>
	/// Static, so listeners hear about bubbles from any instance; it fires only after a bubble has
	/// actually been made visible.
	/// </summary>
	public static event InfoBubbleActivated OnInfoBubbleActivated;

	/// <summary>
	/// Holds the visible bubble, or null when none is open; CloseBubble and ShowBubble both rely on
	/// this to hide it.
	/// </summary>
	private GameObject currentBubble = null;

	void Start () {
		currentBubble = null;
		WorldmapControls.OnWorldmapTouch += CloseBubble;
		WorldmapControls.OnWorldmapZoom += OnWorldmapZoom;
		WorldmapControls.OnWorldmapPan += CloseBubble;
		WindowController.OnWindowShow += OnWindowShow;
	}

	void OnDestroy() {
		WorldmapControls.OnWorldmapTouch -= CloseBubble;
		WorldmapControls.OnWorldmapPan -= CloseBubble;
		WorldmapControls.OnWorldmapZoom -= OnWorldmapZoom;
		WindowController.OnWindowShow -= OnWindowShow;
	}

	/// <summary>
	/// If the tickets object has no TicketsInfoBubbleController, the call does nothing.
	/// </summary>
	public void Init(IDialogModalManager dialogModalManager){
		TicketsInfoBubbleController ticketController = tickets.GetComponent<TicketsInfoBubbleController>();
		if (ticketController != null){
			ticketController.Init(dialogModalManager);
		}
	}

	/// <summary>
	/// Takes an int so it can be bound to UI events; for example 2 selects TICKETS.
	/// </summary>
	public void ShowBubble(int infoBubble) {
		// The previous bubble is hidden first, so an int outside the enum still closes it and
		// leaves nothing shown, with no event raised.
		if (currentBubble != null)
		{
			currentBubble.SetActive(false);
			currentBubble = null;
		}

		switch ((InfoBubble)infoBubble) {
		case InfoBubble.PLAYER_LEVEL:
			currentBubble = playerLevel;
			break;

		case InfoBubble.MUSEUM_VALUE:
			currentBubble = museumValue;
			break;

		case InfoBubble.TICKETS:
			currentBubble = tickets;
			break;

		case InfoBubble.RESOURCES:
			currentBubble = resources;
			break;

		case InfoBubble.REGULAR_CAPACITY:
			currentBubble = regularCapacity;
			break;

		case InfoBubble.PERFECT_PICS:
			currentBubble = perfectPics;
			break;

		case InfoBubble.MASTERY_PICS:
			currentBubble = masteryPics;
			break;

		case InfoBubble.SOCIAL_KEYS:
			currentBubble = socialKeys;
			break;
		}

		if (currentBubble != null) {
			Button bubbleButton = currentBubble.GetComponent<Button>();
			// Bubbles without a Button get one added, so tapping the bubble itself closes it.
			if (bubbleButton == null){
				bubbleButton = currentBubble.AddComponent<Button>();
			}
			bubbleButton.onClick.AddListener(CloseBubble);
			currentBubble.SetActive (true);

			if (OnInfoBubbleActivated != null){
				OnInfoBubbleActivated();
			}
		}
	}


	/// <summary>
	/// The window argument is ignored; any window opening closes the bubble.
	/// </summary>
	private void OnWindowShow(WindowController window){
		CloseBubble();
	}

	public void CloseBubble() {
		if (currentBubble != null) {
			currentBubble.SetActive(false);
			currentBubble = null;
		}
	}

	/// <summary>
	/// Both zoom values are ignored; the method only adapts CloseBubble to the zoom event's
	/// signature.
	/// </summary>
	private void OnWorldmapZoom(float globalZoom, float islandZoom){
		CloseBubble();
	}

}
