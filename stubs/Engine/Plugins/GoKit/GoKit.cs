// Stand-in for GoKit (tween library): tweens set their target's properties over time. Go.to runs a
// tween on the engine loop (a hidden object's Update, with Time.deltaTime); a GoTween made with `new`
// moves only when the caller drives it with goTo. Properties: position along a GoSpline path, shake.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public enum GoLookAtType { None, NextPathNode, TargetTransform, AlongPath, NextNode, NextTarget }
public enum GoLoopType { RestartFromBeginning, PingPong }
public enum GoShakeType { Position }

public delegate float GoEaseFunction(float t, float b, float c, float d);

public static class Go
{
	static readonly List<AbstractGoTween> tweens = new List<AbstractGoTween>();
	static GoRunner runner;

	public static GoTween to(object target, float duration, GoTweenConfig config)
	{
		var tween = new GoTween(target, duration, config);
		if (runner == null)
		{
			var go = new GameObject("GoKit");
			UnityEngine.Object.DontDestroyOnLoad(go);
			runner = go.AddComponent<GoRunner>();
		}
		tweens.Add(tween);
		return tween;
	}

	internal static void update(float deltaTime)
	{
		foreach (AbstractGoTween tween in tweens.ToArray())
		{
			tween.update(deltaTime);
			if (tween.isComplete && tween.autoRemoveOnComplete) tweens.Remove(tween);
		}
	}
}

internal sealed class GoRunner : MonoBehaviour
{
	void Update() { Go.update(Time.deltaTime); }
}

public abstract class AbstractGoTween
{
	public float duration;
	public int iterations = 1;
	public GoLoopType loopType;
	public bool autoRemoveOnComplete = true;
	public bool isComplete { get; protected set; }

	protected float elapsed;
	bool paused;

	public void pause() { paused = true; }

	internal void update(float deltaTime)
	{
		if (!paused && !isComplete) goTo(elapsed + deltaTime);
	}

	public abstract void goTo(float time);

	public IEnumerator waitForCompletion()
	{
		while (!isComplete) yield return null;
	}
}

public class GoTween : AbstractGoTween
{
	public readonly object target;
	readonly List<AbstractTweenProperty> properties;
	bool started;

	public GoTween(object target, float duration, GoTweenConfig config)
	{
		this.target = target;
		this.duration = duration;
		iterations = config.iterations;
		loopType = config.loopType;
		properties = new List<AbstractTweenProperty>(config._tweenProperties);
	}

	public override void goTo(float time)
	{
		if (!started)
		{
			started = true;
			foreach (AbstractTweenProperty p in properties) p.init(this);
		}
		float total = iterations < 0 ? float.PositiveInfinity : duration * iterations;
		elapsed = Mathf.Clamp(time, 0f, total);
		isComplete = elapsed >= total;
		int iteration = isComplete ? iterations - 1 : (duration > 0f ? (int)(elapsed / duration) : 0);
		float t = isComplete ? duration : elapsed - iteration * duration;
		if (loopType == GoLoopType.PingPong && iteration % 2 == 1) t = duration - t;
		foreach (AbstractTweenProperty p in properties) p.tick(t);
	}
}

public class GoTweenConfig
{
	protected internal List<AbstractTweenProperty> _tweenProperties = new List<AbstractTweenProperty>();
	internal int iterations = 1;
	internal GoLoopType loopType;

	public GoTweenConfig positionPath(GoSpline path, bool isRelative = false, GoLookAtType lookAtType = GoLookAtType.None, Transform lookTarget = null)
	{
		_tweenProperties.Add(new PositionPathTweenProperty(path, isRelative, false, lookAtType, lookTarget));
		return this;
	}

	public GoTweenConfig shake(Vector3 shakeMagnitude, GoShakeType shakeType = GoShakeType.Position, int frameMod = 1, bool useLocalProperties = false)
	{
		// shakeType is ignored and only position shakes here, while GoKit can also shake scale and
		// rotation.
		_tweenProperties.Add(new ShakeTweenProperty(shakeMagnitude, frameMod, useLocalProperties));
		return this;
	}

	public GoTweenConfig setIterations(int iterations, GoLoopType loopType = GoLoopType.RestartFromBeginning)
	{
		this.iterations = iterations;
		this.loopType = loopType;
		return this;
	}
}

public abstract class AbstractTweenProperty
{
	protected GoTween _ownerTween;
	protected GoEaseFunction _easeFunction = (t, b, c, d) => d > 0f ? b + c * t / d : b + c;

	public virtual void init(GoTween owner) { _ownerTween = owner; }

	public abstract void tick(float totalElapsedTime);
}

public class GoSmoothedQuaternion
{
	public GoSmoothedQuaternion(Quaternion value) { smoothValue = value; }
	/// <summary>
	/// Stores and returns the value as set, whereas GoKit's version eases from the old value toward
	/// a newly set one over time.
	/// </summary>
	public Quaternion smoothValue { get; set; }
}

public class PositionPathTweenProperty : AbstractTweenProperty
{
	protected Transform _target;
	protected GoSpline _path;
	protected bool _isRelative;
	protected bool _useLocalPosition;
	protected GoLookAtType _lookAtType;
	protected Transform _lookTarget;
	protected Vector3 _startValue;
	protected GoSmoothedQuaternion _smoothedRotation;

	public PositionPathTweenProperty(GoSpline path, bool isRelative = false, bool useLocalPosition = false, GoLookAtType lookAtType = GoLookAtType.None, Transform lookTarget = null)
	{
		_path = path;
		_isRelative = isRelative;
		_useLocalPosition = useLocalPosition;
		_lookAtType = lookAtType;
		_lookTarget = lookTarget;
	}

	public override void init(GoTween owner)
	{
		base.init(owner);
		_target = owner.target as Transform;
		_startValue = _useLocalPosition ? _target.localPosition : _target.position;
		_smoothedRotation = new GoSmoothedQuaternion(_target.rotation);
	}

	public override void tick(float totalElapsedTime)
	{
		Vector3 point = _path.getPointOnPath(_easeFunction(totalElapsedTime, 0f, 1f, _ownerTween.duration));
		if (_isRelative) point += _startValue;
		Vector3 current = _useLocalPosition ? _target.localPosition : _target.position;
		if (_lookAtType == GoLookAtType.TargetTransform)
		{
			if (_lookTarget != null) _target.LookAt(_lookTarget, Vector3.up);
		}
		else if (_lookAtType != GoLookAtType.None && point != current)
		{
			_target.rotation = Quaternion.LookRotation(point - current);
		}
		if (_useLocalPosition) _target.localPosition = point;
		else _target.position = point;
	}
}

internal class ShakeTweenProperty : AbstractTweenProperty
{
	readonly Vector3 magnitude;
	readonly int frameMod;
	readonly bool local;
	Transform target;
	Vector3 start;
	int frame;

	public ShakeTweenProperty(Vector3 magnitude, int frameMod, bool local)
	{
		this.magnitude = magnitude;
		this.frameMod = Mathf.Max(1, frameMod);
		this.local = local;
	}

	public override void init(GoTween owner)
	{
		base.init(owner);
		target = owner.target as Transform;
		start = local ? target.localPosition : target.position;
	}

	public override void tick(float totalElapsedTime)
	{
		if (frame++ % frameMod != 0) return;
		float falloff = 1f - Mathf.Clamp01(_ownerTween.duration > 0f ? totalElapsedTime / _ownerTween.duration : 1f);
		Vector3 offset = new Vector3(UnityEngine.Random.Range(-1f, 1f) * magnitude.x, UnityEngine.Random.Range(-1f, 1f) * magnitude.y, UnityEngine.Random.Range(-1f, 1f) * magnitude.z) * falloff;
		if (local) target.localPosition = start + offset;
		else target.position = start + offset;
	}
}

public class GoDummyPath : MonoBehaviour
{
	public List<Vector3> nodes = new List<Vector3>();
}
