/*
 * Shows a speech bubble on its object for a set number of seconds, either as text in a bubble
 * built once in Awake from the "Speech_Bubble" resource, or as an icon prefab loaded by name.
 * ShowText and ShowIcon both call Reset first, so at most one of the two is visible, and then set
 * the countdown and the state. Update counts down only while the state is a showing state; when
 * time runs out it raises the ended event and then resets. A tap on the bubble or on an icon
 * button raises the selected event and then the ended event, but the state and the countdown are
 * left unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class BubbleSpeech : MonoBehaviour, IBubbleSpeech
{
	public event BubbleSpeechSelected OnBubbleSpeechSelected;
	public event BubbleSpeechEnded OnBubbleSpeechEnded;

	GameObject expression;
	GameObject bubbleContainer;
	Text dynamicText;
	/// <summary>
	/// Seconds left for the current bubble; set from the whole-second argument and reduced by frame
	/// time in Update.
	/// </summary>
	float counter;
	BubbleState state;
    WorldmapControls cameraControllerComponent;
   
    void Awake()
	{
		this.bubbleContainer = Instantiate(Resources.Load ("Speech_Bubble") as GameObject, Vector3.zero, Quaternion.identity) as GameObject;
		// Passing false keeps the prefab's local placement relative to this object rather than its
		// world position at the origin.
		this.bubbleContainer.transform.SetParent(this.transform, false);

		SpeechBubbleController speechBubbleController = this.bubbleContainer.GetComponent<SpeechBubbleController>();
		if (speechBubbleController != null)
		{
			// The text field and the tap button both come from the prefab's controller, so
			// ShowText depends on that component being present.
			this.dynamicText = speechBubbleController.text;
			speechBubbleController.button.onClick.AddListener(this.OnTapBubble);
		}

		// Stays hidden until ShowText turns it on.
		this.bubbleContainer.SetActive(false);
	}

	void Start()
	{
	}

	void Update()
	{
		if (this.state == BubbleState.SHOWING_TEXT || this.state == BubbleState.SHOWING_ICON)
		{
			this.counter -= Time.deltaTime;
			// The check is strictly below zero, so with time 3 the bubble ends on the first frame
			// after more than 3 seconds have passed.
			if (this.counter < 0)
			{
				if (this.OnBubbleSpeechEnded != null)
				{
					this.OnBubbleSpeechEnded();
				}
				// Reset runs after the handlers, so a bubble that a handler starts from this event
				// is cleared in the same call.
				this.Reset();
			}
		}
	}

    public void SetWorldmapControls(WorldmapControls cameraController)
    {
        cameraControllerComponent = cameraController;
    }

    public void SetVisibility(bool visible)
    {
		// Only the part for the current mode is toggled; when idle nothing changes, and the
		// countdown keeps running while hidden.
		if (this.state == BubbleState.SHOWING_TEXT)
		{
			this.bubbleContainer.SetActive(visible);
		}
		else if (this.state == BubbleState.SHOWING_ICON)
		{
			this.expression.SetActive(visible);
		}

	}

	public void ShowText(string text, int time)
	{
		this.Reset();

		this.dynamicText.text = text;
		this.bubbleContainer.SetActive(true);
		this.counter = time;
		this.state = BubbleState.SHOWING_TEXT;
	}

	public void ShowIcon(string icon, int time)
	{
		this.Reset();
		// The icon argument is a Resources path; the prefab is placed at this object's pose and
		// then parented with its world position kept.
		this.expression = GameObject.Instantiate(Resources.Load (icon), this.transform.position, this.transform.rotation) as GameObject;
		this.expression.transform.SetParent(this.transform);
		Button bt = this.expression.GetComponentInChildren<Button>();
		if (bt != null)
		{
			bt.onClick.AddListener(this.OnTapBubble);
		}
		TooltipHideOrScale hs = this.expression.GetComponent<TooltipHideOrScale>();
		if (hs != null)
		{
			// Passes whatever SetWorldmapControls stored, which is null if it was never called.
			hs.SetWorldmapControls(this.cameraControllerComponent);
		}

		this.counter = time;
		this.state = BubbleState.SHOWING_ICON;
	}

	public bool IsActive()
	{
		return (this.state == BubbleState.SHOWING_TEXT || this.state == BubbleState.SHOWING_ICON);
	}

	public void Reset()
	{
		this.bubbleContainer.SetActive(false);
		if (this.expression != null)
		{
			Destroy (this.expression);
		}
		this.expression = null;
		this.counter = 0f;
		this.state = BubbleState.IDLE;
	}

	/// <summary>
	/// Handlers run in a fixed order, selected then ended; nothing here hides the bubble.
	/// </summary>
	void OnTapBubble()
	{
		if (this.OnBubbleSpeechSelected != null)
		{
			this.OnBubbleSpeechSelected();
		}

		if (this.OnBubbleSpeechEnded != null)
		{
			this.OnBubbleSpeechEnded();
		}
	}
}
