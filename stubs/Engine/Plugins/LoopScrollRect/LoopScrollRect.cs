// Stand-in for LoopScrollRect (UGUI infinite scroll): no layout or recycling. RefillCells makes all totalCount cells
// at once from the prefab that the scene names (prefabSource, loaded by Resources) and sends each its index
// (ScrollCellIndex); with no prefab set it makes none. ClearCells removes the content's cells.
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class LoopScrollPrefabSource
{
	public string prefabName;
}

public abstract class LoopScrollRect : ScrollRect
{
	public LoopScrollPrefabSource prefabSource;
	public int totalCount;

	public void ClearCells()
	{
		if (content == null) return;
		for (int i = content.childCount - 1; i >= 0; i--) Destroy(content.GetChild(i).gameObject);
	}

	public void RefillCells(int offset = 0)
	{
		GameObject prefab = prefabSource == null || prefabSource.prefabName == null ? null : Resources.Load(prefabSource.prefabName) as GameObject;
		for (int i = 0; prefab != null && i < totalCount; i++) {
			GameObject cell = (GameObject)Instantiate(prefab);
			cell.transform.SetParent(content, false);
			cell.SendMessage("ScrollCellIndex", i);
		}
	}
}

public class LoopHorizontalScrollRect : LoopScrollRect { }
public class LoopVerticalScrollRect : LoopScrollRect { }
