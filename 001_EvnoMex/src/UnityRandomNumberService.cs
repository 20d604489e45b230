using UnityEngine;

/// <summary>
/// IRandomNumberService on Unity's generator: float ranges include max, int ranges exclude it.
/// </summary>
public class UnityRandomNumberService : IRandomNumberService
{
	public float Range(float min, float max)
	{
		return Random.Range(min, max);
	}

	public int Range(int min, int max)
	{
		return Random.Range(min, max);
	}
}
