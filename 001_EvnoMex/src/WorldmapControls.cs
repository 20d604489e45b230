/*
 * Drives the world-map camera from TouchScript pan, pinch and tap gestures. Gesture handlers
 * change only controlPosition, a camera target stored without its zoom-dependent z offset, and
 * controlSpeed. Each frame Update applies momentum and clamps to bounds that depend on the view.
 * It then adds the offset, lifts the result above constraint colliders and eases the camera toward
 * it, taking pitch from height. MoveTo and MoveToLocal start scripted flights in the
 * MovingToTarget state, and their callbacks choose the next state; the archipelago and island
 * switches and focus requests are built on them. Static events report activity, and the static
 * startMode chosen before load decides how Start opens.
 */
using UnityEngine;
using System;
using TouchScript;
using TouchScript.Gestures;
using TouchScript.Gestures.Simple;

public class WorldmapControls : MonoBehaviour
{
	public delegate void WorlmapPan();
	public static event WorlmapPan OnWorldmapPan;

	public delegate void WorlmapPanBegan();
	public static event WorlmapPanBegan OnWorldmapPanBegan;

	public delegate void WorlmapPanEnded();
	public static event WorlmapPanEnded OnWorldmapPanEnded;

	/// <summary>
	/// Raised only by pinch zooming, with 1 as the first argument and the island zoom percentage, 0
	/// to 1, as the second.
	/// </summary>
	public delegate void WorlmapZoom(float zoomPercentage, float zoomIsland);
	public static event WorlmapZoom OnWorldmapZoom;

	public delegate void WorlmapTouch();
	public static event WorlmapTouch OnWorldmapTouch;

	public delegate void WorldmapInteract();
	public static event WorlmapTouch OnWorldmapInteract;

	public delegate void AchipelagoView();
	public static event System.Action OnAchipelagoView;

	public delegate void IslandView();
	public static event System.Action OnIslandView;

	public delegate void ChangingToIslandView();
	public static event ChangingToIslandView OnChangingToIslandView;

	public AnimationCurve tourReturnEaseCurve;
	public float tourReturnAnimationTime = 1.5f;
	/// <summary>
	/// A tour return starts this far back along local -z at maxIslandZoomHeight. It ends at
	/// minZoomHeight + tourReturnEndHeight, offset by tourReturnEndDistance along z; a negative
	/// value ends behind the target.
	/// </summary>
	public float tourReturnStartDistance = 200;
	public float tourReturnEndDistance = -60;
	public float tourReturnEndHeight = 20;

	public enum StartMode {
		ArchipelagoView,
		IslandView,
		TourReturn,
	}

	// Still camera: NONE is the island view (getCameraState).
	public static class CameraMovementState {
		public const WorldCameraState NONE = WorldCameraState.Normal;
	}

	//The default is ArchipelagoView, but it gets overwriten
	//to IslandView outside this class if it's not a new context
	//game (ie. gaining focus after pause)
	public static StartMode startMode = StartMode.ArchipelagoView;

	public WorldCameraState getCameraState()
	{
		return cameraState;
	}

	public bool enablePanMomentum = true;
	/// <summary>
	/// Momentum decays by exp(-dt * friction); with 2 the speed halves in about 0.35 s.
	/// </summary>
	public float friction = 2;
	public float maxPanSpeed = 400;
	/// <summary>
	/// Each frame the camera covers 1 - exp(-dt * 20) of the gap to its target, about 28% per frame
	/// at 60 fps.
	/// </summary>
	public float smoothingStrength = 20;
	public float panningSpeed = 0.5f;
	public float zoomSpeed = 4;
	public float zoomFriction = 6;
	/// <summary>
	/// Island view clamps control height to [minZoomHeight, maxIslandZoomHeight]. Pitch and ocean
	/// rim map height over [minZoomHeight, maxZoomHeight].
	/// </summary>
	public float minZoomHeight = 30;
	public float maxZoomHeight = 400;
	public float maxIslandZoomHeight = 200;
	public AnimationCurve pitchCurve;
	public AnimationCurve offsetCurve;
	public AnimationCurve easeCurve;
	public AnimationCurve rimCurve;
	public float minZoomPanFactor = 0.05f;
	public float maxZoomPanFactor = 1;
	public float zoomOutTime = 1;
	public Material oceanMaterial;

	/// <summary>
	/// The x of each bounds vector clamps controlPosition.x, and its y clamps controlPosition.z.
	/// </summary>
	public Vector2 islandBoundsMax = new Vector2(250, 150);
	public Vector2 islandBoundsMin = new Vector2(-250, -100);
	public Vector2 archipelagoBoundsMax = new Vector2(110, 0);
	public Vector2 archipelagoBoundsMin = new Vector2(-40, -80);
	/// <summary>
	/// Narrows the archipelago x range on each side by this value times width/height.
	/// </summary>
	public float archipelagoBoundsAspectRatioCorrection = 100;

	Camera worldCamera;

	WorldCameraState cameraState;

	SimplePanGesture panGesture;
	SimpleScaleGesture scaleGesture;
	TapGesture tapGesture;

	/// <summary>
	/// Holds accumulated pan positions in screen pixels, so the release speed can be estimated when
	/// the gesture ends.
	/// </summary>
	VectorHistory panHistory = new VectorHistory(10);
	Vector3 panGesturePosition;

	/// <summary>
	/// The camera target minus the offsetCurve z offset; pans, pinches, momentum and clamps all act
	/// on this rather than on the camera.
	/// </summary>
	Vector3 controlPosition;
	Vector3 controlSpeed;

	public float archipelagoViewHeight = 596f;

	/// <summary>
	/// State for the scripted flight that Update plays while cameraState is MovingToTarget; the
	/// orientations are filled only when the pitch curve is ignored.
	/// </summary>
	Vector3 moveToStartPosition;
	Vector3 moveToTargetPosition;
	Quaternion moveToStartOrientation;
	Quaternion moveToTargetOrientation;
	bool moveToIgnorePitchCurve;
	float moveToTimer;
	float moveToTotalTime;
	System.Action moveToCallback;
	AnimationCurve moveToEaseCurve;

	int worldCameraCollidersMask;

	int islandViewTouchMask;
	int archipelagoViewTouchMask;

	/// <summary>
	/// Called with the tapped object; returning false stops the Touch message.
	/// </summary>
	System.Func<GameObject, bool> worldTapInterceptor;

	MuseumHUD hud;

	UIAudioSource uiAudioSource;
	public AudioClip returnAudio;
	public float tooltipHideHeight = 60f;
	public float tooltipHideDistance = 150f;

	//Retain the controls between scenes
	public static WorldmapControls instance;

	void Awake()
	{
		WorldmapControls.instance = this;

		// CameraConstraints colliders set the camera's minimum height, and Terrain is the
		// archipelago tap layer. Island taps may hit every layer except those two.
		worldCameraCollidersMask = (1 << LayerMask.NameToLayer("CameraConstraints"));
		archipelagoViewTouchMask = (1 << LayerMask.NameToLayer("Terrain"));
		islandViewTouchMask = ~worldCameraCollidersMask & ~archipelagoViewTouchMask;

		// Start can switch this to the archipelago view.
		cameraState = WorldCameraState.IslandView;
		worldCamera = Camera.main;
		controlPosition = worldCamera.transform.localPosition;
		controlSpeed = Vector3.zero;
		scaleGesture = GetComponent<SimpleScaleGesture>();
		tapGesture = GetComponent<TapGesture>();
		panGesture = GetComponent<SimplePanGesture>();

		// Subscribed in Awake and removed in OnDestroy, so focus requests still arrive while the
		// component is disabled.
		NotificationCenter.OnCameraFocus += OnCameraFocus;

		uiAudioSource = gameObject.AddComponent<UIAudioSource>();
	}

	void OnDestroy()
	{
		instance = null;

		NotificationCenter.OnCameraFocus -= OnCameraFocus;

		hud = null;
	}

	void OnEnable()
	{
		// Gesture handlers follow enable and disable, so a disabled component ignores input; the
		// gestures are fetched in Awake, which precedes OnEnable.
		if(panGesture != null)
		{
			panGesture.StateChanged += panStateChanged;
		}

		if(scaleGesture != null)
		{
			scaleGesture.StateChanged += scaleStateChanged;
		}

		if(tapGesture != null)
		{
			tapGesture.Tapped += tappedHandler;
		}
	}
	
	void OnDisable()
	{
		if(panGesture != null)
		{
			panGesture.StateChanged -= panStateChanged;
		}

		if(scaleGesture != null)
		{
			scaleGesture.StateChanged -= scaleStateChanged;
		}

		if(tapGesture != null)
		{
			tapGesture.Tapped -= tappedHandler;
		}
	}

	void Start()
	{
		// TourReturn uses the static startPosition set by SetTourExhibit. IslandView leaves the
		// camera where it is.
		if (startMode == StartMode.TourReturn) {
			DoTourReturnAnimation(startPosition);
		} else if (startMode == StartMode.ArchipelagoView) {
			ChangeToArchipelagoViewImmediately();
		}
	}

	public void SetHUD(MuseumHUD hud)
	{
		this.hud = hud;
	}

	//For testing!
	public void TestTourReturn()
	{
		// Testing with the DinoHead
		IBuildingState state = Singleton<GeneralManager>.Instance.BuildingManager.GetBuildingState("DinoExhibit");
		startPosition = state.GetContextMenuPosition ();
		DoTourReturnAnimation(startPosition);
	}

	/// <summary>
	/// A world position, static like startMode, so it persists past this instance.
	/// </summary>
	static Vector3 startPosition;
	
	public static void SetTourExhibit(string exhibitUID)
	{
		IBuildingState state = Singleton<GeneralManager>.Instance.BuildingManager.GetBuildingState(exhibitUID);
		// For an unknown exhibit nothing changes, and the previous startMode stands.
		if (state != null) {
			startPosition = state.GetContextMenuPosition ();
			startMode = StartMode.TourReturn;
		}
	}

	void DoTourReturnAnimation(Vector3 target)
	{
		// With target local (10,0,50) and the defaults, the camera jumps to (10,200,-150) and
		// flies to (10,50,-10).
		target = transform.InverseTransformPoint(target);
		Vector3 start = target;
		start.y = maxIslandZoomHeight;
		start.z -= tourReturnStartDistance;
		
		worldCamera.transform.localPosition = start;
		
		target.y = minZoomHeight + tourReturnEndHeight;
		target.z += tourReturnEndDistance;
		
		// A distance of 0 makes any non-zero travel ratio exceed 1, so the full animation time is
		// used.
		MoveToLocal(target, tourReturnAnimationTime, 0, tourReturnEaseCurve ?? easeCurve, false, null);
		// Resets the mode so a later Start does not replay the tour return.
		startMode = StartMode.IslandView;

		uiAudioSource.audioClip = returnAudio;
		uiAudioSource.Play();
	}

	public void MoveToLocal(Vector3 position, float duration, float distance, AnimationCurve easeCurve, bool ignorePitchCurve, System.Action callback)
	{
		moveToStartPosition = worldCamera.transform.localPosition;
		moveToTargetPosition = position;
		moveToIgnorePitchCurve = ignorePitchCurve;
		// Without this flag Update recomputes pitch from height every frame instead of slerping.
		if(ignorePitchCurve)
		{
			moveToStartOrientation = worldCamera.transform.localRotation;
			moveToTargetOrientation = GetOrientationForPosition(moveToTargetPosition);
		}
		moveToTotalTime = duration;
		moveToTimer = 0;
		moveToEaseCurve = easeCurve;
		moveToCallback = callback;
		cameraState = WorldCameraState.MovingToTarget;

		//Adjust the time accordingly to the travel distance
		float scale = (moveToTargetPosition - moveToStartPosition).magnitude / distance;
		if(scale > 1) scale = 1;
		moveToTotalTime *= scale;
		
		// Moves the control target to the destination so pans and momentum resume from there after
		// the flight.
		controlPosition = position - GetOffsetForPosition(position);

		if(OnWorldmapInteract != null)
		{
			OnWorldmapInteract();
		}
	}

	// A move with this object's ease curve, at most duration long (shorter below 50 units).
	public void MoveTo(Vector3 worldPosition, float duration, System.Action callback)
	{
		MoveTo(worldPosition, duration, 50f, easeCurve, false, callback);
	}

	public void MoveTo(Vector3 worldPosition, float duration, float distance, AnimationCurve easeCurve, bool ignorePitchCurve, System.Action callback)
	{
		MoveToLocal(transform.InverseTransformPoint(worldPosition), duration, distance, easeCurve, ignorePitchCurve, callback);
	}

	void SetCameraLocalPosition(Vector3 localPosition)
	{
		Transform cam = worldCamera.transform;
		cam.localPosition = localPosition;
		// Snaps without easing and syncs controlPosition, so the next Update does not pull the
		// camera back.
		cam.localRotation = GetOrientationForPosition(cam.localPosition);
		
		controlPosition = localPosition - GetOffsetForPosition(localPosition);
	}

	void SetCameraWorldPosition(Vector3 worldPosition)
	{
		SetCameraLocalPosition(transform.InverseTransformPoint(worldPosition));
	}

	void Update()
	{
		Transform cam = worldCamera.transform;
		
		if(cameraState == WorldCameraState.MovingToTarget)
		{
			moveToTimer += Time.deltaTime;
			// t is clamped, so the last frame lands exactly on the curve's end value.
			float t = Mathf.Clamp(moveToTimer / moveToTotalTime, 0f, 1f);
			if(moveToEaseCurve != null)
			{
				t = moveToEaseCurve.Evaluate(t);
			}
			Vector3 middle = Vector3.Lerp(moveToStartPosition, moveToTargetPosition, t);
			cam.localPosition = middle;
			if(moveToIgnorePitchCurve)
			{
				cam.localRotation = Quaternion.Slerp(moveToStartOrientation, moveToTargetOrientation, t);
			}
			else
			{
				cam.localRotation = GetOrientationForPosition(cam.localPosition);
			}
			
			if(moveToTimer > moveToTotalTime)
			{
				// IslandView is set before the callback, so callbacks such as the archipelago
				// switch can override it on the same frame.
				cameraState = WorldCameraState.IslandView;
				
				controlPosition = middle - GetOffsetForPosition(middle);
				controlSpeed = Vector3.zero;
				
				if(moveToCallback != null)
				{
					moveToCallback();
				}
			}
		}
		else
		{
			// Any touch or held left mouse button stops momentum, so the camera follows only the
			// gesture.
			if(!enablePanMomentum || Input.touchCount > 0 || Input.GetMouseButton(0))
			{
				controlSpeed = Vector3.zero;
			}
			else
			{
				controlPosition += controlSpeed * Time.deltaTime;
				controlSpeed *= Mathf.Exp(-Time.deltaTime * friction);
			}
		}

		// Only island view clamps height; the archipelago anchor height is left alone.
		if(cameraState == WorldCameraState.IslandView)
		{
			controlPosition.y = Mathf.Clamp(controlPosition.y, minZoomHeight, maxIslandZoomHeight);
		}

		Vector2 boundsMax = islandBoundsMax;
		Vector2 boundsMin = islandBoundsMin;
		
		if(cameraState == WorldCameraState.ArchipelagoView)
		{
			boundsMax = archipelagoBoundsMax;
			boundsMin = archipelagoBoundsMin;
			
			float ratio = (float)Screen.width / Screen.height;
			boundsMax.x -= archipelagoBoundsAspectRatioCorrection * ratio;
			boundsMin.x += archipelagoBoundsAspectRatioCorrection * ratio;

			//Make sure that, if it's impossible for the camera to fit
			//inside of the bounds, it gets stuck in the middle.
			if(boundsMin.x > boundsMax.x)
			{
				// On 16:9 the correction is about 177.8, giving min 137.8 and max -67.8, so both
				// collapse to the midpoint 35.
				boundsMin.x = boundsMax.x = (archipelagoBoundsMax.x + archipelagoBoundsMin.x) * 0.5f;
			}
		}
		
		controlPosition.x = Mathf.Clamp(controlPosition.x, boundsMin.x, boundsMax.x);
		controlPosition.z = Mathf.Clamp(controlPosition.z, boundsMin.y, boundsMax.y);
		
		// During flights the camera was placed directly above; otherwise it eases toward the
		// clamped target.
		if(cameraState != WorldCameraState.MovingToTarget)
		{
			Vector3 offset = GetOffsetForPosition(controlPosition);
			
			//Apply height collider constraint
			Vector3 desiredGlobalPos = ApplyColliderHeightConstrainLocal(controlPosition + offset);
			
			Vector3 prevPosition = cam.localPosition;
			cam.localPosition = Vector3.Lerp(prevPosition, desiredGlobalPos, 1 - Mathf.Exp(-Time.deltaTime * smoothingStrength));
			cam.localRotation = GetOrientationForPosition(cam.localPosition);
		}
		
		float zoomT = Mathf.InverseLerp(minZoomHeight, maxZoomHeight, cam.localPosition.y);
		// Ocean rim power follows camera height through rimCurve.
		oceanMaterial.SetFloat("_RimPower", rimCurve.Evaluate(zoomT));
	}

	public Vector3 ApplyColliderHeightConstrain(Vector3 worldPos)
	{
		// Casts down from world height 200 and only raises the position; with no hit it is
		// returned unchanged.
		Vector3 ray = worldPos;
		ray.y = 200;
		RaycastHit hitInfo;
		if(Physics.Raycast(ray, Vector3.down, out hitInfo, float.PositiveInfinity, worldCameraCollidersMask))
		{
			if(worldPos.y < hitInfo.point.y)
			{
				worldPos.y = hitInfo.point.y;
			}
		}
		
		return worldPos;
	}

	public Vector3 ApplyColliderHeightConstrainLocal(Vector3 localPos)
	{
		// Converts local to world for the raycast, then back again.
		return transform.InverseTransformPoint(ApplyColliderHeightConstrain(transform.TransformPoint(localPos)));
	}

	public float GetZoomIslandPercentage()
	{
		// With the defaults, a height of 115 gives (115 - 30) / 170 = 0.5; InverseLerp clamps the
		// result to 0–1.
		return Mathf.InverseLerp(minZoomHeight, maxIslandZoomHeight, controlPosition.y);
	}
	
	Vector3 GetOffsetForPosition(Vector3 p)
	{
		float zoomT = Mathf.InverseLerp(minZoomHeight, maxIslandZoomHeight, p.y);
		float offset = offsetCurve.Evaluate(zoomT);
		// The offset is along z only, so height and x are never shifted.
		return new Vector3(0, 0, offset);
	}
	
	Quaternion GetOrientationForPosition(Vector3 p)
	{
		float zoomT = Mathf.InverseLerp(minZoomHeight, maxZoomHeight, p.y);
		float pitch = pitchCurve.Evaluate(zoomT);
		// Pitch is about x only, so the camera never yaws or rolls.
		return Quaternion.Euler(pitch, 0, 0);
	}
	
	float GetCameraDistanceToOcean()
	{
		Transform cam = worldCamera.transform;
		// Distance along the view ray to the horizontal plane at world y = 10, used to scale
		// panning.
		Ray ray = new Ray(cam.position, cam.forward);
		Plane oceanPlane = new Plane(Vector3.up, new Vector3(0, 10, 0));
		float dist = 1000f;
		oceanPlane.Raycast(ray, out dist);
		
		return dist;
	}

	
	//Pan gestures
	void panStateChanged(object sender, GestureStateChangeEventArgs e)
	{
		SimplePanGesture gesture = (SimplePanGesture)sender;
		// Converts screen pixels to local units; at distance 300, height 1080 and speed 0.5 one
		// pixel moves 0.139 units.
		float pxToU = panningSpeed * GetCameraDistanceToOcean() / Screen.height;
		switch(e.State)
		{
		case Gesture.GestureState.Began:
			panGesturePosition = new Vector3(0,0,0);
			panHistory.Clear();
			panHistory.Add(panGesturePosition);
			if(OnWorldmapPanBegan != null)
			{
				OnWorldmapPanBegan();
			}
			break;
		case Gesture.GestureState.Changed:
			
			Vector2 delta = gesture.ScreenPosition - gesture.PreviousScreenPosition;
			panGesturePosition += (Vector3)delta;
			panHistory.Add(panGesturePosition);

			delta *= pxToU;
			controlPosition.x -= delta.x;
			// Subtracting drags the map under the finger; screen y maps to local z.
			controlPosition.z -= delta.y;
			
			if(OnWorldmapPan != null)
			{
				OnWorldmapPan();
			}

			if(OnWorldmapInteract != null)
			{
				OnWorldmapInteract();
			}
			
			break;
		case Gesture.GestureState.Ended:
		case Gesture.GestureState.Recognized:
			panHistory.Add(panGesturePosition);
			// Release speed estimated from the pan history and converted to units with pxToU.
			Vector3 avg = panHistory.ApproximateSpeed(0.1f) * pxToU;
			
			// Negated and mapped y to z like the drag, then capped at maxPanSpeed.
			controlSpeed.Set(-avg.x, 0, -avg.y);
			controlSpeed = Vector3.ClampMagnitude(controlSpeed, maxPanSpeed);
			
			if(OnWorldmapPanEnded != null)
			{
				OnWorldmapPanEnded();
			}
			break;
		}
	}


	//Scale gestures
	void scaleStateChanged(object sender, GestureStateChangeEventArgs e)
	{
		//Disabled the scale gesture when not in the island view
		if(cameraState != WorldCameraState.IslandView)
		{
			return;
		}
		
		switch(e.State)
		{
		case Gesture.GestureState.Began:
		case Gesture.GestureState.Changed:
			SimpleScaleGesture gesture = (SimpleScaleGesture)sender;
			// Ignores frames whose scale change is negligible.
			if(Math.Abs(gesture.LocalDeltaScale - 1) > 0.00001)
			{
				// A pinch-out frame at 1.1 gives -0.4, lowering the camera to zoom in; 0.9 raises
				// it by 0.4. Update clamps the height.
				float delta = (1 - gesture.LocalDeltaScale) * zoomSpeed;

				controlPosition.y += delta;
				
				if(OnWorldmapZoom != null)
				{
					OnWorldmapZoom(1, GetZoomIslandPercentage());
				}

				if(OnWorldmapInteract != null)
				{
					OnWorldmapInteract();
				}
			}
			
			break;
		}
	}

	public void SetWorldTapInterceptor(System.Func<GameObject, bool> interceptorFunc)
	{
		worldTapInterceptor = interceptorFunc;
	}
	
	
	void tappedHandler(object sender, EventArgs e)
	{
		//Based on the camera state, raycast with a different mask.
		int mask = 0;
		// MovingToTarget drops taps before any event fires; any other unlisted state keeps mask 0,
		// so the ray matches no layer but the events still fire.
		switch(cameraState)
		{
		case WorldCameraState.ArchipelagoView:
			mask = archipelagoViewTouchMask;
			break;
		case WorldCameraState.IslandView:
			mask = islandViewTouchMask;
			break;
		case WorldCameraState.MovingToTarget:
			return;
		}

		if(OnWorldmapTouch != null)
		{
			OnWorldmapTouch();
		}
		

		if(OnWorldmapInteract != null)
		{
			OnWorldmapInteract();
		}
		

		TapGesture gesture = sender as TapGesture;
		Ray ray = worldCamera.ScreenPointToRay(gesture.ScreenPosition);
		RaycastHit info;
		if(Physics.Raycast(ray, out info, 1000, mask))
		{
			//Check if something is stopping the default behavior
			if(worldTapInterceptor == null || worldTapInterceptor(info.transform.gameObject))
			{
				//Notify that a touch was made
				info.transform.gameObject.SendMessageUpwards("Touch", SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	Vector3 GetArchipelagoViewAnchor()
	{
		Vector2 center = (archipelagoBoundsMax + archipelagoBoundsMin) * 0.5f;
		// With the default bounds the anchor is (35, 596, -40).
		return new Vector3(center.x, archipelagoViewHeight, center.y);
	}

	public void ChangeToArchipelagoView()
	{
		scaleGesture.enabled = false;
		// Pitch is slerped, not curve-driven, for the flight; ArchipelagoView is set only when the
		// flight ends.
		MoveToLocal(GetArchipelagoViewAnchor(), zoomOutTime, 0, easeCurve, true, () => {
			cameraState = WorldCameraState.ArchipelagoView;
			
			if(OnAchipelagoView != null)
			{
				OnAchipelagoView();
			}
		});
	}
	
	void ChangeToArchipelagoViewImmediately()
	{
		scaleGesture.enabled = false;
		// Used by Start for a new game, with no flight or sound.
		SetCameraLocalPosition(GetArchipelagoViewAnchor());
		
		cameraState = WorldCameraState.ArchipelagoView;
		if(OnAchipelagoView != null)
		{
			OnAchipelagoView();
		}
	}
	
	public void ChangeToIslandView(Vector3 islandPos)
	{
		scaleGesture.enabled = true;
		// SetHUD must have been called first, since the HUD is used here without a null check.
		hud.SetMapButtonState(true);

		if(OnChangingToIslandView != null)
		{
			OnChangingToIslandView();
		}

		MoveTo(islandPos, zoomOutTime, 0, easeCurve, true, () => {
			cameraState = WorldCameraState.IslandView;
			
			if(OnIslandView != null)
			{
				OnIslandView();
			}
		});
	}

	public void OnCameraFocus(Vector3 position, float heightOffset, System.Action callback = null)
	{
		position = transform.InverseTransformPoint(position);

		Vector3 dest = position + new Vector3(0f, heightOffset, 0f);
		
		//Adjust the destination by simulating the camera and raytracing from the top to the bottom to calculate the correct position
		Quaternion orientation = GetOrientationForPosition(dest);
		Vector3 targetForward = orientation * Vector3.forward;
		
		Plane terrainPlane = new Plane(Vector3.up, 0);
		Ray raycastRay = new Ray(new Vector3(0, heightOffset, 0), targetForward);
		float distance;
		if(terrainPlane.Raycast(raycastRay, out distance))
		{
			dest -= raycastRay.GetPoint(distance);
		}
		
		if(cameraState == WorldCameraState.ArchipelagoView)
		{
			scaleGesture.enabled = true;
			// Coming from the archipelago, the caller's callback is wrapped: island view is
			// restored first, then the original callback runs.
			System.Action oldCallback = callback;
			hud.SetMapButtonState(true);
			if(OnChangingToIslandView != null)
			{
				OnChangingToIslandView();
			}

			callback = () => {
				cameraState = WorldCameraState.IslandView;
				if(OnIslandView != null)
				{
					OnIslandView();
				}
				
				if(oldCallback != null)
				{
					oldCallback();
				}
			};
		}
		
		// Lasts 1 s, shortened for trips under 50 units.
		MoveToLocal(dest, 1f, 50f, easeCurve, false, callback);
	}

	public bool ShouldDisplayTooltip(Vector3 worldPos)
	{
		Vector3 p = transform.InverseTransformPoint(worldPos);

		//There are two cases to hide the tooltip:
		//when you're above a certain height.
		//and when you're within a certain distance from the camera,
		//as with very close exhibits you may not want
		//the tooltip to block your view horizontal-wise.
		Vector3 camPos = controlPosition;

		// Uses the control target rather than the smoothed camera. At a height of 40 with the
		// point 100 ahead on z, 100 < 150, so the result is true.
		if (camPos.y > tooltipHideHeight || (p.z - camPos.z) < tooltipHideDistance) {
			return true;
		}

		return false;
	}

}
