/*
 * Keeps a speech bubble canvas at this object's position and scales it by depth in front of the
 * main camera. On Start, the canvas is moved under one shared, lazily created container. The
 * container's active state follows WorldTooltipsHideLogic.shouldShow each frame, so all bubbles
 * hide together. Enabling, disabling and destroying this component are mirrored onto the canvas.
 */
using UnityEngine;
using UnityEngine.UI; 

public class SpeechBubbleController : MonoBehaviour {

	public Canvas canvas;
	public Text text;
	public Button button;
	public float scale = 1f;


	class SpeechBubbleContainer : MonoBehaviour {
		static SpeechBubbleContainer instance;

		public static SpeechBubbleContainer GetInstance()
		{
			if (instance == null)
			{
				instance = new GameObject("SpeechBubbleContainer").AddComponent<SpeechBubbleContainer>();
			}
			return instance;
		}

		GameObject container;

		void Awake()
		{
			container = new GameObject("Container");
			container.transform.SetParent(transform, false);
		}

		void OnDestroy()
		{
			// Only the registered container clears the static field, so a stray second instance
			// being destroyed leaves the live one in place.
			if (instance == this)
			{
				instance = null;
			}
		}

		void Update()
		{
			container.SetActive(WorldTooltipsHideLogic.shouldShow);
		}

		public void Add(SpeechBubbleController speechBubble)
		{
			speechBubble.canvas.transform.SetParent(container.transform, false);
		}
	}

	void Start()
	{
		SpeechBubbleContainer.GetInstance().Add(this);
	}

	void LateUpdate()
	{
		var canvasTransform = canvas.transform;
		canvasTransform.position = this.transform.position;

		Camera camera = Camera.main;
		if (camera != null) 
		{
			var cameraTransform = camera.transform;
			var vec = this.transform.position - cameraTransform.position;
			var dot = Vector3.Dot(camera.transform.forward, vec);
			if (dot > 0)
			{
				// With scale 1 and the object 500 units ahead along the view direction, s is 0.5;
				// behind the camera the last scale is kept.
				float s = (scale * dot) / 1000;
				canvasTransform.localScale = new Vector3(s, s, s);
			}
		}
	}
	
	void OnEnable()
	{
		canvas.gameObject.SetActive(true);
	}

	void OnDisable()
	{
		if (canvas != null)
		{
			canvas.gameObject.SetActive(false);
		}
	}

	void OnDestroy()
	{
		if (canvas != null)
		{
			Destroy(canvas.gameObject);
		}
	}
}
