/*
 * Lets an object be dragged over the ground with a pan gesture while selected, pulsing its
 * renderer from white toward green or red to show whether its spot is valid. Validity turns false
 * when a downward raycast misses the Terrain layer or a trigger overlaps, and true on a raycast
 * hit or trigger exit. Deselecting sends an invalid object back to where selection began, or
 * raises OnPositionChanged otherwise. When placement mode switches off, a valid position is copied
 * into the building's Position list before the gesture, box collider and this component are
 * destroyed.
 */
using UnityEngine;
using System.Collections.Generic;
using TouchScript.Gestures.Simple;
using PBGame;

public class Movable : MonoBehaviour
{
	private float t;
	private bool isSelected;
	private int direction = 1;

	/// <summary>
	/// Starts true so an object that has not moved or touched anything counts as placeable.
	/// </summary>
	private bool validPosition = true;

	private Vector3 originalPosition;
	private Renderer movableRenderer;
	private Color selectionColor = Color.green;

	private PBGame.PBBuilding building;

	public delegate void PositionChanged( GameObject go );
	public event PositionChanged OnPositionChanged;

	void Awake()
	{
		if (GetComponent<Placeholder> ()) {
			GetComponent<Placeholder> ().OnModelChanged += OnModelChanged;
		}

		// The handler is only attached to a gesture added here; an existing SimplePanGesture gets
		// no subscription.
		if (gameObject.GetComponent<SimplePanGesture>() == null)
		{
			gameObject.AddComponent<SimplePanGesture>().StateChanged += panStateChanged;
		}

		NotificationCenter.OnPlacementMode += OnPlacementMode;
		NotificationCenter.OnPlacementModeCanceled += OnPlacementModeCanceled;
	}

	void Start()
	{
		movableRenderer = GetComponentInChildren<Renderer>();
	}

	void OnDestroy()
	{
		if (GetComponent<Placeholder> ()) {
			GetComponent<Placeholder> ().OnModelChanged -= OnModelChanged;
		}

		NotificationCenter.OnPlacementMode -= OnPlacementMode;
		NotificationCenter.OnPlacementModeCanceled -= OnPlacementModeCanceled;
	}

	void OnDisable()
	{
	}

	private void panStateChanged(object sender, TouchScript.Gestures.GestureStateChangeEventArgs e)
	{
		switch (e.State)
		{
		case TouchScript.Gestures.Gesture.GestureState.Began:
		case TouchScript.Gestures.Gesture.GestureState.Changed:
			var gesture = (SimplePanGesture)sender;
			var delta = gesture.LocalDeltaPosition;
			// Only x and z of the drag delta are applied, so height never changes while panning.
			transform.position += (new Vector3(delta.x, 0, delta.z));

			RaycastHit hit;
			var magnitude = 1000;

			// The ray starts 100 units above the object and reaches 1000 units down, hitting only
			// the Terrain layer.
			if (Physics.Raycast(transform.position + Vector3.up * 100, Vector3.down, out hit, magnitude, 1 << LayerMask.NameToLayer("Terrain")))
			{
				validPosition = true;
			}
			else
			{
				validPosition = false;
			}
			break;
		}
	}

	void Update()
	{
		if (isSelected) {
			if (t <= 0.0f) {
				direction = 1;
			} else if (t >= 1.0f) {
				direction = -1;
			}
			// Dividing by 4 makes t take about four seconds to go from 0 to 1, and it may
			// overshoot slightly before the direction flips.
			t += direction * Time.deltaTime / 4.0f;
			selectionColor = validPosition ? Color.green : Color.red;
			movableRenderer.material.color = Color.Lerp(Color.white, selectionColor, t);
		} else {
			movableRenderer.material.color = Color.white;
		}
	}

	public void SetBuilding( PBBuilding building ) {
		this.building = building;

		// Guarantees three entries so OnPlacementMode can write indices 0 to 2.
		if( building.Position == null ) {
			building.Position = new List<float>() { 0, 0, 0 };
		}
	}

	public void Touch() { }

	public void SetSelected( bool selected ) {

		isSelected = selected;

		if (selected) {
			// Snapshot taken at selection and restored if the object is released somewhere
			// invalid.
			originalPosition = transform.position;
		}
		else if (!validPosition) {
			transform.position = originalPosition;
		}
		else if (OnPositionChanged != null) {
			OnPositionChanged(gameObject);
		}
	}

	void OnTriggerEnter( Collider other ) {
		validPosition = false;
	}

	void OnTriggerStay( Collider other ) {
		// Re-marks the position invalid on every physics step while overlapping, overriding an
		// earlier raycast hit.
		validPosition = false;
	}

	void OnTriggerExit( Collider other ) {
		validPosition = true;
	}

	void OnModelChanged( GameObject newModel ) {
		// Find a new renderer when model has changed
		movableRenderer = newModel.GetComponentInChildren<Renderer>();
	}

	public void OnPlacementMode(bool state)
	{
		// Only a false state ends placement; true leaves everything as it is.
		if (!state) {
			if (validPosition) {
				building.Position [0] = transform.position.x;
				building.Position [1] = transform.position.y;
				building.Position [2] = transform.position.z;
			}

			ResetMoveable ();
		}
	}

	public void OnPlacementModeCanceled()
	{
		ResetMoveable ();
	}

	private void ResetMoveable() 
	{
		BoxCollider collider = GetComponent<BoxCollider> ();
		SimplePanGesture gesture = gameObject.GetComponent<SimplePanGesture>();

		// Unity destroys these at the end of the frame, so the rest of this call still runs.
		Destroy( gesture );
		Destroy( collider );
		Destroy( this );
	}
}
