using UnityEngine;
using UnityEngine.EventSystems;

namespace RectTransformExtensions
{
	public static class RectTransformPointerExtensions
	{
		/// <summary>
		/// The pointer's position in the rect's local space, seen through the pointer's camera.
		/// </summary>
		public static Vector2 GetLocalPointerPosition(this RectTransform rectTransform, PointerEventData eventData)
		{
			Vector2 localPosition;
			RectTransformUtility.ScreenPointToLocalPointInRectangle(rectTransform, eventData.position, eventData.pressEventCamera, out localPosition);
			return localPosition;
		}
	}
}
