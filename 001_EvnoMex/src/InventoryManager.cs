/*
 * Tracks item counts by string key in the player's inventory dictionary, which it holds by
 * reference, so every change writes straight into it.
 */
using System.Collections.Generic;
using UnityEngine;

public class InventoryManager : IInventoryManager
{
    private IDictionary<string, int> inventory;

    public InventoryManager(IPlayer player)
    {
        this.inventory = player.Inventory;
    }

    public void AddItem(string key, int amount)
    {
        // A missing key starts at 0 so the += below works; adding 5 to an absent key stores 5.
        if (!inventory.ContainsKey(key))
        {
            this.inventory[key] = 0;
        }
        this.inventory[key] += amount;
    }

    // Will deduct or not depend on amount but will return 0 if no item is in the inventory
    public int DecreaseAmount(string key, int amount)
    {
        if (inventory.ContainsKey(key))
        {
            // Clamped at zero and the key is kept: 3 minus 5 stores and returns 0.
            int currentAmount = Mathf.Max(0, inventory[key] - amount);
            this.inventory[key] = currentAmount;
            return currentAmount;
        }
        return 0;
    }

    public int GetItemCount(string key)
    {
        int count = 0;
        this.inventory.TryGetValue(key, out count);
        return count;
    }
}
