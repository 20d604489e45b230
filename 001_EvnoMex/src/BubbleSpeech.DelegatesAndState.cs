/*
 * Callbacks for a speech bubble ending or being selected, and its display states.
 */
using UnityEngine;
using UnityEngine.UI;

public delegate void BubbleSpeechEnded ();
public delegate void BubbleSpeechSelected ();

internal enum BubbleState {
	IDLE,
	SHOWING_TEXT,
	SHOWING_ICON
}
