using UnityEngine;

// stand-alone iris wipe controller that doesn't calculate its own animations. So all smarts are provided by external sources.
public class IrisWipeV3Controller : MonoBehaviour {

	/// <summary>
	/// irisSize is set from outside each frame; this class only maps it to objects and shader
	/// values.
	/// </summary>
	public Material irisMaterial;
	public GameObject iris;
	public GameObject blackbg;

	public float irisSize = 0.5f;

	private void LateUpdate()
	{
		if (irisSize >= 1) {
			// set to circle of equal to screen size, don't render blackbg
			blackbg.SetActive(false);
			iris.SetActive(false);
		} else if (irisSize <= 0) {
			// no iris, render blackbg only
			blackbg.SetActive(true);
			iris.SetActive(false);
		} else {
			// any interpolation in between? we need iris shader
			blackbg.SetActive(false);
			iris.SetActive(true);

			float borderSize = irisMaterial.GetFloat("_BorderSize");
			float borderSizeAdjusted = irisSize * (borderSize + (new Vector2(Screen.width, Screen.height).magnitude / Screen.width));

			// Aspect is fixed at 1 here, unlike the V2 controller, which passes height over width.
			irisMaterial.SetFloat("_AspectRatio", 1);
			irisMaterial.SetFloat("_IrisSize", borderSizeAdjusted);
		}

	}

}
