/*
 * Wraps a GameObject so that its own active flag can be read and written through a property. Also
 * adds extension methods on UnityEngine.Object that set or clear hideFlags bits with bitwise OR
 * and AND-NOT, leaving the other bits untouched.
 */
using UnityEngine;
namespace PrefabEvolution {
	public class GameObjectWrapper {
		public GameObject target;
		public GameObjectWrapper(GameObject target) {
			this.target = target;
		}

		/// <summary>
		/// Reads activeSelf, the object's own flag, not whether its parents are active too.
		/// </summary>
		public bool m_IsActive {
			get { return target.activeSelf; }
			set { target.SetActive(value); }
		}
	}
	internal static class PEHideFlagsUtility {
		/// <summary>
		/// Sets or clears HideFlags
		/// </summary>
		internal static void HideFlagsSet(this Object obj, HideFlags flags, bool value) {
			if(value)
				AddHideFlags(obj, flags);
			else
				RemoveHideFlags(obj, flags);
		}
		/// <summary>
		/// Adds HideFlags
		/// </summary>
		internal static void AddHideFlags(this Object obj, HideFlags flags) {
			obj.hideFlags = (obj.hideFlags | flags);
		}
		/// <summary>
		/// Removes HideFlags
		/// </summary>
		internal static void RemoveHideFlags(this Object obj, HideFlags flags) {
			obj.hideFlags = (obj.hideFlags & ~flags);
		}
	}
}
