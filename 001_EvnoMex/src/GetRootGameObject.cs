using UnityEngine;

/// <summary>
/// Put on colliders so a hit can be traced to the object they belong to; RootGO is set in the
/// prefab.
/// </summary>
public class GetRootGameObject : MonoBehaviour
{
	public GameObject RootGO;
}
