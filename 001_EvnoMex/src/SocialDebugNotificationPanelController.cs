/*
 * Shows a reusable notification window with a title, a description and an OK button. Its
 * constructor registers it with SocialDebugController.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class SocialDebugNotificationPanelController : MonoBehaviour 
{
	private SocialDebugNotificationPanelController()
	{
		SocialDebugController.notificationPanel = this;
	}

	public void show(string title, string description, UnityAction onOK = null)
	{
		gameObject.SetActive(true);
		transform.Find("Window/Title").GetComponent<Text>().text = title;
		transform.Find("Window/Description").GetComponent<Text>().text = description;
		Button button = transform.Find("Window/Button").GetComponent<Button>();
		// Clearing earlier listeners stops the callback from a previous show from firing again.
		button.onClick.RemoveAllListeners();
		button.onClick.AddListener(()=>{
			close();
			if(onOK!=null)
				onOK();
		});
	}

	public void close()
	{
		gameObject.SetActive (false);
	}
}
