/*
 * Scrolls layered texture and mask offsets: each frame the five public rate vectors are added into
 * private running offsets, which are then written to every material in the list under matching
 * shader property names.
 */
using UnityEngine;

public class LayeredShaderScrollSetup : MonoBehaviour {

	public Material[] affectedMaterials;

	public Vector4 Texture1Offset = new Vector4(0, 0, 0, 0);
	public Vector4 Texture2Offset = new Vector4(0, 0, 0, 0);
	public Vector4 Mask1Offset = new Vector4(0, 0, 0, 0);
	public Vector4 Mask2Offset = new Vector4(0, 0, 0, 0);
	public Vector4 Mask3Offset = new Vector4(0, 0, 0, 0);

	Vector4 _Texture1Offset = new Vector4(0, 0, 0, 0);
	Vector4 _Texture2Offset = new Vector4(0, 0, 0, 0);
	Vector4 _Mask1Offset = new Vector4(0, 0, 0, 0);
	Vector4 _Mask2Offset = new Vector4(0, 0, 0, 0);
	Vector4 _Mask3Offset = new Vector4(0, 0, 0, 0);


	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		// Multiplying by deltaTime makes each public vector a rate per second: a rate of 0.5 adds
		// 0.5 per second of play.
		_Texture1Offset += Texture1Offset * Time.deltaTime;
		_Texture2Offset += Texture2Offset * Time.deltaTime;
		_Mask1Offset += Mask1Offset * Time.deltaTime;
		_Mask2Offset += Mask2Offset * Time.deltaTime;
		_Mask3Offset +=  Mask3Offset * Time.deltaTime;

		// Every material gets identical offsets, so they scroll together.
		for (int i = 0; i < affectedMaterials.Length; i++) {

			Material material = affectedMaterials[i];

			material.SetVector("_Texture1Offset", _Texture1Offset);
			material.SetVector("_Texture2Offset", _Texture2Offset);

			material.SetVector("_Mask1Offset", _Mask1Offset);
			material.SetVector("_Mask2Offset", _Mask2Offset);
			material.SetVector("_Mask3Offset", _Mask3Offset);

		}

	}
}
