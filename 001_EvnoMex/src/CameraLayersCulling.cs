/*
 * Builds Unity's per-layer cull distance table from inspector entries and applies it once to the
 * main camera in Awake.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

[Serializable]
public class LayerCulling
{
    public LayerMask Mask;
    public int Distance;
}

public class CameraLayersCulling : MonoBehaviour
{

	public List<LayerCulling> layerDistances;
	// Use this for initialization
	void Awake ()
	{
        var distances = new float[32];
        foreach (var layerDist in layerDistances)
        {
            for (int i = 0; i < 32; i++)
            {
                uint shift = 1u << i;
                if ((layerDist.Mask.value & shift) != 0)
                {
                    // A layer named in several masks takes the distance of the last entry. Layers
                    // in no mask keep 0, which Unity treats as the camera's far plane.
                    distances[i] = layerDist.Distance;
                }
            }
        }
        Camera.main.layerCullDistances = distances;
	}
	
	void Start () { }
}
