/*
 * Plays the AudioSource on the first player-tagged collider that enters, then clears armed so it
 * never plays again.
 */
using UnityEngine;

public class TriggerMusic : MonoBehaviour
{
    bool armed = true;
    void OnTriggerEnter(Collider actor)
    {
        if (actor.tag == "Player" && armed)
        {
            AudioSource audio = actor.GetComponent<AudioSource>();
 
            audio.Play();
            armed = false;
        }
    }

}
