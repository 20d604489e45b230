// Stand-in for the Unity engine (UnityEngine.Component, Behaviour, MonoBehaviour): components, lifecycle,
// coroutines and Invoke, run by EngineLoop.
using System;
using System.Collections;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

	public class Component : Object
	{
		internal GameObject _gameObject;
		public GameObject gameObject => _gameObject;
		public Transform transform => _gameObject?._transform;
		public string tag { get => _gameObject.tag; set => _gameObject.tag = value; }
		public bool CompareTag(string tag) => _gameObject.CompareTag(tag);

		public T GetComponent<T>() => _gameObject.GetComponent<T>();
		public Component GetComponent(Type type) => _gameObject.GetComponent(type);
		public Component GetComponent(string type) => _gameObject.GetComponent(type);
		public T[] GetComponents<T>() => _gameObject.GetComponents<T>();
		public T GetComponentInChildren<T>(bool includeInactive = false) => _gameObject.GetComponentInChildren<T>(includeInactive);
		public Component GetComponentInChildren(Type type, bool includeInactive = false) => _gameObject.GetComponentInChildren(type, includeInactive);
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) => _gameObject.GetComponentsInChildren<T>(includeInactive);
		public T GetComponentInParent<T>() => _gameObject.GetComponentInParent<T>();
		public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) => _gameObject.SendMessageUpwards(methodName, value, options);
		public void SendMessageUpwards(string methodName, SendMessageOptions options) => _gameObject.SendMessageUpwards(methodName, null, options);

		public AudioSource audio => GetComponent<AudioSource>();
		public Camera camera => GetComponent<Camera>();
		public Collider collider => GetComponent<Collider>();
		public Renderer renderer => GetComponent<Renderer>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();

		internal virtual void Activate() { }
		internal virtual void Deactivate() { }
	}

	public class Behaviour : Component
	{
		internal bool _enabled = true;
		public bool enabled
		{
			get => _enabled;
			set
			{
				if (_enabled == value) return;
				_enabled = value;
				if (this is MonoBehaviour mb && _gameObject != null && _gameObject.activeInHierarchy && mb._awoken)
				{
					if (value) mb.Enable(); else mb.Disable();
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool _awoken, _onEnabled, _started;

		internal override void Activate()
		{
			if (_destroyed) return;
			if (!_awoken) { _awoken = true; EngineLoop.Life(this, EngineLoop.Awake); }
			if (_enabled && !_destroyed && _gameObject.activeInHierarchy) Enable();
		}
		internal override void Deactivate()
		{
			Disable();
			EngineLoop.StopRoutines(this, null);
		}
		internal void Enable()
		{
			if (_onEnabled) return;
			_onEnabled = true;
			if (!_started) EngineLoop.pendingStart.Add(this);
			EngineLoop.Life(this, EngineLoop.OnEnable);
		}
		internal void Disable()
		{
			if (!_onEnabled) return;
			_onEnabled = false;
			EngineLoop.Life(this, EngineLoop.OnDisable);
		}

		public Coroutine StartCoroutine(IEnumerator routine) => EngineLoop.StartRoutine(this, routine, null);
		public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
		public Coroutine StartCoroutine(string methodName, object value)
		{
			var m = EngineLoop.Find(GetType(), methodName, -1);
			if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			return EngineLoop.StartRoutine(this, EngineLoop.Call(this, m, value) as IEnumerator, methodName);
		}
		public void StopCoroutine(IEnumerator routine) => EngineLoop.StopRoutines(this, c => c.routine == routine);
		public void StopCoroutine(Coroutine routine) => EngineLoop.StopRoutines(this, c => c == routine);
		public void StopCoroutine(string methodName) => EngineLoop.StopRoutines(this, c => c.method == methodName);
		public void StopAllCoroutines() => EngineLoop.StopRoutines(this, null);

		public void Invoke(string methodName, float time) => EngineLoop.invokes.Add(new EngineLoop.Pending { owner = this, name = methodName, time = Time._time + time, rate = -1 });
		public void InvokeRepeating(string methodName, float time, float repeatRate) => EngineLoop.invokes.Add(new EngineLoop.Pending { owner = this, name = methodName, time = Time._time + time, rate = repeatRate });
		public void CancelInvoke() => EngineLoop.invokes.RemoveAll(p => ReferenceEquals(p.owner, this));
		public void CancelInvoke(string methodName) => EngineLoop.invokes.RemoveAll(p => ReferenceEquals(p.owner, this) && p.name == methodName);
		public bool IsInvoking(string methodName) => EngineLoop.invokes.Exists(p => ReferenceEquals(p.owner, this) && p.name == methodName);

		public static void print(object message) => Debug.Log(message);
	}
}
