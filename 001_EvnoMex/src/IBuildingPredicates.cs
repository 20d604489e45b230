/*
 * Per-building query giving the unsigned count of hours since the last upgrade.
 */
using UnityEngine;

public interface IBuildingPredicates {

	uint HoursSinceLastUpgrade { get; }
}
