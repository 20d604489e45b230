using UnityEngine;

[ExecuteInEditMode]
public class RTIconFacing : MonoBehaviour {	
	// Update is called once per frame
	void Update ()
	{	
		Quaternion rot = Quaternion.identity;
		if (Application.isPlaying == false && Application.isEditor == true)
		{
			#if UNITY_EDITOR
			#if UNITY_4_1 || UNITY_4_2 || UNITY_4_3
			if (UnityEditor.Selection.activeTransform == transform)
			{
				 rot = UnityEditor.SceneView.lastActiveSceneView.camera.transform.rotation;
			}
			#else
			if (UnityEditor.Selection.activeTransform == transform)
			{
				if (UnityEditor.SceneView.lastActiveSceneView != null)
				{
					rot = UnityEditor.SceneView.lastActiveSceneView.camera.transform.rotation;
				}
				else
				{
					rot = UnityEditor.EditorWindow.GetWindow<UnityEditor.SceneView>().camera.transform.rotation;
				}
			}
			#endif
			#endif
		}
		else if (Camera.main)
			rot = Camera.main.transform.rotation;
		
		transform.LookAt(transform.position + rot * Vector3.back, rot * Vector3.up);
	}
}
