/*
 * Read-only collect settings: a currency type and parallel lists of times and amounts.
 */
using System.Collections.Generic;

namespace PBConfig
{
    public interface ICollectConfig
    {
        string CollectCurrencyType { get; }
        List<float> CollectTimes { get; }
        List<long> CollectAmounts{get; }
    }
}
