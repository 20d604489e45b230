using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using PBConfig;

/// <summary>
/// The <c>Animal</c> class represents an Animal prefab instance inside a scene.
/// </summary>
public partial class Animal : MonoBehaviour
{
	public AnimalConfig animalConfig;
    public string AnimalUId;
    public string uniqueId;

	/// <summary>
	/// Array of hitbox <c>GameObject</c>s which are used for detection of animal presence on a picture and obstacle tests.	
	/// </summary>
    public GameObject[] Hitboxes;
	
	/// <summary>
	/// GameObject for position of HeadObject
	/// This is used to calculate headPosition; In case this is not set, 
	/// the code will go seearch in the skeleton for a GameObject name LOC_Head
	/// or LOC_Head_Squash, or LOC_Neck
	/// </summary>
	public GameObject HeadObject;
	
	private Transform headTransform;
	

    void Start()
    {
        try
        {
            // First 8 hex digits of a new GUID.
            this.uniqueId = System.Guid.NewGuid().ToString().Substring(0, 8);
			
			IConfig config = ConfigProvider.GetConfig();
			IDictionary animalConfigList = config.Get<AnimalConfig>();

            if (animalConfigList.Contains(AnimalUId))
            {
                this.animalConfig = (AnimalConfig)animalConfigList[AnimalUId];
            }
		}
		catch(Exception e) {
			Debug.LogException(e);
		}
		
		// Order of preference: first "BallReaction"-prefixed child, then LOC_Head,
		// LOC_Head_Squash, LOC_Neck, then the root itself. All four searches always run.
		if (HeadObject == null)
		{
			// Search in the skeleton for LOC_Head
			Transform ballTransform = SearchChildTransformPrefix(transform, "BallReaction");
			Transform locHeadTransform = SearchChildTransform(transform, "LOC_Head");
			Transform locHeadSquashTransform = SearchChildTransform(transform, "LOC_Head_Squash");
			Transform locNeckTransform = SearchChildTransform(transform, "LOC_Neck");
			headTransform = ballTransform ?? locHeadTransform ?? locHeadSquashTransform ?? locNeckTransform ?? transform;
		}
		else
		{
			headTransform = HeadObject.transform;
		}
    }

    /// <summary>
    /// Returns 0 until Start has found a config for AnimalUId.
    /// </summary>
    public int GetPictureXP()
    {
        if (animalConfig == null)
        {
            Debug.LogError(name + " doesn'nt have animal config attached");
            return 0;
        }
        else
        {
            return animalConfig.PictureXP;
        }
    }

	/// <summary>
	/// Gets the head transform as determined from Animal GameObject HeadObject or by skeleton search.
	/// </summary>
	/// <returns>
	/// The head transform.
	/// </returns>
	public Transform GetHeadTransform()
	{
		return headTransform;
	}
	
	/// <summary>
	/// Gets the average world position of animal's hitboxes.
	/// </summary>
	/// <returns>
	/// The hitboxes' average position.
	/// </returns>
	public Vector3 GetHitboxesAvgPosition()
	{
		if (Hitboxes == null || Hitboxes.Length <= 0) 
		{
			// If we don't have hitboxes, return transform's world position
			return transform.position;
		}
		// Unweighted mean of hitbox origins, not collider centres: (0,0,0) and (2,0,4) give
		// (1,0,2).
		Vector3 avgHitboxesPosition = new Vector3(0.0f, 0.0f, 0.0f);
		foreach(GameObject hitbox in Hitboxes)
		{
			avgHitboxesPosition += hitbox.transform.position;
		}
		avgHitboxesPosition /= Hitboxes.Length;
		return avgHitboxesPosition;
	}
	
	/// <summary>
	/// bounds2d and validBounds stay at their defaults unless the whole animal is visible.
	/// </summary>
	public class AnimalHitboxVisibilityInfo
	{
		public BoxCollider hitbox;
		public bool isVisible;
		public bool validBounds;
		public Rect bounds2d;
	}
	
	public class AnimalVisibilityInfo
	{
		public bool isVisible;
		public Rect bounds2d;
		public List<AnimalHitboxVisibilityInfo> hitboxes;
	}
	
	/// <summary>
	/// Calculates the visibility information of animal.
	/// </summary>
	/// <returns>
	/// The visibility info.
	/// </returns>
	/// <param name='planes'>
	/// Planes: must contain 6 planes (frustrum is assumed).
	/// </param>
	/// <param name='mainCamera'>
	/// Main camera.
	/// </param>
	/// <param name='photoColliderLayer'>
	/// Photo collider layer.
	/// </param>
	public AnimalVisibilityInfo CalculateVisibilityInfo(Plane[] planes, Camera mainCamera, int photoColliderLayer)
	{
		AnimalVisibilityInfo visibilityInfo = new AnimalVisibilityInfo();
		visibilityInfo.isVisible = false;
		// The animal counts as visible as soon as any one hitbox is.
		List<AnimalHitboxVisibilityInfo> hitboxesVisibilityInfo = new List<AnimalHitboxVisibilityInfo>(Hitboxes.Length);
		visibilityInfo.hitboxes = hitboxesVisibilityInfo;

		foreach (GameObject hitboxObject in Hitboxes) {
			BoxCollider hitboxCollider = hitboxObject.GetComponent<BoxCollider>();
			AnimalHitboxVisibilityInfo hitboxVisibilityInfo = new AnimalHitboxVisibilityInfo();
			hitboxVisibilityInfo.hitbox = hitboxCollider;
			bool isHitboxVisible = TestHitboxVisibility(hitboxCollider, planes, mainCamera.transform.position, photoColliderLayer);
			hitboxVisibilityInfo.isVisible = isHitboxVisible;
			if(isHitboxVisible)
			{
				visibilityInfo.isVisible = true;
			}
			hitboxesVisibilityInfo.Add(hitboxVisibilityInfo);
		}
		
		// Compute 2d bounds only if animal is visible
		if(visibilityInfo.isVisible)
		{
			// Bounds are then computed for every hitbox, hidden ones included.
			CalculateVisibilityInfoBounds2D(visibilityInfo, mainCamera);
		}

		return visibilityInfo;
	}
	
	/// <summary>
	/// If no hitbox gives valid bounds, min stays +Infinity and max -Infinity, so the rect is not
	/// finite.
	/// </summary>
	private static void CalculateVisibilityInfoBounds2D(
		AnimalVisibilityInfo visibilityInfo, 
		Camera mainCamera)
	{
		List<AnimalHitboxVisibilityInfo> hitboxesVisibilityInfo = visibilityInfo.hitboxes;
		// Flip on right axis to aling world to a DirectX style screen (left bottom corner is (0,0;0,0), right top (1,0;1,0))
		Matrix4x4 flipMatrix = Matrix4x4.TRS(new Vector3(1, -1, 0), Quaternion.identity, new Vector3(1, 1, 1));
		// Align screen coordinates
		Matrix4x4 matrixNDCToScreen = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(0.5f * Screen.width, -0.5f * Screen.height, 1));
		// The translation and scale map NDC x -1..1 to 0..Screen.width and y 1..-1 to
		// 0..Screen.height, so y grows down from the top. With width 800, NDC x 0 becomes 400.
		Matrix4x4 matrixWorldToScreen = matrixNDCToScreen * flipMatrix * mainCamera.projectionMatrix * mainCamera.worldToCameraMatrix;
		Vector2 min = new Vector3(Mathf.Infinity, Mathf.Infinity);
		Vector2 max = new Vector3(Mathf.NegativeInfinity, Mathf.NegativeInfinity);
		List<Vector3> boxVertexes = new List<Vector3>(8);
		foreach (AnimalHitboxVisibilityInfo hitboxVisibilityInfo in hitboxesVisibilityInfo) {
			boxVertexes.Clear();
			Animal.ConcatenateBoxColliderVertexes(boxVertexes, hitboxVisibilityInfo.hitbox, matrixWorldToScreen);
			Rect hitboxBounds2d;
			bool isValidBounds = CalculateVertexes2DBounds(boxVertexes, out hitboxBounds2d);
			hitboxVisibilityInfo.bounds2d = hitboxBounds2d;
			hitboxVisibilityInfo.validBounds = isValidBounds;
			if(isValidBounds)
			{
				min = Vector2.Min(min, hitboxBounds2d.min);
				max = Vector2.Max(max, hitboxBounds2d.max);
			}
		}
		visibilityInfo.bounds2d = new Rect(min.x, min.y, max.x - min.x, max.y - min.y);
	}

	private bool TestHitboxVisibility(BoxCollider hitbox, Plane[] planes, Vector3 cameraPosition, int photoColliderLayer)
	{
		// Test hitbox world position against planes
		Vector3 hitboxWorldPosition = hitbox.transform.TransformPoint (hitbox.center);
		// Only the collider centre is tested, as a 0.1-unit cube.
		Bounds worldPointBound = new Bounds (hitboxWorldPosition, new Vector3 (0.1f, 0.1f, 0.1f));
		
		// If in frustrum
		if (GeometryUtility.TestPlanesAABB (planes, worldPointBound)) {

			Vector3 rayDirection = hitboxWorldPosition - cameraPosition;
			RaycastHit hit;
			if(Physics.Raycast(cameraPosition, rayDirection, out hit, Mathf.Infinity, photoColliderLayer))
			{
				GameObject photoCollider = hit.collider.gameObject;
				
				/// Check if hitbox is responsible of raycasting
				GetRootGameObject grgo = photoCollider.GetComponent<GetRootGameObject>();
				if(grgo != null)
				{
					// The hit counts only when the hit collider's root object is this animal's
					// GameObject.
					if(grgo.RootGO == gameObject)
					{
						Debug.DrawRay(cameraPosition, rayDirection, Color.red, 1.0f);
						return true;
					}
				}
			}
		}
		return false;
	}
	
	public static void ConcatenateBoxColliderVertexes(
		List<Vector3> dstList,
		BoxCollider box,
		Matrix4x4 worldToScreenMat
	)
	{			
		Matrix4x4 matrix = worldToScreenMat * box.transform.localToWorldMatrix;
		// Bits 0, 1 and 2 of i negate x, y and z, giving all 8 corners. Size (2,4,6) gives (1,2,3)
		// for i 0 and (-1,2,-3) for i 5.
		for (int i = 0; i < 8; ++i)
		{
			Vector3 vertex = box.size * 0.5f;
			if ((i & 1) != 0)
				vertex.x *= -1;
			if ((i & 2) != 0)
				vertex.y *= -1;
			if ((i & 4) != 0)
				vertex.z *= -1;
			vertex += box.center;
			// MultiplyPoint divides by w, which applies the perspective divide.
			dstList.Add(matrix.MultiplyPoint(vertex));
		}
	}
	
	/// <summary>
	/// Depth-first, case-insensitive; checks t itself, then returns the first match in child order.
	/// </summary>
	private Transform SearchChildTransform(Transform t, string name)
	{
		if (t.name.ToLower() == name.ToLower())
		{
			return t;
		}
		else
		{
			for (int i = 0; i < t.childCount; i++)
			{
				Transform transformFound = SearchChildTransform(t.GetChild(i), name);
				if (transformFound != null)
				{
					return transformFound;
				}
			}
		}
		return null;
	}
	
	/// <summary>
	/// Unlike the search above, this match is case-sensitive.
	/// </summary>
	private Transform SearchChildTransformPrefix(Transform t, string prefix)
	{
		if (t.name.StartsWith(prefix))
		{
			return t;
		}
		else
		{
			for (int i = 0; i < t.childCount; i++)
			{
				Transform transformFound = SearchChildTransformPrefix(t.GetChild(i), prefix);
				if (transformFound != null)
				{
					return transformFound;
				}
			}
		}
		return null;
	}

	public bool showBoundingBox;
}
