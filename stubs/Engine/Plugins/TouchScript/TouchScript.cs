// Stand-in for TouchScript (input gestures): gesture components with their states and events, touch
// layers and the touch manager's layer list. No touch input is processed here; a gesture raises its
// events when its state is set.
using System;
using System.Collections.Generic;
using TouchScript.Hit;
using TouchScript.Layers;
using UnityEngine;

namespace TouchScript
{
	public interface ITouch
	{
		Vector2 Position { get; }
	}

	public interface ITouchManager
	{
		bool AddLayer(TouchLayer layer, int index);
	}

	public sealed class TouchManager : ITouchManager
	{
		static readonly TouchManager instance = new TouchManager();
		readonly List<TouchLayer> layers = new List<TouchLayer>();

		public static ITouchManager Instance { get { return instance; } }

		public bool AddLayer(TouchLayer layer, int index)
		{
			if (layer == null || layers.Contains(layer)) return false;
			layers.Insert(Mathf.Clamp(index, 0, layers.Count), layer);
			return true;
		}
	}
}

namespace TouchScript.Hit
{
	public interface ITouchHit { }
}

namespace TouchScript.Layers
{
	public abstract class TouchLayer : MonoBehaviour
	{
		public enum LayerHitResult { Error, Hit, Miss }

		protected virtual void setName() { }

		protected virtual LayerHitResult beginTouch(ITouch touch, out ITouchHit hit)
		{
			hit = null;
			return LayerHitResult.Miss;
		}
	}
}

namespace TouchScript.Gestures
{
	public class GestureStateChangeEventArgs : EventArgs
	{
		public GestureStateChangeEventArgs(Gesture.GestureState state) { State = state; }

		public Gesture.GestureState State { get; private set; }
	}

	public abstract class Gesture : MonoBehaviour
	{
		public enum GestureState { Possible, Began, Changed, Ended, Cancelled, Failed, Recognized }

		public event EventHandler<GestureStateChangeEventArgs> StateChanged;

		public GestureState State { get; private set; }
		public Vector2 ScreenPosition { get; protected set; }
		public Vector2 PreviousScreenPosition { get; protected set; }
		public IList<ITouch> ActiveTouches { get; protected set; } = new List<ITouch>();

		protected virtual void setState(GestureState value)
		{
			State = value;
			if (StateChanged != null) StateChanged(this, new GestureStateChangeEventArgs(value));
		}
	}

	public class TapGesture : Gesture
	{
		public event EventHandler<EventArgs> Tapped;

		protected override void setState(GestureState value)
		{
			base.setState(value);
			if (value == GestureState.Recognized && Tapped != null) Tapped(this, EventArgs.Empty);
		}
	}

	namespace TransformGestures
	{
		internal static class NamespaceMarker { }
	}
}

namespace TouchScript.Gestures.Simple
{
	public class SimplePanGesture : Gesture
	{
		public Vector3 WorldDeltaPosition { get; protected set; }
		public Vector3 LocalDeltaPosition { get; protected set; }
	}

	public class SimpleScaleGesture : Gesture
	{
		public float LocalDeltaScale { get; protected set; } = 1f;
	}
}
