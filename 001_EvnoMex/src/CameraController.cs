/*
 * Turns touch pan and pinch gestures into yaw, pitch and zoom for the attached camera. When
 * untouched, it eases the view back toward the direction of the path the camera travels, which the
 * path tween's static event reports. LateUpdate adds a quick-zoom offset to the gesture zoom,
 * clamps the sum between 1 and the photo camera's maximum and converts it into a field of view. It
 * then clamps pitch within limits that can shift with the path's slope. Zoom changes go out
 * through static events, including one raised when a pinch pushes past maximum zoom.
 */
using System;
using TouchScript.Gestures;
using TouchScript.Gestures.Simple;
using UnityEngine;

public class CameraController : MonoBehaviour
{
	public static event CameraController.ZoomChanged OnZoomChanged;

	public static event CameraController.ZoomInMaxed OnZoomInMaxed;

	public void SetLookAtTarget(Transform target)
	{
		this.lookAtTarget = target;
	}

	private void Start()
	{
		// Zoom starts at 1, meaning no magnification, and listeners receive that starting value at
		// once.
		this.zoom = 1f;
		this.finalZoom = 1f;
		if (CameraController.OnZoomChanged != null)
		{
			CameraController.OnZoomChanged(this.zoom);
		}
		this.levelSession = UnityEngine.Object.FindObjectOfType<LevelSession>();
		if (this.levelSession != null)
		{
			this.photoCamera = this.levelSession.PhotoCamera;
			if (this.photoCamera != null)
			{
				// Without a LevelSession or photo camera, the inspector value of maxZoom stays in
				// force.
				this.maxZoom = this.photoCamera.GetMaxZoom();
			}
		}
		// Removed again in OnDestroy. Until the first path event arrives, pathDirection is the
		// camera's own forward.
		AutoPositionPathTweenProperty.OnPathDirectionChanged += this.OnPathDirectionChanged;
		this.pathDirection = base.transform.forward;
		this.smoothAutoAdjust = true;
	}

	private void OnEnable()
	{
		// Handlers are attached only for the gesture components present on this object and are
		// detached the same way in OnDisable.
		if (base.GetComponent<SimplePanGesture>() != null)
		{
			base.GetComponent<SimplePanGesture>().StateChanged += this.panStateChanged;
		}
		if (base.GetComponent<SimpleScaleGesture>() != null)
		{
			base.GetComponent<SimpleScaleGesture>().StateChanged += this.scaleStateChanged;
		}
	}

	private void OnDisable()
	{
		if (base.GetComponent<SimplePanGesture>() != null)
		{
			base.GetComponent<SimplePanGesture>().StateChanged -= this.panStateChanged;
		}
		if (base.GetComponent<SimpleScaleGesture>() != null)
		{
			base.GetComponent<SimpleScaleGesture>().StateChanged -= this.scaleStateChanged;
		}
	}

	private void LateUpdate()
	{
		float previousZoom = this.finalZoom;
		// Frame-rate independent exponential approach: each frame closes 1 - e^(-10·dt) of the
		// gap, about 15% at 60 fps.
		this.quickZoom += (this.targetQuickZoom - this.quickZoom) * (1f - Mathf.Exp(-Time.deltaTime * 10f));
		this.finalZoom = this.zoom + this.quickZoom;
		this.finalZoom = Mathf.Clamp(this.finalZoom, 1f, this.maxZoom);
		if (previousZoom != this.finalZoom && CameraController.OnZoomChanged != null)
		{
			CameraController.OnZoomChanged(this.finalZoom);
		}
		// Zoom divides the tangent of the half angle, so a 45 degree FOV at zoom 2 gives
		// 2·atan(tan 22.5° / 2), about 23.4 degrees.
		base.camera.fieldOfView = Mathf.Atan(Mathf.Tan(this.FOV * Mathf.Deg2Rad * 0.5f) / this.finalZoom) * Mathf.Rad2Deg * 2f;
		if (!this.smoothAutoAdjust)
		{
			// After a gesture, auto-adjust stays off until cameraAutoAdjustTime seconds pass with
			// no further reset.
			this.autoAdjustTimer += Time.deltaTime;
			if (this.autoAdjustTimer > this.cameraAutoAdjustTime)
			{
				this.smoothAutoAdjust = true;
			}
		}
		// Angle from up minus 90 gives pitch in the camera's convention: a level path is 0 and a
		// path rising 10 degrees is -10.
		float pathPitch = Vector3.Angle(this.pathDirection, new Vector3(0f, 1f, 0f)) - 90f;
		// Atan2(x, z) matches Unity's Y rotation, with +z at 0 degrees and +x at 90.
		float pathYaw = Mathf.Atan2(this.pathDirection.x, this.pathDirection.z) * Mathf.Rad2Deg;
		if (this.lookAtTarget != null)
		{
			this.ProcessLookat();
		}
		else if (this.smoothAutoAdjust)
		{
			Vector3 eulerAngles = base.transform.eulerAngles;
			this.yaw = eulerAngles.y;
			// Maps Euler x from 0..360 into -180..180 so clamping works on signed pitch; for
			// example, 350 becomes -10.
			this.pitch = this.Modulo(eulerAngles.x + 180f, 360f) - 180f;
			// Each frame moves a fraction autoAdjustSpeed·dt of the shortest turn, so the approach
			// slows as the gap shrinks.
			this.yaw += this.AngleDelta(this.yaw, pathYaw) * Time.deltaTime * this.autoAdjustSpeed;
			this.pitch += this.AngleDelta(this.pitch, pathPitch) * Time.deltaTime * this.autoAdjustSpeed;
		}
		float yawFromPath = this.AngleDelta(this.yaw, pathYaw);
		// Slope counts fully when facing along the path, not at all when facing sideways, and
		// reversed when facing back: cos 0 is 1, cos 90° is 0, cos 180° is -1.
		float slopeShift = Mathf.Cos(yawFromPath * Mathf.Deg2Rad) * pathPitch;
		float minPitch = this.minPitchAngle;
		float maxPitch = this.maxPitchAngle;
		// MoveOnSlope and ExpandOnSlope shift both limits by the slope, and ExpandOnSlope then
		// widens the result to include the flat limits. With limits -35..15 and a shift of -10,
		// moving gives -45..5 and expanding gives -45..15.
		if (this.pitchConstrainMode != CameraController.PitchConstrainMode.IgnoreSlope)
		{
			minPitch += slopeShift;
			maxPitch += slopeShift;
		}
		if (this.pitchConstrainMode == CameraController.PitchConstrainMode.ExpandOnSlope)
		{
			minPitch = Mathf.Min(minPitch, this.minPitchAngle);
			maxPitch = Mathf.Max(maxPitch, this.maxPitchAngle);
		}
		this.pitch = Mathf.Clamp(this.pitch, minPitch, maxPitch);
		this.yaw = this.Modulo(this.yaw, 360f);
		base.transform.eulerAngles = new Vector3(this.pitch, this.yaw, 0f);
		// Counts unscaled time spent within 0.01 of maximum zoom. ChangeZoom uses it to raise
		// OnZoomInMaxed only after half a second there.
		if (this.maxZoom - this.zoom < 0.01)
		{
			this.maxZoomTimer += Time.unscaledDeltaTime;
		}
		else
		{
			this.maxZoomTimer = 0f;
		}
	}

	private void ProcessLookat()
	{
		Vector3 toTarget = this.lookAtTarget.position - base.transform.position;
		float targetPitch = Vector3.Angle(toTarget, new Vector3(0f, 1f, 0f)) - 90f;
		float targetYaw = Mathf.Atan2(toTarget.x, toTarget.z) * Mathf.Rad2Deg;
		Vector3 eulerAngles = base.transform.eulerAngles;
		this.yaw = eulerAngles.y;
		this.pitch = this.Modulo(eulerAngles.x + 180f, 360f) - 180f;
		// Eases toward the target at rate 3, roughly 5% of the remaining turn per frame at 60 fps.
		float easing = 1f - Mathf.Exp(-Time.deltaTime * 3f);
		this.yaw += this.AngleDelta(this.yaw, targetYaw) * easing;
		this.pitch += this.AngleDelta(this.pitch, targetPitch) * easing;
	}

	private float AngleDelta(float fromAngle, float toAngle)
	{
		float delta = toAngle - fromAngle;
		// Signed shortest turn from fromAngle to toAngle in -180..180; from 350 to 10 gives +20.
		return this.Modulo(delta + 180f, 360f) - 180f;
	}

	private float Modulo(float a, float n)
	{
		// Floor-based, so the result stays in 0..n even for negative a; Modulo(-10, 360) is 350.
		return a - Mathf.Floor(a / n) * n;
	}

	private void OnPathDirectionChanged(Vector3 direction, Quaternion rotation)
	{
		this.pathDirection = direction;
	}

	private void panStateChanged(object sender, GestureStateChangeEventArgs e)
	{
		switch (e.State)
		{
		case TouchScript.Gestures.Gesture.GestureState.Began:
		case TouchScript.Gestures.Gesture.GestureState.Changed:
		{
			SimplePanGesture simplePanGesture = (SimplePanGesture)sender;
			// Only single-finger pans rotate. Dividing by zoom slows rotation as the view
			// magnifies.
			if (simplePanGesture.ActiveTouches.Count == 1)
			{
				this.yaw += simplePanGesture.WorldDeltaPosition.x * this.yawSpeed / this.zoom;
				this.pitch -= simplePanGesture.WorldDeltaPosition.y * this.pitchSpeed / this.zoom;
				this.ResetSmoothAutoAdjust();
			}
			break;
		}
		}
	}

	private void scaleStateChanged(object sender, GestureStateChangeEventArgs e)
	{
		switch (e.State)
		{
		case TouchScript.Gestures.Gesture.GestureState.Began:
		case TouchScript.Gestures.Gesture.GestureState.Changed:
		{
			SimpleScaleGesture simpleScaleGesture = (SimpleScaleGesture)sender;
			// Pinch scales zoom multiplicatively by the gesture's scale change for this event.
			this.ChangeZoom(this.zoom * simpleScaleGesture.LocalDeltaScale);
			break;
		}
		}
	}

	private void ChangeZoom(float newZoom)
	{
		this.zoom = newZoom;
		// Checked before clamping, so the event fires only when a pinch asks for more than maxZoom
		// after zoom has rested at the maximum for over half a second.
		if (this.zoom > this.maxZoom && this.maxZoomTimer > 0.5f && CameraController.OnZoomInMaxed != null)
		{
			CameraController.OnZoomInMaxed();
		}
		this.zoom = Mathf.Clamp(this.zoom, 1f, this.maxZoom);
		// Any pinch, like a single-finger pan, pauses path auto-adjust and restarts its timer.
		this.ResetSmoothAutoAdjust();
	}

	private void ResetSmoothAutoAdjust()
	{
		this.smoothAutoAdjust = false;
		this.autoAdjustTimer = 0f;
	}

	private void OnDestroy()
	{
		AutoPositionPathTweenProperty.OnPathDirectionChanged -= this.OnPathDirectionChanged;
	}

	public CameraController.PitchConstrainMode pitchConstrainMode;

	public float yawSpeed = 0.1f;

	public float pitchSpeed = 0.1f;

	public float zoomPanFactor = 0.5f;

	public float minPitchAngle = -35f;

	public float maxPitchAngle = 15f;

	public float FOV = 45f;

	public float maxZoom = 2f;

	public float zoomSpeed = 2f;

	public float pinchRatio = 0.025f;

	public float minPinchDistance = 0.05f;

	public float swipeCap = 200f;

	public bool useTouchOnEditor = true;

	public float cameraAutoAdjustTime = 1f;

	public float autoAdjustSpeed = 0.25f;

	private Touch currentTouch;

	private Vector2 lastTouchPosition;

	private float yaw;

	private float pitch;

	private float zoom;

	private float finalZoom;

	private float quickZoom;

	private float targetQuickZoom;

	private LevelSession levelSession;

	private PhotoCamera photoCamera;

	private Vector3 pathDirection;

	private bool smoothAutoAdjust;

	private float autoAdjustTimer;

	private Transform lookAtTarget;

	private float maxZoomTimer;

	public enum PitchConstrainMode
	{
		ExpandOnSlope,
		MoveOnSlope,
		IgnoreSlope
	}

	public delegate void ZoomChanged(float zoom);

	public delegate void ZoomInMaxed();
}
