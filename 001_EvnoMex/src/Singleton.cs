using UnityEngine;

/// <summary>
/// One instance of T for the whole game, kept across scene loads. An instance already in the
/// scene is adopted (also while its own Awake is still running); otherwise the first read of
/// Instance creates it on a new GameObject.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T instance;

	public static T Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType<T>();
				if (instance == null)
				{
					instance = new GameObject(typeof(T).Name).AddComponent<T>();
				}
				DontDestroyOnLoad(instance.gameObject);
			}
			return instance;
		}
	}

	/// <summary>
	/// False once the instance is destroyed or removed, so teardown code can skip it.
	/// </summary>
	public static bool IsAlive()
	{
		return instance != null;
	}

	/// <summary>
	/// Forgets the instance; the next read of Instance makes a new one.
	/// </summary>
	protected static void RemoveInstance()
	{
		instance = null;
	}
}
