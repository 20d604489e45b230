/*
 * Scrolls ocean shader textures: each frame, per-second speeds scaled by the frame time are added
 * to accumulated offsets, which are then written to five vector properties on every listed
 * material.
 */
using UnityEngine;

public class OceanScrollSetup : MonoBehaviour {

    public UnityEngine.Material[] affectedMaterials = null;

    /// <summary>
    /// Public vectors are speeds in units per second, not offsets.
    /// </summary>
    public UnityEngine.Vector4 MainTexOffset = new UnityEngine.Vector4(0, 0, 0, 0);
    public UnityEngine.Vector4 MaskOffset = new UnityEngine.Vector4(0, 0, 0, 0);
    public UnityEngine.Vector4 MaskbOffset = new UnityEngine.Vector4(0, 0, 0, 0);
    public UnityEngine.Vector4 Mask2Offset = new UnityEngine.Vector4(0, 0, 0, 0);
    public UnityEngine.Vector4 Mask3Offset = new UnityEngine.Vector4(0, 0, 0, 0);

    /// <summary>
    /// Running offsets start at zero and keep growing while speeds are non-zero.
    /// </summary>
    UnityEngine.Vector4 _MainTexOffset = new UnityEngine.Vector4(0, 0, 0, 0);
    UnityEngine.Vector4 _MaskOffset = new UnityEngine.Vector4(0, 0, 0, 0);
    UnityEngine.Vector4 _MaskbOffset = new UnityEngine.Vector4(0, 0, 0, 0);
    UnityEngine.Vector4 _Mask2Offset = new UnityEngine.Vector4(0, 0, 0, 0);
    UnityEngine.Vector4 _Mask3Offset = new UnityEngine.Vector4(0, 0, 0, 0);

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Example: with MainTexOffset (0.1, 0, 0, 0) and a 0.02 s frame, x grows by 0.002,
        // reaching about 0.1 after one second.
        _MainTexOffset += MainTexOffset * UnityEngine.Time.deltaTime;
        _MaskOffset += MaskOffset * UnityEngine.Time.deltaTime;
        _MaskbOffset += MaskbOffset * UnityEngine.Time.deltaTime;
        _Mask2Offset += Mask2Offset * UnityEngine.Time.deltaTime;
        _Mask3Offset += Mask3Offset * UnityEngine.Time.deltaTime;
         
        // Expects affectedMaterials to be assigned, since its default is null.
        for (int i = 0; i < affectedMaterials.Length; ++i)
        {
            var mat = affectedMaterials[i];
            // All five properties are set on each material, so every renderer using these
            // materials scrolls together.
            mat.SetVector("_MainTexOffset", _MainTexOffset);
            mat.SetVector("_MaskOffset", _MaskOffset);
            mat.SetVector("_MaskbOffset", _MaskbOffset);
            mat.SetVector("_Mask2Offset", _Mask2Offset);
            mat.SetVector("_Mask3Offset", _Mask3Offset);
        }
	}
}
