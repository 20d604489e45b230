using UnityEngine;

/// <summary>
/// Scene references of the World scene that the tutorial worlds need.
/// </summary>
public class TutorialWorldData : MonoBehaviour
{
	public static TutorialWorldData instance;

	public IslandState mainIslandState;

	void Awake()
	{
		instance = this;
	}

	void OnDestroy()
	{
		instance = null;
	}
}
