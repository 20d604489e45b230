// Stand-in for the Unity engine (UnityEngine.GameObject): component lists, activation, tags, Find, SendMessage.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> _components = new List<Component>();
		internal Transform _transform;
		internal bool _activeSelf = true, _dontDestroy;
		string _tag = "Untagged";

		internal GameObject(bool raw) { }
		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			_name = name;
			_transform = new Transform { _gameObject = this };
			_components.Add(_transform);
			EngineLoop.objects.Add(this);
		}
		public GameObject(string name, params Type[] components) : this(name)
		{
			foreach (var t in components) AddComponent(t);
		}

		public Transform transform => _transform;
		public GameObject gameObject => this;
		/// <summary>
		/// Any string is stored as the tag, whereas Unity throws a UnityException when the tag is
		/// not defined in the project's tag list.
		/// </summary>
		public string tag { get => _tag; set => _tag = value; }
		// Scene data that layer masks (raycasts) test; the game never writes it.
		public int layer { get; set; }
		public bool CompareTag(string tag) => _tag == tag;
		public bool activeSelf => _activeSelf;
		public bool activeInHierarchy => _activeSelf && (_transform._parent == null || _transform._parent._gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (_activeSelf == value) return;
			bool was = activeInHierarchy;
			_activeSelf = value;
			if (was != activeInHierarchy) EngineLoop.Propagate(this, !was);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type componentType)
		{
			if (componentType == typeof(Transform)) return _transform;
			if (componentType == typeof(RectTransform)) return ToRect();
			foreach (RequireComponent rc in componentType.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (var t in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
					if (t != null && !t.IsAbstract && GetComponent(t) == null) AddComponent(t);
			var c = (Component)Activator.CreateInstance(componentType, true);
			c._gameObject = this;
			_components.Add(c);
			if (c is MonoBehaviour mb) EngineLoop.behaviours.Add(mb);
			if (activeInHierarchy) c.Activate();
			return c;
		}

		internal RectTransform ToRect()
		{
			if (_transform is RectTransform rt) return rt;
			var old = _transform;
			var r = new RectTransform { _gameObject = this, _localPosition = old._localPosition, _localRotation = old._localRotation, _localScale = old._localScale, _parent = old._parent };
			r._children.AddRange(old._children);
			foreach (var ch in r._children) ch._parent = r;
			if (old._parent != null) old._parent._children[old._parent._children.IndexOf(old)] = r;
			_components[_components.IndexOf(old)] = r;
			_transform = r;
			old._destroyed = true;
			return r;
		}

		public Component GetComponent(Type type) => _components.Find(c => type.IsInstanceOfType(c));
		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
		public Component GetComponent(string type) => _components.Find(c => c.GetType().Name == type || c.GetType().FullName == type);
		public T[] GetComponents<T>() => _components.FindAll(c => c is T).ConvertAll(c => (T)(object)c).ToArray();
		public Component[] GetComponents(Type type) => _components.FindAll(c => type.IsInstanceOfType(c)).ToArray();

		internal void Collect(Type type, bool includeInactive, List<Component> into, bool first)
		{
			if (!includeInactive && !activeInHierarchy) return;
			foreach (var c in _components)
				if (type.IsInstanceOfType(c)) { into.Add(c); if (first) return; }
			foreach (var ch in _transform._children)
			{
				if (first && into.Count > 0) return;
				ch._gameObject.Collect(type, includeInactive, into, first);
			}
		}
		public Component GetComponentInChildren(Type type, bool includeInactive = false)
		{
			var l = new List<Component>();
			Collect(type, includeInactive, l, true);
			return l.Count > 0 ? l[0] : null;
		}
		public T GetComponentInChildren<T>(bool includeInactive = false) => (T)(object)GetComponentInChildren(typeof(T), includeInactive);
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			var l = new List<Component>();
			Collect(typeof(T), includeInactive, l, false);
			return l.ConvertAll(c => (T)(object)c).ToArray();
		}
		public T GetComponentInParent<T>()
		{
			for (var t = _transform; t != null; t = t._parent)
				if (t._gameObject.activeInHierarchy && t._gameObject.GetComponent(typeof(T)) is Component c) return (T)(object)c;
			return default(T);
		}

		public static GameObject Find(string name)
		{
			bool rooted = name.StartsWith("/");
			var parts = name.TrimStart('/').Split(new[] { '/' }, 2);
			foreach (var go in EngineLoop.objects)
			{
				if (go._destroyed || go._name != parts[0] || !go.activeInHierarchy || (rooted && go._transform._parent != null)) continue;
				if (parts.Length == 1) return go;
				var t = go._transform.Find(parts[1]);
				if (t != null && t._gameObject.activeInHierarchy) return t._gameObject;
			}
			return null;
		}
		public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
		/// <summary>
		/// A tag that no active object carries gives null here, defined or not, whereas Unity
		/// throws a UnityException when asked for a tag that is not defined.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) => EngineLoop.objects.Find(g => !g._destroyed && g._tag == tag && g.activeInHierarchy);
		public static GameObject[] FindGameObjectsWithTag(string tag) => EngineLoop.objects.FindAll(g => !g._destroyed && g._tag == tag && g.activeInHierarchy).ToArray();

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) => Send(new[] { this }, methodName, value, options);
		public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);
		public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			var l = new List<GameObject>();
			for (var t = _transform; t != null; t = t._parent) l.Add(t._gameObject);
			Send(l, methodName, value, options);
		}
		public void SendMessageUpwards(string methodName, SendMessageOptions options) => SendMessageUpwards(methodName, null, options);
		public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			var l = new List<GameObject>();
			foreach (var c in GetComponentsInChildren<Transform>()) l.Add(c._gameObject);
			Send(l, methodName, value, options);
		}
		public void BroadcastMessage(string methodName, SendMessageOptions options) => BroadcastMessage(methodName, null, options);

		static void Send(IEnumerable<GameObject> targets, string name, object value, SendMessageOptions options)
		{
			bool any = false;
			foreach (var go in targets)
				foreach (var c in go._components.ToArray())
				{
					MethodInfo m;
					if (!(c is MonoBehaviour mb) || mb._destroyed || (m = EngineLoop.Find(c.GetType(), name, -1)) == null) continue;
					any = true;
					EngineLoop.Call(mb, m, value);
				}
			if (!any && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + name + " has no receiver!");
		}
	}
}
