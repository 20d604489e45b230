// Stand-in for the Unity engine (UnityEngine.Object): object identity, destroy/null semantics, Instantiate, Find.
using System;
using System.Collections.Generic;
using System.Threading;

namespace UnityEngine
{
	[Flags]
	public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSaveInEditor = 4, NotEditable = 8, DontSaveInBuild = 16, DontUnloadUnusedAsset = 32, DontSave = 52, HideAndDontSave = 61 }

	public class UnityException : Exception
	{
		public UnityException() { }
		public UnityException(string message) : base(message) { }
	}

	public class Object
	{
		static int s_next;
		internal int _id = Interlocked.Increment(ref s_next);
		internal string _name = "";
		internal bool _destroyed;

		public string name
		{
			get { return this is Component c && c._gameObject != null ? c._gameObject._name : _name; }
			set { if (this is Component c && c._gameObject != null) c._gameObject._name = value; else _name = value; }
		}
		public HideFlags hideFlags { get; set; }
		public int GetInstanceID() => _id;

		static bool IsNull(Object o) => (object)o == null || o._destroyed;
		public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !IsNull(o);
		public override bool Equals(object other) => other == null ? _destroyed : other is Object o && this == o;
		public override int GetHashCode() => _id;
		public override string ToString() => name + " (" + GetType().FullName + ")";

		internal Object CloneShallow()
		{
			var copy = GetType().GetConstructor(new[] { GetType() });
			var o = copy != null ? (Object)copy.Invoke(new object[] { this }) : (Object)MemberwiseClone();
			o._destroyed = false;
			o._id = Interlocked.Increment(ref s_next);
			o._name = _name + "(Clone)";
			return o;
		}

		public static void Destroy(Object obj) => Destroy(obj, 0f);
		public static void Destroy(Object obj, float t)
		{
			if (!IsNull(obj)) EngineLoop.destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time._time + t));
		}
		/// <summary>
		/// Both overloads destroy at once and ignore the asset flag, whereas Unity refuses to
		/// destroy an asset unless allowDestroyingAssets is true.
		/// </summary>
		public static void DestroyImmediate(Object obj) => EngineLoop.DestroyNow(obj);
		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) => EngineLoop.DestroyNow(obj);

		public static Object Instantiate(Object original) => EngineLoop.Clone(original, null, null);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => EngineLoop.Clone(original, position, rotation);

		public static Object FindObjectOfType(Type type)
		{
			foreach (var o in EngineLoop.Live(type)) return o;
			return null;
		}
		public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
		public static Object[] FindObjectsOfType(Type type) => new List<Object>(EngineLoop.Live(type)).ToArray();
		public static T[] FindObjectsOfType<T>() where T : Object => new List<Object>(EngineLoop.Live(typeof(T))).ConvertAll(o => (T)o).ToArray();

		public static void DontDestroyOnLoad(Object target)
		{
			var go = target as GameObject ?? (target as Component)?._gameObject;
			// The object keeps the mark when it is later made a root (as Unity 5.0 did), and its root survives.
			if (go != null) go._dontDestroy = go.transform.root._gameObject._dontDestroy = true;
		}
	}
}
