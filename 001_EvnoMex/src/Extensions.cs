using System.Collections.Generic;
using System.IO;
using UnityEngine;
using PBConfig;

/// <summary>
/// Small helpers, most of them extension methods.
/// </summary>
public static class Extensions
{
	/// <summary>
	/// Depth-first search of the descendants (not the object itself) for one with this name;
	/// null when there is none.
	/// </summary>
	public static GameObject FindInChildren(this GameObject gameObject, string name)
	{
		Transform parent = gameObject.transform;
		for (int i = 0; i < parent.childCount; i++)
		{
			GameObject child = parent.GetChild(i).gameObject;
			if (child.name == name)
			{
				return child;
			}
			GameObject found = child.FindInChildren(name);
			if (found != null)
			{
				return found;
			}
		}
		return null;
	}

	/// <summary>
	/// Copies the rest of source into destination.
	/// </summary>
	public static void CopyTo(this Stream source, Stream destination)
	{
		byte[] buffer = new byte[4096];
		int read;
		while ((read = source.Read(buffer, 0, buffer.Length)) > 0)
		{
			destination.Write(buffer, 0, read);
		}
	}

	/// <summary>
	/// Shuffles the list in place.
	/// </summary>
	public static void Shuffle<T>(this IList<T> list)
	{
		MinoVo.Util.ShuffleList(list);
	}

	/// <summary>
	/// Keeps the list ordered by Priority, lowest first; an entry goes after those of equal
	/// priority, so the last entry is the most important one.
	/// </summary>
	public static void AddSorted(this List<DialogConfig> list, DialogConfig dialogConfig)
	{
		list.Insert(list.FindLastIndex(c => c.Priority <= dialogConfig.Priority) + 1, dialogConfig);
	}

	/// <summary>
	/// The component's CanvasGroup, added when it has none.
	/// </summary>
	public static CanvasGroup GetCanvasGroup(this Component component)
	{
		return Tutorial.GetCanvasGroup(component.gameObject);
	}
}
