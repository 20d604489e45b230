/*
 * Recomputes the orient and point constraints each LateUpdate, but only while this object's
 * renderer is visible to some camera. The visibility callbacks toggle the flag, and Awake clears
 * it. Orient constraints are computed before point constraints, and null arrays or entries are
 * skipped.
 */
using UnityEngine;

public class MayaConstraintsHandler : MonoBehaviour {
    
    public OrientConstraint[] OrientConstraints;
    public PointConstraint[] PointConstraints;

    private bool updateConstraints;
    
    void Awake() {
        updateConstraints = false;
    }
    
    void Start () {
        
    }

    /// <summary>
    /// LateUpdate runs after every Update, so the constraints read targets already moved this
    /// frame.
    /// </summary>
    void LateUpdate() {
        if (updateConstraints) {
            if (OrientConstraints != null) {
                foreach(OrientConstraint oc in OrientConstraints) {
                    if(oc != null) {
                        oc.Compute();
                    }
                }
            }
            
            if (PointConstraints != null) {
                foreach (PointConstraint pc in PointConstraints) {
                    if (pc != null) {
                        pc.Compute();
                    }
                }
            }
        }
    }
    
    void OnBecameVisible() {
        updateConstraints = true;
    }
    
    void OnBecameInvisible() {
        updateConstraints = false;
    }
}
