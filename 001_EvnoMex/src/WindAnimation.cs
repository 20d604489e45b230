using UnityEngine;

[RequireComponent(typeof(Animator))]
[ExecuteInEditMode]
public class WindAnimation : MonoBehaviour
{
    public AffectedMaterial[] affectedMaterials;
    public Vector4 values;

	// Use this for initialization
	void Start ()
    {
        
	}
	
	// Update is called once per frame
	void Update ()
    {
        
        for(int i = 0; i < affectedMaterials.Length; i++)
        {
            Material material = affectedMaterials[i].material;
            // The Vector4 is passed as a colour, so xyzw reach _GrassWind as rgba, in edit mode
            // too.
            material.SetColor("_GrassWind", values);
        }
        
	}
}
