using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Moves this transform along a GoSpline by advancing a path distance manually each frame instead
/// of letting the tween run on its own clock.
/// </summary>
public class GoKitTween : MonoBehaviour
{
    [System.Serializable]
    public struct SpeedRecord
    {
        public int segment;
        public float speed;
    }

    [HideInInspector]
    public bool isLooping;

    [HideInInspector]
    public bool isPingPong;

    [HideInInspector]
    public string pathName;

    [HideInInspector]
    public float defaultSpeed = 1.0f;

    [HideInInspector]
    public List<SpeedRecord> speeds = null;

    [HideInInspector]
    public int startingNode = 1;

    public bool lookAtNextNode = true;

    [HideInInspector]
    public float speedMultipler = 1.0f;

    [HideInInspector]
    public AnimationCurve speedCurve;


    GoTweenConfig tweenConfig;
    GoSpline tweenPath;

    GoTween tween;

    float pathPosition = 0f;
    float playerSpeed = 1.0f;

    bool stopMovement = true;

    float pathLength = 0.0f;
    float pathTime = 0.0f;

    Dictionary<int,float> segmentSpeeds = new Dictionary<int,float>();

    bool usingSpeedCurve = false;

    public void SetSpeedCurve(AnimationCurve curve)
    {
        speedCurve = curve;
    }

    public void SetSpeedSegments(List<SpeedRecord> newSpeedRecords)
    {
        segmentSpeeds.Clear();
        
        // A non-empty curve takes precedence, so segment records are then ignored and the
        // dictionary stays empty.
        usingSpeedCurve = (speedCurve != null && speedCurve.length > 0);

        if (newSpeedRecords == null)
            return;

        // We have speed curve
        if (usingSpeedCurve)
            return;

        // Else go for segments
        foreach (SpeedRecord speedRecord in newSpeedRecords)
        {
            int key = speedRecord.segment;
            // Add throws on a duplicate segment number, leaving the segments added so far.
            segmentSpeeds.Add(key, speedRecord.speed);
        }

        speeds = newSpeedRecords;
    }

    public void ConfigureGoKit(List<Vector3> nodes = null)
    {
        if (startingNode < 1)
        {
            stopMovement = true;
            Debug.LogError("StartingNode is < 1");
            return;
        }

        // Construct curve of path
        // Option to instantiate from nodes or the tween name
        if (nodes != null)
        {
            tweenPath = new GoSpline(nodes);
        }
        else
        {// pathName should be serialized
            tweenPath = new GoSpline(pathName);
        }

        // For the starting node, we want to skip the start of the spline
        // So we need to reconstruct the spline with the subset of points from n to last
        if (startingNode > 1)
        {
            // startingNode is 1-based. For example, 10 nodes with startingNode 3 takes nodes at
            // index 2 to 9, which is 8 nodes.
            var subnodes = tweenPath.nodes.GetRange(startingNode - 1, tweenPath.nodes.Count - startingNode + 1);
            tweenPath = new GoSpline(subnodes);
        }

        // build needs to be called after point modification
        tweenPath.buildPath();

        // Calculate time needed for tween
        pathLength = tweenPath.PathLength;
        // defaultSpeed 0 divides to infinity. For example, a path of length 20 at speed 4 gives a
        // duration of 5.
        pathTime = pathLength / defaultSpeed;
		
        // Tweenable configuration setup
        if (lookAtNextNode)
            tweenConfig = new GoTweenConfig().positionPath(tweenPath, false, GoLookAtType.NextTarget);
        else
            tweenConfig = new GoTweenConfig().positionPath(tweenPath, false, GoLookAtType.None);
        
        if (isLooping)
        {
            tweenConfig.setIterations(-1, GoLoopType.RestartFromBeginning);
        }
        
        if (isPingPong)
        {
            // Applied after looping, so when both are set PingPong wins.
            tweenConfig.setIterations(-1, GoLoopType.PingPong);
        }

        // Setup tweening according to configuration and time
        tween = new GoTween(transform, pathTime, tweenConfig);

        // Keeps the tween alive so goTo can keep driving it after reaching the end.
        tween.autoRemoveOnComplete = false;

        // set starting position
        pathPosition = 0;
    }

    public void StopMovement()
    {
        // Movement starts stopped, so ResumeMovement is required after ConfigureGoKit.
        stopMovement = true;
    }

    public void ResumeMovement()
    {
        stopMovement = false;
    }

    void Update()
    {
        if (stopMovement)
            return;
        
        playerSpeed = GetCurrentSpeed();

        // Update the path position based on current speed
        pathPosition += playerSpeed * speedMultipler * Time.deltaTime;

        // Keep tweening
        tween.goTo(pathPosition);
    }

    public Vector3 GetNextPosition()
    {
        // Predicts one frame ahead using the last computed speed and this frame's deltaTime.
        return tweenPath.getPointOnPath(pathPosition + (playerSpeed * speedMultipler * Time.deltaTime));
    }

    // Use the following to wait for tweening to fisnish
    public IEnumerator WaitForCompletion()
    {
        yield return StartCoroutine(tween.waitForCompletion());
    }

    // Runtime gizmos
    public void OnDrawGizmosSelected()
    {
        if (tweenPath == null)
            return;

		Gizmos.color = Color.blue;
        tweenPath.drawGizmos(50);
    }

    private float GetCurrentSpeed()
    {
        float speed = defaultSpeed;

        if (null != speedCurve && speedCurve.length > 0)
        {
            float floatingSegment = tweenPath.currentSegmentFloat;

            // The curve is sampled by the fractional segment index, not by time or distance.
            speed = speedCurve.Evaluate(floatingSegment);
        }
        else
        {//use INT segments
            int currentSegment = tweenPath.currentSegment;

            if (segmentSpeeds.ContainsKey(currentSegment))
            {
                speed = segmentSpeeds[currentSegment];
            }
        }

        return speed;
    }
}
