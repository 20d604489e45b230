/*
 * Each frame, writes oscillating wind colours to `_Wind` and `_GrassWind` on every listed
 * material. Null entries are logged as errors and skipped.
 */
using UnityEngine;

[System.Serializable]
public class AffectedMaterial
{
    public Material material;
}

public class WindSetup : MonoBehaviour {

	public Material[] affectedMaterials;

	public Vector4 Wind = new Vector4(0.85f, 0.075f, 0.4f, 0.5f);
	public float WindFrequency = 0.75f;
	public float GrassWindFrequency = 1.5f;

	void Start () {
	
	}
	
	void Update () {
		// `realtimeSinceStartup` ignores `timeScale`, so wind keeps moving while the game is
		// paused. The sine lies in [-1, 1], so with the default `Wind` the red channel swings
		// between -0.85 and 0.85.
		Vector4 tempWind = (Wind * Mathf.Sin(Time.realtimeSinceStartup * WindFrequency));
		Color tempWindColor = tempWind;
		// Alpha is reset to the unscaled `Wind.w`, so only RGB oscillate.
		tempWindColor.a = Wind.w;

		Vector4 tempGrassWind = (Wind * Mathf.Sin(Time.realtimeSinceStartup * GrassWindFrequency));
		Color tempGrassWindColor = tempGrassWind;
		tempGrassWindColor.a = Wind.w;

		for (int i = 0; i < affectedMaterials.Length; i++) {
			Material material = affectedMaterials[i] as Material;

			if (material != null) {
				material.SetColor("_Wind", tempWindColor);
				material.SetColor("_GrassWind", tempGrassWindColor);
			} else {
				Debug.LogError("Missing material in WindSetup");
			}
		}
	}
}
