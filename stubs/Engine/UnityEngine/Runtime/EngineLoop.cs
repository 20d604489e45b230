// Stand-in for the Unity engine's player loop (Time, coroutines, yield instructions, AsyncOperation).
// EngineLoop is the one addition beyond Unity's API: hosts and tests call RunFrame/RunUntil/Reset/AddResource/AddBundleAsset/LeaveOutOfResources.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForFixedUpdate : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string method;
		internal bool done;
		internal int kind, frame;
		internal float until;
		internal Func<bool> ready;
		internal Coroutine waiter;
		internal Coroutine() { }
	}

	public class AsyncOperation : YieldInstruction
	{
		internal bool _done, _additive;
		internal float _progress;
		internal string _level;
		internal int _frame;
		public bool isDone => _done;
		public float progress => _done ? 1f : _progress;
		public bool allowSceneActivation { get; set; } = true;
	}

	public sealed class ResourceRequest : AsyncOperation
	{
		public Object asset { get; internal set; }
	}

	public static class Time
	{
		internal static float _time, _delta, _unscaledTime, _unscaledDelta, _fixedTime, _levelTime;
		internal static int _frame;
		internal static bool _inFixed;
		internal static Stopwatch _clock = Stopwatch.StartNew();
		public static float time => _inFixed ? _fixedTime : _time;
		public static float deltaTime => _inFixed ? fixedDeltaTime : _delta;
		public static float unscaledTime => _unscaledTime;
		public static float unscaledDeltaTime => _unscaledDelta;
		/// <summary>
		/// Wall-clock seconds from a stopwatch that starts with this type and restarts on
		/// EngineLoop.Reset, so frames don't affect it.
		/// </summary>
		public static float realtimeSinceStartup => (float)_clock.Elapsed.TotalSeconds;
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float timeScale { get; set; } = 1f;
		public static int frameCount => _frame;
		public static float timeSinceLevelLoad => _time - _levelTime;
	}

	public static class EngineLoop
	{
		/// <summary>
		/// Each RunFrame advances game and unscaled time by exactly this step, 30 frames per
		/// second. Unity measures the real time between frames instead, and here frames happen only
		/// when the host calls RunFrame.
		/// </summary>
		internal const float FrameStep = 1f / 30f;
		internal const int Awake = 0, OnEnable = 1, Start = 2, Update = 3, LateUpdate = 4, FixedUpdate = 5, OnDisable = 6, OnDestroy = 7, OnLevelWasLoaded = 8;
		static readonly string[] lifeNames = { "Awake", "OnEnable", "Start", "Update", "LateUpdate", "FixedUpdate", "OnDisable", "OnDestroy", "OnLevelWasLoaded" };
		const int Frame = 0, Seconds = 1, EndOfFrame = 2, Fixed = 3, Until = 4, Nested = 5;

		internal class Pending { internal MonoBehaviour owner; internal string name; internal float time, rate; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<MonoBehaviour> pendingStart = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> routines = new List<Coroutine>();
		internal static readonly List<Pending> invokes = new List<Pending>();
		internal static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		internal static readonly List<AsyncOperation> levelOps = new List<AsyncOperation>();
		static readonly List<KeyValuePair<int, Action>> answers = new List<KeyValuePair<int, Action>>();
		internal static readonly List<string> levels = new List<string> { "" };
		internal static string loadedLevel = "";

		static readonly Dictionary<Type, MethodInfo[]> lifeCache = new Dictionary<Type, MethodInfo[]>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methodCache = new Dictionary<(Type, string, int), MethodInfo>();

		public static void RunFrame()
		{
			Time._frame++;
			Time._unscaledDelta = FrameStep;
			Time._unscaledTime += FrameStep;
			Time._delta = FrameStep * Time.timeScale;
			Time._time += Time._delta;
			RunLevelLoads();
			RunStarts();
			RunAnswers();
			while (Time.fixedDeltaTime > 0 && Time._fixedTime + Time.fixedDeltaTime <= Time._time + 1e-5f)
			{
				Time._fixedTime += Time.fixedDeltaTime;
				Time._inFixed = true;
				try { Broadcast(FixedUpdate); Physics.Simulate(Time.fixedDeltaTime); Resume(Fixed); }
				finally { Time._inFixed = false; }
			}
			Broadcast(Update);
			Resume(Frame);
			Broadcast(LateUpdate);
			PostRender();
			Resume(EndOfFrame);
			foreach (var d in destroyQueue.ToArray())
				if (d.Value <= Time._time) { destroyQueue.Remove(d); DestroyNow(d.Key); }
			RunLevelLoads();
			foreach (var p in invokes.ToArray())
			{
				if (!invokes.Contains(p) || p.time > Time._time) continue;
				if (p.owner._destroyed) { invokes.Remove(p); continue; }
				if (p.rate > 0) p.time += p.rate; else invokes.Remove(p);
				if (p.owner._gameObject.activeInHierarchy && Find(p.owner.GetType(), p.name, 0) is MethodInfo m) Call(p.owner, m, null);
			}
			objects.RemoveAll(o => o._destroyed);
			behaviours.RemoveAll(b => b._destroyed);
			routines.RemoveAll(c => c.done);
		}

		public static bool RunUntil(Func<bool> done, int maxFrames)
		{
			for (int i = 0; i < maxFrames && !done(); i++) RunFrame();
			return done();
		}

		/// <summary>For the stand-ins of services reached over the network: the answer runs on the main thread on a later frame.</summary>
		internal static void Answer(Action answer) { lock (answers) answers.Add(new KeyValuePair<int, Action>(Time._frame, answer)); }

		static void RunAnswers()
		{
			KeyValuePair<int, Action>[] due;
			lock (answers) { due = answers.FindAll(a => a.Key < Time._frame).ToArray(); answers.RemoveAll(a => a.Key < Time._frame); }
			foreach (var answer in due)
			{
				try { answer.Value(); }
				catch (Exception e) { Debug.LogException(e); }
			}
		}

		/// <summary>Places an object (e.g. a prefab built under an inactive holder) where Resources.Load finds it by path.</summary>
		public static void AddResource(string path, Object asset) => Resources.placed[path] = asset;

		/// <summary>Places an object in the asset bundles only: a downloaded bundle whose file lists the name holds it; Resources.Load doesn't find it.</summary>
		public static void AddBundleAsset(string name, Object asset) => Resources.bundled[name] = asset;

		/// <summary>Names art that the build's Resources doesn't hold (the asset host does): Resources.Load answers null for it.</summary>
		public static void LeaveOutOfResources(string path) => Resources.leftOut.Add(path);

		public static void Reset()
		{
			foreach (var go in objects.ToArray())
				if (!go._destroyed && go._transform._parent == null) DestroyNow(go);
			objects.Clear(); behaviours.Clear(); pendingStart.Clear(); routines.Clear(); invokes.Clear(); destroyQueue.Clear(); levelOps.Clear();
			lock (answers) answers.Clear();
			GoogleCloudMessageService.Drop();
			iOS.ReplayKit.Reset();
			levels.RemoveRange(1, levels.Count - 1);
			loadedLevel = "";
			Time._time = Time._delta = Time._unscaledTime = Time._unscaledDelta = Time._fixedTime = Time._levelTime = 0;
			Time._frame = 0;
			Time.timeScale = 1f;
			Time.fixedDeltaTime = 0.02f;
			Time._clock.Restart();
			PlayerPrefs._store = null;
			Application.ResetState();
			Resources.cache.Clear();
			Resources.placed.Clear();
			Resources.bundled.Clear();
			Resources.leftOut.Clear();
		}

		static void RunStarts()
		{
			for (int pass = 0; pass < 10 && pendingStart.Count > 0; pass++)
			{
				var list = pendingStart.ToArray();
				pendingStart.Clear();
				foreach (var b in list)
				{
					if (b._destroyed || b._started || !b._onEnabled) continue;
					b._started = true;
					Life(b, Start);
				}
			}
		}

		static void Broadcast(int which)
		{
			foreach (var b in behaviours.ToArray())
				if (!b._destroyed && b._started && b._onEnabled) Life(b, which);
		}

		// Cameras render between LateUpdate and the frame's end: scripts on an enabled camera's object get OnPostRender,
		// which may be a coroutine.
		static void PostRender()
		{
			foreach (var b in behaviours.ToArray())
				if (!b._destroyed && b._started && b._onEnabled && b.GetComponent<Camera>() is Camera cam && cam.enabled
					&& Find(b.GetType(), "OnPostRender", 0) is MethodInfo m && Call(b, m, null) is IEnumerator e) b.StartCoroutine(e);
		}

		internal static MethodInfo Find(Type type, string name, int args)
		{
			var key = (type, name, args);
			if (methodCache.TryGetValue(key, out var found)) return found;
			for (var t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (var m in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					int n = m.GetParameters().Length;
					if (m.Name == name && !m.IsGenericMethodDefinition && (args < 0 ? n <= 1 : n == args) && (found == null || n == 0)) found = m;
				}
			return methodCache[key] = found;
		}

		internal static object Call(MonoBehaviour b, MethodInfo m, object arg)
		{
			try
			{
				var parameters = m.GetParameters();
				if (parameters.Length == 0) return m.Invoke(b, null);
				var parameterType = parameters[0].ParameterType;
				return m.Invoke(b, new[] { arg ?? (parameterType.IsValueType ? Activator.CreateInstance(parameterType) : null) });
			}
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
			catch (ArgumentException e) { Debug.LogException(e); }
			return null;
		}

		internal static void Life(MonoBehaviour b, int which, object arg = null)
		{
			var type = b.GetType();
			if (!lifeCache.TryGetValue(type, out var methods))
			{
				methods = new MethodInfo[lifeNames.Length];
				for (int i = 0; i < methods.Length; i++) methods[i] = Find(type, lifeNames[i], i == OnLevelWasLoaded ? 1 : 0);
				lifeCache[type] = methods;
			}
			if (methods[which] != null && Call(b, methods[which], arg) is IEnumerator e && which == Start) b.StartCoroutine(e);
		}

		internal static void Propagate(GameObject go, bool active)
		{
			foreach (var c in go._components.ToArray())
			{
				if (go._destroyed || go.activeInHierarchy != active) return;
				if (active) c.Activate(); else c.Deactivate();
			}
			foreach (var ch in go._transform._children.ToArray())
				if (ch._gameObject._activeSelf) Propagate(ch._gameObject, active);
		}

		internal static IEnumerable<Object> Live(Type type)
		{
			foreach (var go in objects.ToArray())
			{
				if (go._destroyed || !go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) yield return go;
				foreach (var c in go._components)
					if (type.IsInstanceOfType(c)) yield return c;
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if ((object)obj == null || obj._destroyed) return;
			if (obj is GameObject go)
			{
				foreach (var c in go._components.ToArray()) DestroyComponent(c);
				foreach (var ch in go._transform._children.ToArray()) DestroyNow(ch._gameObject);
				go._transform._parent?._children.Remove(go._transform);
				go._destroyed = true;
			}
			else if (obj is Transform) Debug.LogError("Destroying the transform component is not allowed.");
			else if (obj is Component c)
			{
				DestroyComponent(c);
				c._gameObject._components.Remove(c);
			}
			else obj._destroyed = true;
		}

		static void DestroyComponent(Component c)
		{
			if (c._destroyed) return;
			if (c is MonoBehaviour mb)
			{
				mb.Disable();
				StopRoutines(mb, null);
				invokes.RemoveAll(p => ReferenceEquals(p.owner, mb));
				if (mb._awoken) Life(mb, OnDestroy);
			}
			c._destroyed = true;
		}

		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine, string method)
		{
			if (routine == null) return null;
			if (owner._destroyed || !owner._gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var c = new Coroutine { owner = owner, routine = routine, method = method };
			routines.Add(c);
			Step(c);
			return c;
		}

		internal static void StopRoutines(MonoBehaviour owner, Func<Coroutine, bool> match)
		{
			foreach (var c in routines)
				if (ReferenceEquals(c.owner, owner) && (match == null || match(c))) c.done = true;
		}

		static void Step(Coroutine c)
		{
			while (!c.done)
			{
				if (c.owner._destroyed) { c.done = true; return; }
				bool more;
				try { more = c.routine.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); more = false; }
				if (c.done) return;
				if (!more)
				{
					c.done = true;
					if (c.waiter != null && !c.waiter.done) Step(c.waiter);
					return;
				}
				object y = c.routine.Current;
				c.frame = Time._frame;
				c.kind = Frame;
				if (y is WaitForSeconds w) { c.kind = Seconds; c.until = Time._time + w.seconds; }
				else if (y is WaitForEndOfFrame) c.kind = EndOfFrame;
				else if (y is WaitForFixedUpdate) c.kind = Fixed;
				else if (y is AsyncOperation a) { c.kind = Until; c.ready = () => a.isDone; }
				else if (y is WWW www) { c.kind = Until; c.ready = () => www.isDone; }
				else if (y is IEnumerator || y is Coroutine)
				{
					var child = y as Coroutine ?? StartRoutine(c.owner, (IEnumerator)y, null);
					if (child == null || child.done) continue;
					child.waiter = c;
					c.kind = Nested;
				}
				return;
			}
		}

		static void Resume(int kind)
		{
			foreach (var c in routines.ToArray())
			{
				if (c.done || c.kind != kind) continue;
				if (kind == Frame && c.frame >= Time._frame) continue;
				if (kind == Seconds && (c.frame >= Time._frame || c.until > Time._time)) continue;
				if (kind == Until && !c.ready()) continue;
				Step(c);
			}
			if (kind == Frame) { Resume(Seconds); Resume(Until); }
		}

		internal static AsyncOperation LoadLevel(string name, bool additive, bool sync)
		{
			var op = new AsyncOperation { _level = name, _additive = additive, _frame = sync ? Time._frame - 1 : Time._frame };
			levelOps.Add(op);
			return op;
		}

		static void RunLevelLoads()
		{
			while (levelOps.Count > 0)
			{
				var op = levelOps[0];
				if (op._frame >= Time._frame) return;
				// Progress goes from 0 straight to 0.9 on the first frame after the request,
				// whereas Unity reports it rising while the scene loads.
				op._progress = 0.9f;
				if (!op.allowSceneActivation) return;
				levelOps.RemoveAt(0);
				if (!op._additive)
				{
					// No scene content is loaded here. A non-additive load only destroys the root
					// objects not kept across loads and records the name, whereas Unity then
					// builds the level's objects. An additive load only marks its operation done.
					foreach (var go in objects.ToArray())
						if (!go._destroyed && go._transform._parent == null && !go._dontDestroy) DestroyNow(go);
					loadedLevel = op._level;
					if (!levels.Contains(op._level)) levels.Add(op._level);
					Time._levelTime = Time._time;
					foreach (var b in behaviours.ToArray())
						if (!b._destroyed && b._gameObject.activeInHierarchy) Life(b, OnLevelWasLoaded, levels.IndexOf(op._level));
				}
				op._done = true;
			}
		}

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if ((object)original == null || original._destroyed) throw new ArgumentException("The Object you want to instantiate is null.");
			var src = original as GameObject ?? (original as Component)?._gameObject;
			if (src == null) return original.CloneShallow();
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			var root = CloneTree(src, null, map);
			root._name = src._name + "(Clone)";
			root._transform._localPosition = position ?? src._transform.position;
			root._transform._localRotation = rotation ?? src._transform.rotation;
			foreach (var pair in map)
				if (pair.Key is Component sc && !(sc is Transform)) CopyFields(sc, pair.Value, map);
			foreach (var o in map.Values)
			{
				if (o is GameObject g) objects.Add(g);
				else if (o is MonoBehaviour mb) behaviours.Add(mb);
			}
			if (root._activeSelf) Propagate(root, true);
			return map[original];
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(true) { _name = src._name, tag = src.tag, layer = src.layer, _activeSelf = src._activeSelf, hideFlags = src.hideFlags };
			map[src] = go;
			foreach (var sc in src._components)
			{
				Component c;
				if (sc is Transform st)
				{
					var t = st is RectTransform sr ? new RectTransform { anchorMin = sr.anchorMin, anchorMax = sr.anchorMax, pivot = sr.pivot, sizeDelta = sr.sizeDelta } : new Transform();
					t._localPosition = st._localPosition; t._localRotation = st._localRotation; t._localScale = st._localScale; t._parent = parent;
					parent?._children.Add(t);
					go._transform = t;
					c = t;
				}
				else c = (Component)Activator.CreateInstance(sc.GetType(), true);
				if (c is Behaviour b) b._enabled = ((Behaviour)sc)._enabled;
				c._gameObject = go;
				c.hideFlags = sc.hideFlags;
				go._components.Add(c);
				map[sc] = c;
			}
			foreach (var ch in src._transform._children) CloneTree(ch._gameObject, go._transform, map);
			return go;
		}

		static readonly Type[] baseTypes = { typeof(MonoBehaviour), typeof(Behaviour), typeof(Component), typeof(Object) };

		static void CopyFields(object src, object dst, Dictionary<Object, Object> map, int depth = 0)
		{
			for (var t = src.GetType(); t != null && Array.IndexOf(baseTypes, t) < 0 && t != typeof(object); t = t.BaseType)
			{
				bool engine = t.Assembly == typeof(Object).Assembly && (t.Namespace ?? "").StartsWith("UnityEngine") && src is Component;
				foreach (var f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					if (f.IsInitOnly || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
					if (!engine && (f.IsNotSerialized || !(f.IsPublic || f.IsDefined(typeof(SerializeField))))) continue;
					if (TryCopy(f.GetValue(src), map, depth, out var v)) f.SetValue(dst, v);
				}
			}
		}

		static bool TryCopy(object value, Dictionary<Object, Object> map, int depth, out object copy)
		{
			copy = value;
			if (value == null || value is string || value.GetType().IsValueType) return true;
			if (value is Object o) { if (map.TryGetValue(o, out var m)) copy = m; return true; }
			var type = value.GetType();
			if (value is Array a && type.GetArrayRank() == 1)
			{
				var arrayCopy = Array.CreateInstance(type.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) { TryCopy(a.GetValue(i), map, depth, out var e); arrayCopy.SetValue(e, i); }
				copy = arrayCopy;
				return true;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				var listCopy = (IList)Activator.CreateInstance(type);
				foreach (var x in (IList)value) { TryCopy(x, map, depth, out var e); listCopy.Add(e); }
				copy = listCopy;
				return true;
			}
			if (depth < 7 && type.IsSerializable && type.Assembly != typeof(object).Assembly && !(value is Delegate))
			{
				try { copy = Activator.CreateInstance(type, true); }
				catch (MissingMethodException) { copy = RuntimeHelpers.GetUninitializedObject(type); }
				CopyFields(value, copy, map, depth + 1);
				return true;
			}
			return false;
		}
	}
}
