/*
 * Adds a chainable builder step that queues a path tween able to report its travel direction.
 */
using UnityEngine;

public class AutoGoTweenConfig : GoTweenConfig
{
	public AutoGoTweenConfig()
	{
	}

	public AutoGoTweenConfig autoPositionPath(GoSpline path, bool isRelative = false, GoLookAtType lookAtType = GoLookAtType.None, Transform lookTarget = null)
	{
		// useLocalPosition is always false here, so the path drives the world position.
		AutoPositionPathTweenProperty item = new AutoPositionPathTweenProperty(path, isRelative, false, lookAtType, lookTarget);
		this._tweenProperties.Add(item);
		return this;
	}
}
