/*
 * Declares an empty property attribute with no data or behavior.
 */
using UnityEngine;

public class UniqueIdentifierAttribute : PropertyAttribute {
}
