/*
 * An EventSystem subclass that adds nothing beyond the base constructor.
 */
using UnityEngine.EventSystems;

public class BBBEventSystem : EventSystem
{
	public BBBEventSystem ():base()
	{
		
	}
}
