/*
 * Turns a head bone toward a target GameObject and back through a state machine that LateUpdate
 * advances each frame. Look starts the LOOK state, which eases the head toward the target along
 * speedCurve. TRACK then follows the target at a fixed rate, WAIT holds the pose, and RETURN eases
 * the head back to identity and raises OnFinishLookAt. ConfigureLocator, SetExtraLocators,
 * SetAnimationSpeedCurve and a target must all be set before Look. Extra locators copy a weighted
 * share of the head's rotation, and an optional animator layer is faded in and out alongside the
 * head.
 */
using System.Collections.Generic;
using UnityEngine;

public class AnimalSmoothLookAt : MonoBehaviour
{
    public delegate void FinishLookAt();
    /// <summary>
    /// Raised from LateUpdate once RETURN brings the head within 1 degree of identity and the state
    /// drops to IDLE.
    /// </summary>
    public event FinishLookAt OnFinishLookAt;

    /// <summary>
    /// Per-second Slerp factor for TRACK; it is multiplied by Time.deltaTime each frame.
    /// </summary>
    float trackingRate = 0.0f;

    float returnRate = 0.0f;

    float lookAtTime = 0.0f;
    float trackingTime = 0.0f;
    float returnTime = 0.0f;

    /// <summary>
    /// Seconds spent in the current state; every state change resets it to 0.
    /// </summary>
    float counter = 0.0f;

    /// <summary>
    /// Half-angle of the look cone in degrees. Vector3.Angle never returns more than 180, so the
    /// default of 360 lets any target position pass CanLook.
    /// </summary>
    float maxAngleRotation = 360;

    bool isLooking = false;

    GameObject target;

    GameObject headLocator;
    GameObject neckLocator;

    Vector3 initialForward;

    private LookStates state = LookStates.IDLE;

    /// <summary>
    /// Apply and Reset iterate this list without a null check, so SetExtraLocators must run before
    /// the head moves. An empty list is allowed.
    /// </summary>
    private List<LocatorWeight> locators = null;

    /// <summary>
    /// Maps each configured locator to the child object found for it and a snapshot of that
    /// object's world rotation.
    /// </summary>
    Dictionary<LocatorWeight, LocatorInfo> locatorsGameObject = new Dictionary<LocatorWeight, LocatorInfo>();

    /// <summary>
    /// Maps the LOOK progress (counter / lookAtTime) to a Slerp fraction. It is evaluated without a
    /// null check, so it must be set before LOOK runs.
    /// </summary>
    AnimationCurve speedCurve;

    /// <summary>
    /// The head's local rotation when Look succeeded; the LOOK blend starts from here.
    /// </summary>
    Quaternion startRotation;
    Vector3 startDirection;

    Animator animator;

    /// <summary>
    /// Animator layer index that is faded only when HasMaskLayer is true.
    /// </summary>
    static int STEADY_HEAD_LAYER = 1;

    /// <summary>
    /// Lerp state for the layer fade. It is reset to 0 on each switch so the next fade starts over.
    /// </summary>
    float layerWeight = 0.0f;

    float layerBlendingRate;

    /// <summary>
    /// When true, animator must exist; Start fetches it from this GameObject.
    /// </summary>
    public bool HasMaskLayer { set; get; }

    void Start()
    {
        animator = this.gameObject.GetComponent<Animator>();
    }

    public void SetMaxAngleRotation(float angle)
    {
        maxAngleRotation = angle;
    }

    public void SetAnimationSpeedCurve(AnimationCurve speedCurve)
    {
        this.speedCurve = speedCurve;
    }

    /// <summary>
    /// Stores the list and resolves each locator name to a child transform. A name that is not
    /// found is logged and gets no dictionary entry. A duplicate entry overwrites the earlier one.
    /// </summary>
    public void SetExtraLocators(List<LocatorWeight> locators)
    {
        this.locators = locators;

        foreach(LocatorWeight locatorWeight in locators)
        {
            Transform locatorTransform = FindRecursive(locatorWeight.locator);
            if (locatorTransform == null)
            {
                Debug.LogError("Can't find Locator: " + locatorWeight.locator + " for: " + this.gameObject.name);
                continue;
            }

            LocatorInfo locatorGameObj = new LocatorInfo();
            locatorGameObj.gameObject = locatorTransform.gameObject;
            locatorGameObj.rotation = locatorTransform.rotation;

            locatorsGameObject[locatorWeight] = locatorGameObj;
        }
    }

    /// <summary>
    /// Must run before Look. For each locator name that is not found, the error is logged and the
    /// previous head or neck value is kept.
    /// </summary>
    public void ConfigureLocator(string locator, string baseNeckLocator)
    {
        Transform locatorTransform = FindRecursive(locator);
        if (locatorTransform == null)
        {
            Debug.LogError("Can't find Head Locator " + this.gameObject.name);
        }
        else
        {
            headLocator = locatorTransform.gameObject;
        }

        locatorTransform = FindRecursive(baseNeckLocator);
        if (locatorTransform == null)
        {
            Debug.LogError("Can't find Base Neck Head Locator " + this.gameObject.name);
        }
        else
        {
            neckLocator = locatorTransform.gameObject;
        }
    }

    /// <summary>
    /// Stores all timings and rates, even when it then refuses. Returns false without changing
    /// state if there is no head or CanLook rejects the target. The layer weight is not reset here.
    /// </summary>
    public bool Look(float trackingRate, float lookAtTime, float trackingTime, float returnTime, float returnRate, float blendingRate)
    {
        // cant lookat if the head locator is missign
        if(headLocator == null)
        {
            Debug.LogError("Can't find Head Locator " + this.gameObject.name);
            return false;
        }

        this.trackingRate = trackingRate;
        this.lookAtTime = lookAtTime;
        this.trackingTime = trackingTime;
        this.returnTime = returnTime;
        this.returnRate = returnRate;
        layerBlendingRate = blendingRate;

        isLooking = CanLook();

        if (isLooking)
        {
            counter = 0;
            state = LookStates.LOOK;

            // Captured so the LOOK Slerp starts from the current pose and does not jump.
            startRotation = headLocator.transform.localRotation;
        }

        return isLooking;
    }

    public void SetPlayerTarget()
    {
        if(Camera.main != null)
        {
            target = Camera.main.gameObject;
        }
    }

    public void SetTarget(GameObject target)
    {
        this.target = target;
    }

    /// <summary>
    /// Has no effect while IDLE. From LOOK, TRACK or WAIT it jumps straight to RETURN.
    /// </summary>
    public void ForceReset()
    {
        if (state == LookStates.IDLE)
             return;

        counter = 0;

        // Makes RETURN's 1 - layerWeight fade start from a layer weight of almost 1.
        layerWeight = 0.0f;

        state = LookStates.RETURN;
    }

    /// <summary>
    /// LateUpdate runs after the Animator has posed the bones, so the rotations written here
    /// replace the animated head pose for this frame.
    /// </summary>
    void LateUpdate()
    {
        if (target == null || headLocator == null)
            return;

        switch (state)
        {
            case LookStates.LOOK:
                {
                    Vector3 direction = target.transform.position - headLocator.transform.position;
                    float distance = direction.magnitude;
                    // The distance check keeps Quaternion.LookRotation away from a near-zero
                    // vector.
                    bool canLook = (CanLook() && (distance > 0.001f));

                    if (HasMaskLayer)
                    {
                        // Exponential approach: each frame closes deltaTime × blendingRate of the
                        // remaining gap to 1.
                        layerWeight = Mathf.Lerp(layerWeight, 1, Time.deltaTime * layerBlendingRate);

                        animator.SetLayerWeight(STEADY_HEAD_LAYER, layerWeight);
                    }

                    counter += Time.deltaTime;

                    if (canLook)
                    {
                        // Example: lookAtTime 2 and counter 0.5 give lookT 0.25, and the curve
                        // value at 0.25 becomes the Slerp fraction.
                        float lookT = counter / lookAtTime;

                        float speedGest = speedCurve.Evaluate(lookT);

                        Quaternion targetWorldRotation = Quaternion.LookRotation(direction);
                        // Converts the world look rotation into the head parent's space, because
                        // it is written to localRotation.
                        Quaternion targetLookat = Quaternion.Inverse(headLocator.transform.parent.rotation) * targetWorldRotation;

                        // Quaternion.Slerp clamps its fraction to 0..1, so curve values above 1
                        // hold the head at the target.
                        Quaternion finalRotation = Quaternion.Slerp(startRotation, targetLookat, speedGest);

                        ApplyExtraLocatorsRotation(finalRotation);

                        headLocator.transform.localRotation = finalRotation;

                        // Check if we have already tracked the target and change state to track
                        if (IsTracking())
                        {
                            // Once the head faces the target, the layer is held fully on and the
                            // fade value restarts for RETURN.
                            if (HasMaskLayer)
                            {
                                layerWeight = 0;
                                animator.SetLayerWeight(STEADY_HEAD_LAYER, 1);
                            }

                            counter = 0;
                            state = LookStates.TRACK;
                        }
                    }
                    else
                    {
                        // The target left the cone or sits on the head, so LOOK is abandoned for
                        // WAIT.
                        if (HasMaskLayer)
                        {
                            layerWeight = 0;
                            animator.SetLayerWeight(STEADY_HEAD_LAYER, 1);
                        }

                        counter = 0;
                        state = LookStates.WAIT;
                    }
                }
                break;

            case LookStates.TRACK:
                {
                    bool canLook = CanLook();

                    // Example: trackingRate 5 at deltaTime 0.02 moves the head 10% of the
                    // remaining way each frame.
                    float trackRate = trackingRate * Time.deltaTime;

                    counter += Time.deltaTime;
                    if (canLook)
                    {
                        Vector3 direction = target.transform.position - headLocator.transform.position;
                        Quaternion targetWorldRotation = Quaternion.LookRotation(direction);
                        Quaternion targetLookat = Quaternion.Inverse(headLocator.transform.parent.rotation) * targetWorldRotation;

                        Quaternion finalRotation = Quaternion.Slerp(headLocator.transform.localRotation, targetLookat, trackRate);

                        ApplyExtraLocatorsRotation(finalRotation);

                        headLocator.transform.localRotation = finalRotation;
                    }
                    else
                    {
                        // After this, the trackingTime check below sees counter 0, so the state
                        // stays WAIT.
                        counter = 0;
                        state = LookStates.WAIT;
                    }

                    if (counter >= trackingTime)
                    {
                        counter = 0;
                        state = LookStates.WAIT;
                    }
                }
                break;

            case LookStates.WAIT:
                {
                    // WAIT leaves the head where it is; after returnTime seconds, ForceReset
                    // starts RETURN.
                    counter += Time.deltaTime;
                    if (counter >= returnTime)
                        ForceReset();
                }
                break;

            case LookStates.RETURN:
                {
                    // Same per-frame fraction scheme as TRACK, aimed at identity instead of the
                    // target.
                    float returnC = returnRate * Time.deltaTime;

                    Quaternion finalRotation = Quaternion.Slerp(headLocator.transform.localRotation, Quaternion.identity, returnC);

                    ResetExtraLocatorsRotation(returnC);

                    headLocator.transform.localRotation = finalRotation;

                    if (HasMaskLayer)
                    {
                        layerWeight = Mathf.Lerp(layerWeight, 1, Time.deltaTime * layerBlendingRate);
                        // layerWeight rises toward 1, so the applied layer weight falls toward 0.
                        animator.SetLayerWeight(STEADY_HEAD_LAYER, 1 - layerWeight);
                    }


                    // The Slerp only approaches identity, so a 1-degree threshold ends RETURN. The
                    // pose is then snapped exactly.
                    if (Quaternion.Angle(headLocator.transform.localRotation, Quaternion.identity) <= 1f)
                    {
                        // Reset locators
                        ResetExtraLocatorsRotation(1);

                        headLocator.transform.localRotation = Quaternion.identity;

                        state = LookStates.IDLE;
                        counter = 0;

                        if (HasMaskLayer)
                        {
                            animator.SetLayerWeight(STEADY_HEAD_LAYER, 0);
                        }

                        if (OnFinishLookAt != null)
                            OnFinishLookAt();
                    }
                }
                break;
        }
    }


    /// <summary>
    /// Logs the world Euler rotation of every extra locator.
    /// </summary>
    void DebugLocators()
    {
        foreach (LocatorWeight locatorWeight in locators)
        {
            LocatorInfo locatorGO = locatorsGameObject[locatorWeight];
            GameObject extraLocator = locatorGO.gameObject;

            Debug.Log(extraLocator.name + " rot: " + extraLocator.transform.rotation.eulerAngles);
        }
    }

    /// <summary>
    /// Refreshes each stored rotation snapshot from the locator's current world rotation.
    /// </summary>
    void UpdateLocatorsInfoRotation()
    {
        foreach (LocatorWeight locatorWeight in locators)
        {
            LocatorInfo locatorGO = locatorsGameObject[locatorWeight];
            GameObject extraLocator = locatorGO.gameObject;

            locatorGO.rotation = extraLocator.transform.rotation;
        }
    }

    /// <summary>
    /// Eases each extra locator toward identity by rate; a rate of 1 snaps it there.
    /// </summary>
    void ResetExtraLocatorsRotation(float rate)
    {
        foreach (LocatorWeight locatorWeight in locators)
        {
            LocatorInfo locatorGO = locatorsGameObject[locatorWeight];
            GameObject extraLocator = locatorGO.gameObject;

            extraLocator.transform.localRotation = Quaternion.Slerp(extraLocator.transform.localRotation, Quaternion.identity, rate);

        }
    }

    /// <summary>
    /// Gives every extra locator the given head rotation scaled by its weight, as its local
    /// rotation.
    /// </summary>
    void ApplyExtraLocatorsRotation(Quaternion lookRot)
    {
        foreach (LocatorWeight locatorWeight in locators)
        {
            LocatorInfo locatorGO = locatorsGameObject[locatorWeight];
            GameObject extraLocator = locatorGO.gameObject;


            // Example: weight 0.5 applies half of the head's turn; weight 0 leaves the locator at
            // identity.
            Quaternion rot = Quaternion.Slerp(Quaternion.identity, lookRot, locatorWeight.weight);

            if (locatorWeight.lockRotationToYAxis)
            {
                // Keeps only the yaw, so this locator turns left and right but never tilts.
                rot = Quaternion.Euler(new Vector3(0, rot.eulerAngles.y, 0));
            }

            extraLocator.transform.localRotation = rot;
        }
    }

    /// <summary>
    /// Requires neckLocator. Returns false with no target, otherwise whether the target lies inside
    /// the maxAngleRotation cone.
    /// </summary>
    bool CanLook()
    {
        if (target == null)
            return false;

        // rotation × inverse(localRotation) gives the neck parent's rotation. The cone therefore
        // follows the body, not the animated neck.
        Vector3 animalForwardDir = (neckLocator.transform.rotation * (Quaternion.Inverse(neckLocator.transform.localRotation)) * Vector3.forward);
        Vector3 playerAnimalDir = target.transform.position - neckLocator.transform.position;

        var angle = Vector3.Angle(playerAnimalDir, animalForwardDir);

        return (angle < maxAngleRotation);
    }

    /// <summary>
    /// A dot product above 0.9 means the head forward is within about 26 degrees of the target
    /// direction.
    /// </summary>
    bool IsTracking()
    {
        Vector3 dirPlayer = target.transform.position - headLocator.transform.position;
        float dot = Vector3.Dot(headLocator.transform.forward, dirPlayer.normalized);

        return (dot > 0.9f);
    }


    /// <summary>
    /// Returns the first transform named exactly name, searching this object and its active
    /// children in hierarchy order, or null.
    /// </summary>
    Transform FindRecursive(string name)
    {
        Transform[] childrenT = this.transform.GetComponentsInChildren<Transform>();

        foreach (Transform child in childrenT)
        {
            if (child.gameObject.name.Equals(name))
            {
                return child;
            }
        }

        return null;
    }

    /// <summary>
    /// Draws the neck forward (blue), the direction to the target (red), the two cone edges (black)
    /// and the head forward (green).
    /// </summary>
    void OnDrawGizmos()
    {
        if (target != null && neckLocator != null)
        {           
            Vector3 animalForwardDir = (neckLocator.transform.rotation * (Quaternion.Inverse(neckLocator.transform.localRotation)) * Vector3.forward);
            Vector3 playerAnimalDir = target.transform.position - neckLocator.transform.position;

            // Cone edges are rotated about world Y only, so they show the horizontal limits.
            Quaternion rot = Quaternion.Euler(0, maxAngleRotation, 0);
            Vector3 leftMaxDir = rot * animalForwardDir;

            rot = Quaternion.Euler(0, -maxAngleRotation, 0);
            Vector3 rightMaxDir = rot * animalForwardDir;


            //forward dir
            Gizmos.color = Color.blue;
            Gizmos.DrawRay(neckLocator.transform.position, animalForwardDir * 5);

            // to player dir
            Gizmos.color = Color.red;
            Gizmos.DrawRay(neckLocator.transform.position, playerAnimalDir * 5);

            //border rots dirs
            Gizmos.color = Color.black;
            Gizmos.DrawRay(neckLocator.transform.position, leftMaxDir*7);
            Gizmos.DrawRay(neckLocator.transform.position, rightMaxDir*7);

            //neck bone: forward
            Gizmos.color = Color.green;
            Gizmos.DrawRay(headLocator.transform.position, headLocator.transform.forward * 7);
        }
    }

}
