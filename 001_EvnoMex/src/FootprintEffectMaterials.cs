/*
 * Holds the unlocked and locked materials shared by footprint components.
 */
using UnityEngine;

public class FootprintEffectMaterials : MonoBehaviour
{
    public Material UnlockedMaterial;
    public Material LockedMaterial;
}
