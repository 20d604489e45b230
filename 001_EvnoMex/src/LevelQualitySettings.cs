/*
 * Switches a level to a lower-quality look on demand: SetLowQuality gives each listed material its
 * paired shader, then deactivates each listed object.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelQualitySettings : MonoBehaviour {

    [System.Serializable]
    public class LowQualityShader
    {
        public UnityEngine.Material material;
        public UnityEngine.Shader shader;
    }

    public List<GameObject> disableObjects;
    public List<LowQualityShader> lowQualityShaders;

	public void SetLowQuality()
    {
        if( lowQualityShaders != null )
        {
            foreach (LowQualityShader item in lowQualityShaders)
            {
                // This changes the material itself, so every renderer sharing it is affected, and
                // nothing here restores the old shader.
                item.material.shader = item.shader;
            }
        }
        if( disableObjects != null )
        {
            foreach (GameObject item in disableObjects)
            {
                item.SetActive(false);
            }
        }
	}
}
