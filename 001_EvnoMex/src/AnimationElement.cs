/*
 * Serializable data holder, so Unity can save and edit these fields.
 */
using UnityEngine;
[System.Serializable]
public class AnimationElement {
    public GameObject go;
    public float delay;
    public bool waitForPreviousEnd;
    public bool disableUntilPlay;
    public bool setTrigger;
    public string triggerName;
}
