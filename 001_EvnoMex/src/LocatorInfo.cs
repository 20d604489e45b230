/// <summary>
/// Pairs a GameObject with a rotation and is visible only inside this assembly.
/// </summary>
internal struct LocatorInfo
{
	public UnityEngine.GameObject gameObject;
	public UnityEngine.Quaternion rotation;
}
