/*
 * Reacts only to the first player-tagged collider that enters, clearing armed so later entries do
 * nothing.
 */
using UnityEngine;

public class EndTriggerMusic : MonoBehaviour
{
    bool armed = true;
	public float crossfadeDuration = 2.0f;
    void OnTriggerEnter(Collider actor)
    {
        if (actor.tag == "Player" && armed)
        {
            armed = false;
        }
    }
}
