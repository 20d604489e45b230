/*
 * A popup that shows why a level is locked, appears at a given anchored position and hides on
 * Close.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectLockedController : MonoBehaviour {

	public Text lockedReasonText;

	// Use this for initialization
	void Awake () {
		rectTransform = this.transform as RectTransform;
		GameObject obj = Resources.Load<GameObject>("ModalBackground_P");
		// The modal background becomes the first child, so it draws behind the popup's content. It
		// is ignored by layout and closes the popup when clicked.
		modalBackground = Instantiate(obj) as GameObject;
		LayoutElement layoutElement = modalBackground.AddComponent<LayoutElement>();
		layoutElement.ignoreLayout = true;
		modalBackground.transform.SetParent(this.gameObject.transform, false);
		modalBackground.transform.SetSiblingIndex(0);
		modalBackground.GetComponent<Button>().onClick.AddListener(() => {
			Close();
		});
	}

	RectTransform rectTransform;
	GameObject modalBackground;
	// Update is called once per frame
	void Update () {
	
	}

	public void SetReason(string reason) {
		lockedReasonText.text = reason;
	}

	public void ShowAt(Vector2 position) {
		gameObject.SetActive(true);
		// Activation comes first so that Awake has run and set rectTransform before it is used,
		// even if the popup started inactive.
		rectTransform.anchoredPosition = position;
	}	

	public void Close() {
		gameObject.SetActive(false);
	}
}
