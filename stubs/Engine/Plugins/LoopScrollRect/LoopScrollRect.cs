// Stand-in for LoopScrollRect (UGUI infinite scroll). Its cell prefab comes from scene data, which is
// not rebuilt here: ClearCells removes the content's cells, RefillCells creates none.
using UnityEngine;
using UnityEngine.UI;

public abstract class LoopScrollRect : ScrollRect
{
	public int totalCount;

	public void ClearCells()
	{
		if (content == null) return;
		for (int i = content.childCount - 1; i >= 0; i--) Destroy(content.GetChild(i).gameObject);
	}

	public void RefillCells(int offset = 0) { }
}

public class LoopHorizontalScrollRect : LoopScrollRect { }
public class LoopVerticalScrollRect : LoopScrollRect { }
