// Stand-in for the Unity engine (UnityEngine.Resources, AssetBundle, Caching): no prefabs or scenes are shipped,
// so prefab loads answer null (unless a host placed one with EngineLoop.AddResource) and art types answer a blank placeholder.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public static class Resources
	{
		internal static readonly Dictionary<(string, Type), Object> cache = new Dictionary<(string, Type), Object>();
		internal static readonly Dictionary<string, Object> placed = new Dictionary<string, Object>();

		public static Object Load(string path) => Load(path, typeof(Object));
		public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
		public static Object Load(string path, Type systemTypeInstance)
		{
			var t = systemTypeInstance;
			if (placed.TryGetValue(path, out var p) && t.IsInstanceOfType(p)) return p;
			if (t == typeof(Object) || t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t) || t.IsAbstract) return null;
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

	public sealed class AssetBundle : Object
	{
		internal AssetBundle() { }
		public Object Load(string name) => null;
		public Object Load(string name, Type type) => null;
		public Object[] LoadAll(Type type) => new Object[0];
		public void Unload(bool unloadAllLoadedObjects) { }
	}

	public static class Caching
	{
		public static bool CleanCache() => true;
	}
}
