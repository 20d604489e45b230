using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A HUD counter that runs up or down to the number it is given.
/// </summary>
public class MultiDigitTickerController : MonoBehaviour
{
	public Text numberText;
	/// <summary>
	/// Seconds an animated change takes.
	/// </summary>
	public float tickTime = 1f;

	private long shownNumber;
	private long targetNumber;
	private float tickSpeed;

	public void SetNumber(long number, bool animate)
	{
		targetNumber = number;
		if (!animate)
		{
			shownNumber = number;
			numberText.text = MinoVo.Util.FormatCurrency(number);
		}
		// Numbers per second, so every change takes tickTime whatever its size.
		tickSpeed = Mathf.Abs(targetNumber - shownNumber) / tickTime;
	}

	void Update()
	{
		if (shownNumber != targetNumber)
		{
			long step = (long)Mathf.Max(1f, tickSpeed * Time.deltaTime);
			shownNumber = shownNumber < targetNumber ? System.Math.Min(shownNumber + step, targetNumber) : System.Math.Max(shownNumber - step, targetNumber);
			numberText.text = MinoVo.Util.FormatCurrency(shownNumber);
		}
	}
}
