using UnityEngine;

public class TransparentNearCamera : MonoBehaviour
{
    // Minimal distance, when object is becoming transparent
    public float minDistance = 20.0f;

    // Distance, when renderer is becoming disable in meters
    public float distanceToDisable = 15.0f;

    // Material for transparency. set it in inspector
    public Material transparentMaterial;

    // Renderer with material
    public Renderer renderer;
    
    /// <summary>
    /// Squared thresholds let Update compare against sqrMagnitude without a square root each frame.
    /// </summary>
    private float distanceSqrt;
    private float distanceToDisableSqrt;
    
    // Nearest camera
    private Camera camera;
    
    // Maintained transparency
    private bool isTransparent;
    
    // Maintained disable 
    private bool isDisabled;

    // Variable for update
    private float currentSqrtDistance;
    
    // Normal material (saved in awake, traced in inspector)
    private Material normalMaterial;

    void Awake()
    {
        distanceSqrt = minDistance * minDistance;
        distanceToDisableSqrt = distanceToDisable * distanceToDisable;

        // Find main camera
        camera = Camera.main;
        isTransparent = false;
        isDisabled = false;
        // Reading renderer.material makes a per-object material instance, which is kept for
        // swapping back.
        normalMaterial = renderer.material;
    }
    
	// Use this for initialization
	void Start()
    {
	}

    // Update is called once per frame
    void Update()
    {
        // Camera.main is cached in Awake, so a camera created or switched later is not followed.
        currentSqrtDistance = (transform.position - camera.transform.position).sqrMagnitude;
        
        // Check is it close enough to camera
        if (currentSqrtDistance < distanceSqrt && !isTransparent)
        {
            SwapToTransparent();
        }
        else if(currentSqrtDistance > distanceSqrt && isTransparent)
        {
            SwapToNormal();
        }

        // Disabling and fading only apply while the transparent material is on.
        if (!isTransparent) return;

        // Between distanceToDisable and minDistance the object fades; nearer than
        // distanceToDisable it is hidden outright.
        if (currentSqrtDistance < distanceToDisableSqrt && !isDisabled)
        {
            SetRendererStatus(false);
        }
        else if (currentSqrtDistance > distanceToDisableSqrt)
        {
            if (isDisabled)
            {
                SetRendererStatus(true);
            }

            UpdateTransparency();
        }
    }
    
    void OnDestroy()
    {
    }

    private void SetRendererStatus(bool state)
    {
        renderer.enabled = state;
        isDisabled = !state;
    }

    // Swaps material to transparent one
    private void SwapToTransparent()
    {
        renderer.material = transparentMaterial;
        isTransparent = true;
    }

    // Swaps material to normal one
    private void SwapToNormal()
    {
        renderer.material = normalMaterial;
        isTransparent = false;
        if (isDisabled)
        {
            SetRendererStatus(true);
        }
    }

    // Fades out the object when getting closer to camera
    private void UpdateTransparency()
    {
        // Alpha is the ratio of squared distances, so it falls off quadratically; at 10 with
        // minDistance 20, alpha is 100/400 = 0.25.
        float alpha = Mathf.Clamp01(currentSqrtDistance / distanceSqrt);
        Color color = renderer.material.color;
        color.a = alpha;
        renderer.material.color = color;
    }
}
