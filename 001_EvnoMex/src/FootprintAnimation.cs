/*
 * Scrolls footprint textures each frame. LateUpdate tints material and applies one vertical offset
 * to it and to the locked material loaded in Start. It then advances the offset by scrollSpeed per
 * second and wraps it into 0..1.
 */
using UnityEngine;

public class FootprintAnimation : MonoBehaviour
{
    public Material material;
    public Color color;
    public float scrollSpeed = 0.3f;

    private float offset;
    private FootprintEffectMaterials materials;

    private void Start()
    {
        materials = (Resources.Load("FootprintEffectMaterials") as GameObject).GetComponent<FootprintEffectMaterials>();
    }

    private void LateUpdate()
    {
        var lockedMaterial = materials.LockedMaterial;

        material.color = color;
        material.mainTextureOffset = new Vector2(0, offset);
        lockedMaterial.mainTextureOffset = new Vector2(0, offset);

        offset += Time.deltaTime * scrollSpeed;
        if (offset > 1) //大于1后，偏移方向似乎会变
            --offset;
        if (offset < 0)
            ++offset;
    }
}
