/*
 * Tracks resources as long amounts keyed by a type string: reads the current amount, increments
 * spent, earned and bought totals, and overwrites the bought total.
 */
using PBConfig;
using UnityEngine;
using PBGame;
using Assets.Scripts.Services.ConfigProvider.Interfaces;
using Boomlagoon.JSON;

public interface IResourceManager
{
    long GetAmount(string resourceType);
    void IncSpentAmount(string resourceType, long amount);
    void IncEarnedAmount(string resourceType, long amount);
    void IncBoughtAmount(string resourceType, long amount);

    void SetBoughtAmount(string resourceType, long amount);
}
