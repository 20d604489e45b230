/*
 * On Awake, statically batches every object tagged "Static" under a new "StaticParent" child of
 * this object.
 */
using UnityEngine;

public class RuntimeStaticBatch : MonoBehaviour {

	void Awake () {
	    // Gather objects for static batching
	    GameObject[] goArray = GameObject.FindGameObjectsWithTag("Static");
	    var parent = new GameObject("StaticParent");
	    parent.transform.SetParent(this.transform, false);
	    
	    StaticBatchingUtility.Combine(goArray, parent);
	}
}
