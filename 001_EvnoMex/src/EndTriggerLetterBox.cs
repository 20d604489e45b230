using UnityEngine;

public class EndTriggerLetterBox : MonoBehaviour
{
    bool armed = true;
    void OnTriggerEnter(Collider actor)
    {
        
        
        if (actor.tag == "Player" && armed)
        {
			// armed stays true in this class, so each player entry raises the event again.
			NotificationCenter.TriggerOnLevelLetterBox(); 
            
        }
    }
}
