using UnityEngine;

/// <summary>
/// Drives every listed proxy from one Update, so proxies act only when this manager ticks them, in
/// array order.
/// </summary>
public class AnimationProxiesManager : MonoBehaviour
{
	public AnimationProxy[] proxies;
	
	void Awake()
	{
	}
	
	void Start()
	{
	}
	
	// Update is called once per frame
	void Update()
	{
		foreach(AnimationProxy proxy in proxies)
		{
			proxy.Tick();
		}
	}
}
