/*
 * Billboards the object toward a camera in LateUpdate, after the frame's Update calls have run. It
 * looks along the camera's back direction, or its forward direction when reverseFace is set, and
 * uses the chosen axis, rotated by the camera, as up. referenceCamera is taken from Camera.main in
 * Awake, and nothing happens while it is null.
 */
using UnityEngine;

public class CameraFacing : MonoBehaviour
{
	public enum Axis
	{
		up,
		down,
		left,
		right,
		forward,
		back
	}
	
	private Camera	referenceCamera;
	public bool		reverseFace;
	public Axis		axis = Axis.up;
	
	public Vector3 GetAxis(Axis refAxis)
	{
		
		switch (refAxis)
		{
		    case Axis.down:
			return Vector3.down;
		    case Axis.forward:
			return Vector3.forward;
		    case Axis.back:
			return Vector3.back;
		    case Axis.left:
			return Vector3.left;
		    case Axis.right:
			return Vector3.right;
		}
		
		// Default is Vector3.up
		return Vector3.up;
	}
	
	void Awake()
	{
		if (!referenceCamera)
		{
			referenceCamera = Camera.main;
		}
	}

	void LateUpdate()
	{
		if (referenceCamera == null)
		{
			return;
		}

		Vector3 targetPos = transform.position + (referenceCamera.transform.rotation * (reverseFace ? Vector3.forward : Vector3.back));
		Vector3 targetOrientation = referenceCamera.transform.rotation * GetAxis(axis);

		transform.LookAt(targetPos, targetOrientation);
	}
}
