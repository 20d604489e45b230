using UnityEngine;

public class EndTriggerMusic : MonoBehaviour
{
    bool flag = true;
	public float crossfadeDuration = 2.0f;
    void OnTriggerEnter(Collider actor)
    {
        if (actor.tag == "Player" && flag)
        {
            // Cleared on the first player entry, so later entries do nothing.
            flag = false;
        }
    }
}
