using UnityEngine;

public class TriggerMusic : MonoBehaviour
{
    bool flag = true;
    void OnTriggerEnter(Collider actor)
    {
        if (actor.tag == "Player" && flag)
        {
            // The AudioSource comes from the entering player's object, not this trigger.
            AudioSource audio = actor.GetComponent<AudioSource>();
 
            audio.Play();
            flag = false;
        }
    }

}
