/*
 * Draws a rounded-rectangle footprint outline. On Start the mesh is built from width and height,
 * using the static radius, line width and UV density, each times its per-instance scale. SetLocked
 * swaps the renderer's shared material between locked and unlocked, loading the material holder on
 * first use.
 */
using UnityEngine;

public class FootprintEffect : MonoBehaviour
{
    public float width = 6;
    public float height = 6;
    public float lineWidthScale = 1;
    public float radiusScale = 1;
    public float uvDensityScale = 1;

    private static float radius = 1.5f;
    private static float lineWidth = 0.75f;
    private static float uvDensity = 0.3f;
    private static int mcornerVerts = 6;
    private FootprintEffectMaterials materials;

    private void Start()
    {
        UpdateMesh();
    }

    private void UpdateMesh()
    {
        GetComponent<MeshFilter>().mesh = FootprintMeshGenerator.MakeFootprintMesh(width, height, radius * radiusScale, lineWidth * lineWidthScale, mcornerVerts, uvDensity * uvDensityScale);
    }

    public void SetLocked(bool locked)
    {
        LoadMaterials();
        GetComponent<Renderer>().sharedMaterial = locked ? materials.LockedMaterial : materials.UnlockedMaterial;
    }

    private void LoadMaterials()
    {
        if (null == materials)
        {
            materials = (Resources.Load("FootprintEffectMaterials") as GameObject).GetComponent<FootprintEffectMaterials>();
        }
    }
}
