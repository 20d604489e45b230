using UnityEngine;
using TouchScript;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// A button that tracks how hard the pointer pressing it is pushed and reports pressure changes and clicks
/// </summary>
public class PressureButton : MonoBehaviour, IPointerDownHandler, IPointerClickHandler 
{
	public delegate void PressureChanged(PressureButton button);
	public event PressureChanged OnPressureChanged;

	public delegate void ButtonClickDelegate();
	public event ButtonClickDelegate OnButtonClick;

	private int pointerId;
	private bool isTrackingPointer;

	private float pressure;
	private float normalizedPressure;

	public float GetPressure()
	{
		return pressure;
	}
	
	public float GetNormalizedPressure()
	{
		return normalizedPressure;
	}

	void Awake()
	{
		// Make sure TouchSpy is turned on
		TouchSpy.Instance.Nop();
	}

	void Update()
	{
		float oldPressure = pressure;

		if (isTrackingPointer)
		{
			// Find the pointer that is tracking this button:
			
			if (pointerId == -1)
			{
				// This is a mouse click, use left mouse button state to see if this button has been released
				if (Input.GetMouseButton(0))
				{
					Vector3 buttonPosition = this.transform.InverseTransformPoint(Input.mousePosition);
					
					// With a mouse we don't have pressure, so just calculate how hard the mouse is pressed relative to the screen
					
					pressure = (buttonPosition.y / Screen.height) * 10.0f;
					normalizedPressure = pressure / 10.0f;
				}
				else
				{
					isTrackingPointer = false;
					pressure = 0.0f;
					normalizedPressure = 0.0f;
				}
			}
			else
			{
				// This is a touch, check through the current touches:

				bool found = false;

				int touchCount = Input.touchCount;
				for (int i = 0; i < touchCount; i ++)
				{
					Touch touch = Input.GetTouch(i);

					if (touch.fingerId == pointerId)
					{
						// This is the touch tracking our button, so record its level:

						if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
						{
							// Touch force comes from TouchSpy, which is why Awake touches
							// TouchSpy.Instance so it exists before the first press.
							TouchSpy.UnityTouchData data = TouchSpy.Instance.GetTouchDataForFingerId(pointerId);

							// A maxForce of zero means the device reports no pressure; that touch
							// is treated as gone so the division below never divides by zero.
							if (data.maxForce > 0.0f)
							{
								found = true;

								pressure = data.force;
								normalizedPressure = pressure / data.maxForce;
							}
						}

						break;
					}
				}
				
				// When the finger has ended, been cancelled or gives no pressure, tracking stops
				// and pressure returns to zero.
				if (!found)
				{
					isTrackingPointer = false;
					pressure = 0.0f;
					normalizedPressure = 0.0f;
				}
			}
		}


		// Listeners are told only when the raw pressure changes, not on every frame.
		if (oldPressure != pressure && OnPressureChanged != null)
		{
			OnPressureChanged(this);
		}

	}
	
	public void OnPointerDown(PointerEventData eventData)
	{
		// Only the first pointer is tracked; other presses are ignored until that pointer is
		// released.
		if (!isTrackingPointer)
		{
			pointerId = eventData.pointerId;
			isTrackingPointer = true;
		}
	}
	
	public void OnPointerClick(PointerEventData eventData)
	{
		if (OnButtonClick != null)
		{
			OnButtonClick();
		}
	}
}
