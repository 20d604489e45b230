/*
 * Scrolls a material's texture offset at uvAnimationRate units per second.
 */
using UnityEngine;

public class ScrollingUVs : MonoBehaviour {  
    public int materialIndex = 0;
    public Vector2 uvAnimationRate = new Vector2( 1.0f, 0.0f );
    public string textureName = "_MainTex";

    private Vector2 uvOffset = Vector2.zero;

    void LateUpdate() 
    {
        // The offset keeps growing while the renderer is disabled, so the texture reappears
        // further along.
        uvOffset += ( uvAnimationRate * Time.deltaTime );
        if (renderer.enabled) 
        {
            renderer.materials[ materialIndex ].SetTextureOffset( textureName, uvOffset );
        }
    }
}
