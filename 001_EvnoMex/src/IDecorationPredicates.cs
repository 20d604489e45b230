/*
 * Decoration query giving the hours since the last decoration purchase.
 */
using UnityEngine;

public interface IDecorationPredicates {

	uint HoursSinceLastPurchasedDeco { get; }
}
