/*
 * Switches a mesh between barren and normal material sets, and plays a timed reveal. After a
 * delay, the transition materials' _Radius grows until the normal look returns. In parallel, a
 * decorations object is shown with temporary barren-style copies of its materials, whose _Radius
 * also grows before the originals are restored and hidden objects are re-enabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BarrenLook : MonoBehaviour
{
	public Material[] barrenMaterials;

	public Material[] transitionMaterials;

	public Material[] normalMaterials;

	public Material barrenDecosMaterial;

	private MeshRenderer meshRenderer;

	private float animationSpeed = 25f;

	private float animationMaxRadius = 120f;

	private float animationDecosOffset = -30f;

	private void Awake()
	{
		meshRenderer = GetComponent<MeshRenderer>();
		meshRenderer.materials = normalMaterials;
	}

	public void SetBarren(bool barren)
	{
		if (barren)
		{
			meshRenderer.materials = barrenMaterials;
		}
		else
		{
			meshRenderer.materials = normalMaterials;
		}
	}

	public void AnimateTransition(GameObject decos, GameObject[] hiddenGameObjects, float delay)
	{
		StartCoroutine(AnimateCoroutine(delay));
		StartCoroutine(BarrenDecosTransitionRoutine(decos, hiddenGameObjects, delay));
	}

	private IEnumerator AnimateCoroutine(float delay)
	{
		yield return new WaitForSeconds(delay);
		if (transitionMaterials != null && transitionMaterials.Length > 0)
		{
			meshRenderer.materials = transitionMaterials;
			float radius = -1f;
			// Radius grows from -1 to 120 at 25 units per second, about 4.8 seconds, then the
			// normal materials go back on; with no transition materials it switches straight to
			// normal after the delay.
			while (radius < animationMaxRadius)
			{
				radius += Time.deltaTime * animationSpeed;
				foreach (Material material in transitionMaterials)
				{
					material.SetFloat("_Radius", radius);
				}
				yield return null;
			}
		}
		meshRenderer.materials = normalMaterials;
	}

	private IEnumerator BarrenDecosTransitionRoutine(GameObject decos, GameObject[] hiddenGameObjects, float delay)
	{
		// When no barren decos material is set, the routine ends at once, so decos are not
		// activated and hidden objects stay hidden.
		if (barrenDecosMaterial == null)
		{
			yield break;
		}
		yield return new WaitForSeconds(delay);
		decos.SetActive(true);
		MeshRenderer[] renderers = decos.GetComponentsInChildren<MeshRenderer>(true);
		List<Material> originalMaterials = new List<Material>(renderers.Length);
		Dictionary<Material, Material> materialMap = new Dictionary<Material, Material>();
		int colorPropertyId = Shader.PropertyToID("_Color");
		foreach (MeshRenderer renderer in renderers)
		{
			Material mat = renderer.sharedMaterial;
			originalMaterials.Add(mat);
			Material newMat = null;
			// One copy is made per distinct shared material, keeping its color (when it has
			// _Color), main texture, offset and scale, and that copy is reused for every renderer
			// that shares the material.
			if (!materialMap.ContainsKey(mat))
			{
				newMat = new Material(barrenDecosMaterial);
				if (mat.HasProperty(colorPropertyId))
				{
					newMat.color = mat.color;
				}
				newMat.mainTexture = mat.mainTexture;
				newMat.mainTextureOffset = mat.mainTextureOffset;
				newMat.mainTextureScale = mat.mainTextureScale;
				materialMap.Add(mat, newMat);
			}
			else
			{
				newMat = materialMap[mat];
			}
			renderer.sharedMaterial = newMat;
		}
		Dictionary<Material, Material>.ValueCollection animatedMaterials = materialMap.Values;
		float radius = animationDecosOffset;
		// Starting at -30, this loop runs about 6 seconds, longer than the mesh transition.
		while (radius < animationMaxRadius)
		{
			radius += Time.deltaTime * animationSpeed;
			foreach (Material material in animatedMaterials)
			{
				material.SetFloat("_Radius", radius);
			}
			yield return null;
		}
		int oldMaterialsIndex = 0;
		// Originals are restored in the same renderer order they were recorded in.
		foreach (MeshRenderer renderer in renderers)
		{
			renderer.sharedMaterial = originalMaterials[oldMaterialsIndex++];
		}
		if (hiddenGameObjects != null)
		{
			foreach (GameObject go in hiddenGameObjects)
			{
				go.SetActive(true);
			}
		}
	}
}
