// Stand-in for the Unity engine (UnityEngine.Resources, AssetBundle, Caching): no prefabs or scenes are shipped,
// so prefab loads answer null (unless a host placed one with EngineLoop.AddResource) and art types answer a blank placeholder,
// but art a host left out of Resources (EngineLoop.LeaveOutOfResources) answers null, as art kept on the asset host.
// A bundle's assets are those a host placed in bundles (EngineLoop.AddBundleAsset), under the names its downloaded file lists.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public static class Resources
	{
		internal static readonly Dictionary<(string, Type), Object> cache = new Dictionary<(string, Type), Object>();
		internal static readonly Dictionary<string, Object> placed = new Dictionary<string, Object>(), bundled = new Dictionary<string, Object>();
		internal static readonly HashSet<string> leftOut = new HashSet<string>();

		public static Object Load(string path) => Load(path, typeof(Object));
		public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
		public static Object Load(string path, Type systemTypeInstance)
		{
			var t = systemTypeInstance;
			if (placed.TryGetValue(path, out var p) && t.IsInstanceOfType(p)) return p;
			if (t == typeof(Object) || t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t) || t.IsAbstract || leftOut.Contains(path)) return null;
			if (cache.TryGetValue((path, t), out var o)) return o;
			o = Blank(t);
			o._name = path.Substring(path.LastIndexOf('/') + 1);
			return cache[(path, t)] = o;
		}
		static Object Blank(Type t)
		{
			ConstructorInfo best = null;
			foreach (var c in t.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				if (Array.TrueForAll(c.GetParameters(), p => p.ParameterType == typeof(int) || !p.ParameterType.IsValueType) && (best == null || c.GetParameters().Length < best.GetParameters().Length)) best = c;
			if (best == null) return (Object)RuntimeHelpers.GetUninitializedObject(t);
			return (Object)best.Invoke(Array.ConvertAll(best.GetParameters(), p => p.ParameterType == typeof(int) ? (object)2 : null));
		}
		public static ResourceRequest LoadAsync<T>(string path) where T : Object => new ResourceRequest { asset = Load<T>(path), _done = true };
		public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation { _done = true };
	}

	/// <summary>A bundle holds the assets its file names (one a line); each is the object a host placed under that
	/// name with EngineLoop.AddBundleAsset, and a name placed by no host loads as null.</summary>
	public sealed class AssetBundle : Object
	{
		readonly string[] names;
		internal AssetBundle(string[] names) { this.names = names; }
		public Object Load(string name) => Load(name, typeof(Object));
		public Object Load(string name, Type type) => Array.IndexOf(names, name) >= 0 && Resources.bundled.TryGetValue(name, out var o) && type.IsInstanceOfType(o) ? o : null;
		public Object[] LoadAll(Type type) => Array.FindAll(Array.ConvertAll(names, n => Load(n, type)), o => o != null);
		public void Unload(bool unloadAllLoadedObjects) { }
	}

	public static class Caching
	{
		public static bool CleanCache() => true;
	}
}
