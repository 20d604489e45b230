/*
 * Yes-or-no dialog where both buttons close it, and Yes then fires OnYesClicked once and drops its
 * subscribers.
 */
using UnityEngine;
using MinoVo;

public class ConfirmWindowController : WindowController {

	public delegate void YesClicked();
	public event YesClicked OnYesClicked;

	public void No(){
		Close();
	}

	public void Yes(){
		Close();
		if(OnYesClicked != null){
			OnYesClicked();
			OnYesClicked = null;
		}
	}

}
