using UnityEngine;

public enum GUIAnchor { //Had to use this to get around Axis in Unity

	/// <summary>
	/// Only the four corners; there is no centre or edge anchor.
	/// </summary>
	LowerLeft,
	LowerRight,
	TopLeft,
	TopRight
}
