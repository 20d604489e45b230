/// <summary>
/// Serializable struct that pairs a locator string with a float weight and a flag that locks
/// rotation to the Y axis.
/// </summary>
[System.Serializable]
public struct LocatorWeight 
{
	public string locator;
	public float weight;
	public bool lockRotationToYAxis;
}
