using UnityEngine;

public class EndTriggerIrisWipe : MonoBehaviour
{
    bool flag = true;
    void OnTriggerEnter(Collider actor)
    {
        
        
        if (actor.tag == "Player" && flag)
        {
			// flag stays true in this class, so each player entry raises the event again.
			NotificationCenter.TriggerOnLevelEnded(); 
            
        }
    }
}
