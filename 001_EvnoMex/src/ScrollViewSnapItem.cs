using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Attached to each of the button objects in the scroll view snap layout group
/// </summary>
public class ScrollViewSnapItem : MonoBehaviour, IPointerClickHandler 
{
	/// <summary>
	/// Messages the ScrollViewSnapLayoutGroup that this button was pressed for snapping
	/// </summary>
	/// <param name="eventData">Event data.</param>
	public void OnPointerClick(PointerEventData eventData)
	{
		// Sends the message up the hierarchy so a parent layout group can snap to this item; no
		// receiver is required.
		SendMessageUpwards("OnSnapViewItemClicked", this.gameObject);
	}
}
