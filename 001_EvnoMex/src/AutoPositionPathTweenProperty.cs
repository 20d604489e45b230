/*
 * Moves a tween target along a spline on each tick. When the target faces along the path, it
 * publishes each step's direction and the resulting rotation through a static event that any
 * listener, such as the camera controller, can subscribe to. The eased time picks a point on the
 * path, offset by the start value for relative paths; rotation is set first, then the position
 * moves.
 */
using UnityEngine;

public class AutoPositionPathTweenProperty : PositionPathTweenProperty
{
	public AutoPositionPathTweenProperty(GoSpline path, bool isRelative = false, bool useLocalPosition = false, GoLookAtType lookAtType = GoLookAtType.None, Transform lookTarget = null) : base(path, isRelative, useLocalPosition, lookAtType, lookTarget)
	{
	}

	public static event AutoPositionPathTweenProperty.PathDirectionChanged OnPathDirectionChanged;

	public override void tick(float totalElapsedTime)
	{
		// The ease function maps elapsed time over the owner tween's duration onto 0..1, which is
		// the spline parameter.
		float t = this._easeFunction(totalElapsedTime, 0f, 1f, this._ownerTween.duration);
		Vector3 point = this._path.getPointOnPath(t);
		if (this._isRelative)
		{
			point += this._startValue;
		}
		switch (this._lookAtType)
		{
		case GoLookAtType.AlongPath:
		{
			// When the new point equals the current position the direction is zero, so identity is
			// used instead of LookRotation on a zero point.
			bool atTarget = point.Equals(this._target.position);
			// Taken before the position is updated, so this is the step from the last point to the
			// new one.
			Vector3 direction = point - this._target.position;
			this._smoothedRotation.smoothValue = ((!atTarget) ? Quaternion.LookRotation(direction) : Quaternion.identity);
			this._target.rotation = this._smoothedRotation.smoothValue;
			// The event is static, so it is shared by every instance. Listeners get the raw step
			// vector, which is not normalized.
			if (AutoPositionPathTweenProperty.OnPathDirectionChanged != null)
			{
				AutoPositionPathTweenProperty.OnPathDirectionChanged(direction, this._target.rotation);
			}
			break;
		}
		case GoLookAtType.TargetTransform:
			this._target.LookAt(this._lookTarget, Vector3.up);
			break;
		}
		if (this._useLocalPosition)
		{
			this._target.localPosition = point;
		}
		else
		{
			this._target.position = point;
		}
	}

	public delegate void PathDirectionChanged(Vector3 direction, Quaternion rotation);
}
