/*
 * Item counts keyed by string, with methods to add, to decrease (returning an int), and to read.
 */
using UnityEngine;

public interface IInventoryManager
{
	void AddItem(string key, int amount);

	int DecreaseAmount(string key, int amount);

	int GetItemCount(string key);
}
