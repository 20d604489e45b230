/*
 * Scrolls ocean texture offsets and wave phases at per-layer speeds. `Start` zeroes every
 * position. Each `Update` advances a position by its speed times `deltaTime` and wraps it with
 * `Modulo`, so the values stay small however long the scene runs. Texture offsets wrap into [0, 1)
 * and the wave and wiggle phases into [0, 2π). The results go to each material in
 * `affectedMaterials`, and the wiggle phase goes to `wiggleMaterial` when it is assigned.
 */
using UnityEngine;

public class WorldOceanAnimation : MonoBehaviour
{
    public Vector2 MainTexSpeed = new Vector2(0, 0);
    public Vector2 MaskSpeed = new Vector2(0, 0);
    public Vector2 MaskbSpeed = new Vector2(0, 0);
    public Vector2 Mask2Speed = new Vector2(0, 0);
    public Vector2 Mask3Speed = new Vector2(0, 0);
    public Vector4 WaveSpeeds = new Vector4(0, 0, 0, 0);

    Vector2 MainTexPos;
    Vector2 MaskPos;
    Vector2 MaskbPos;
    Vector2 Mask2Pos;
    Vector2 Mask3Pos;
    Vector4 WavePos;

    public float WiggleSpeed;
    float WigglePos;

    public Material[] affectedMaterials;
    public Material wiggleMaterial;

    void Start()
    {
        MainTexPos = Vector2.zero;
        MaskPos = Vector2.zero;
        MaskbPos = Vector2.zero;
        Mask2Pos = Vector2.zero;
        Mask3Pos = Vector2.zero;
        WavePos = Vector4.zero;
        WigglePos = 0.0f;
    }

    void Update()
    {
        MainTexPos = VecModulo(MainTexPos + MainTexSpeed * Time.deltaTime, 1);
        MaskPos = VecModulo(MaskPos + MaskSpeed * Time.deltaTime, 1);
        MaskbPos = VecModulo(MaskbPos + MaskbSpeed * Time.deltaTime, 1);
        Mask2Pos = VecModulo(Mask2Pos + Mask2Speed * Time.deltaTime, 1);
        Mask3Pos = VecModulo(Mask3Pos + Mask3Speed * Time.deltaTime, 1);
        // Each of the four wave components wraps on its own, so 7.0 becomes about 0.717.
        WavePos = VecModulo(WavePos + WaveSpeeds * Time.deltaTime, 2 * Mathf.PI);
        WigglePos = Modulo(WigglePos + WiggleSpeed * Time.deltaTime, 2 * Mathf.PI);

        foreach (Material material in affectedMaterials)
        {
            material.SetTextureOffset("_MainTex", MainTexPos);
            material.SetTextureOffset("_MaskTex", MaskPos);
            material.SetTextureOffset("_MaskbTex", MaskbPos);
            material.SetTextureOffset("_Mask2Tex", Mask2Pos);
            material.SetTextureOffset("_Mask3Tex", Mask3Pos);
            material.SetVector("_WaveOffs", WavePos);
        }
        
        if (wiggleMaterial != null)
        {
            wiggleMaterial.SetFloat("_WiggleOffset", WigglePos);
        }
    }

    static float Modulo(float a, float n)
    {
        // Floor-based modulo stays non-negative for a positive `n`, even when `a` is negative,
        // unlike C# `%`. Modulo(-0.25, 1) = -0.25 - (-1)·1 = 0.75, so negative speeds still give
        // offsets in range.
        return a - Mathf.Floor(a / n) * n;
    }

    static Vector2 VecModulo(Vector2 vec, float n)
    {
        return new Vector2(Modulo(vec.x, n), Modulo(vec.y, n));
    }

    /// <summary>
    /// The `Vector4` overload serves `WavePos`, applying the same wrap to each component.
    /// </summary>
    static Vector4 VecModulo(Vector4 vec, float n)
    {
        return new Vector4(Modulo(vec.x, n), Modulo(vec.y, n), Modulo(vec.z, n), Modulo(vec.w, n));
    }
}
