// Stand-in for VoxelBusters Cross Platform Native Plugins (share sheet, text messages, popovers).
// There is no share sheet or messaging service here: every share answers that nothing was shared
// (eShareResult.CLOSED), and messaging reports itself unavailable.
using UnityEngine;
using VoxelBusters.DesignPatterns;
using VoxelBusters.NativePlugins;

namespace VoxelBusters.DesignPatterns
{
	public class SingletonPattern<T> : MonoBehaviour where T : MonoBehaviour
	{
		static T instance;

		public static T Instance
		{
			get
			{
				if (instance == null) instance = FindObjectOfType<T>();
				if (instance == null) instance = new GameObject(typeof(T).Name).AddComponent<T>();
				return instance;
			}
		}

		public void ForciblyDestroy()
		{
			if (instance == this) instance = null;
			Destroy(gameObject);
		}
	}
}

namespace VoxelBusters.NativePlugins
{
	public enum eShareResult { CLOSED }

	public delegate void SharingCompletion(eShareResult result);

	public class PlatformBindingHelper : MonoBehaviour { }

	public class Sharing
	{
		public bool IsMessagingServiceAvailable() { return false; }

		public void SendTextMessage(string body, string[] recipients, SharingCompletion onComplete) { Closed(onComplete); }
		public void ShareMessage(string message, string[] excludedOptions, SharingCompletion onComplete) { Closed(onComplete); }
		public void ShareImageOnSocialNetwork(string message, Texture2D texture, SharingCompletion onComplete) { Closed(onComplete); }
		public void ShareImageOnSocialNetwork(string message, string imagePath, SharingCompletion onComplete) { Closed(onComplete); }

		/// <summary>
		/// The completion runs at once, inside the share call, while the plugin calls it later,
		/// once the native share sheet or composer is dismissed.
		/// </summary>
		static void Closed(SharingCompletion onComplete)
		{
			if (onComplete != null) onComplete(eShareResult.CLOSED);
		}
	}

	public class UI
	{
		public void SetPopoverPointAtLastTouchPosition() { }
	}
}

namespace VoxelBusters.AssetStoreProductUtility.Purchasing
{
	internal static class NamespaceMarker { }
}

public class NPBinding : SingletonPattern<NPBinding>
{
	static readonly Sharing sharing = new Sharing();
	static readonly UI ui = new UI();

	public static Sharing Sharing { get { return sharing; } }
	public static UI UI { get { return ui; } }
}
