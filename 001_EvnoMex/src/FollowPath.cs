/*
 * Moves its transform along a named GoSpline by jumping a GoTween to an explicit time each frame,
 * instead of letting the tween play on its own. The speed comes from speedCurve evaluated at the
 * fractional segment if the curve has keys; otherwise it comes from per-segment records, with
 * defaultSpeed as the fallback. Ping-pong reverses direction at either end, and StopMovement and
 * ResumeMovement pause and resume the movement.
 */
using UnityEngine;
using System.Collections.Generic;
using RalraNia;


/// <summary>
/// Sets the speed for one segment index; used only when speedCurve has no keys.
/// </summary>
[System.Serializable]
public class SpeedRecord
{
    public int segment;
    public float speed;
} 
public class FollowPath : MonoBehaviour
{

    public bool lookAtNextNode = false;
	public string pathName;
	public bool pingPong = false;
	public float defaultSpeed = 1.0f;

    private float playerSpeed = 1.0f;
    protected float speedMultipler = 1.0f;


    [HideInInspector]
    public SpeedRecord[] speeds;
    /// <summary>
    /// Filled in Awake only when no speed curve is used; a segment number that appears twice in
    /// speeds makes Dictionary.Add throw.
    /// </summary>
    private Dictionary<int, float> segmentSpeeds = new Dictionary<int, float>();
    public AnimationCurve speedCurve;


    protected GoTweenConfig tweenConfig;
	protected GoSpline tweenPath;
    protected GoTween tween;
	protected float pathPosition;
    private bool stopMovement = false;


    private bool usingSpeedCurve;
    protected float pathLength;
    protected float pathTime;

    protected bool reverse = false;


    protected virtual void Awake()
    {
        usingSpeedCurve = speedCurve != null && speedCurve.length > 0;
        if (!usingSpeedCurve)
        {
            foreach (SpeedRecord speed in speeds)
            {
                int segment = speed.segment;
                segmentSpeeds.Add(segment, speed.speed);
            }

        }

    }

    protected virtual void Start()
	{
		tweenPath = new GoSpline(pathName);
		tweenPath.buildPath();
    
		pathLength = tweenPath.PathLength;
		Debug.Log("Total path length:" + pathLength);

		// pathPosition is measured in tween time, from 0 to pathTime. For example, a length of 20
		// and defaultSpeed of 2 give a pathTime of 10, which is covered in 5 seconds at speed 2.
		pathTime = pathLength / defaultSpeed;

        if (lookAtNextNode)
        {
            tweenConfig = new AutoGoTweenConfig().autoPositionPath(tweenPath, false, GoLookAtType.NextNode);
        }
        else
        {
            tweenConfig = new GoTweenConfig().positionPath(tweenPath, false);
        }
        
		tween = new GoTween(transform, pathTime, tweenConfig);
        // Keeps the tween after it reaches the end, so later goTo calls, such as the return trip
        // in ping-pong, still have a tween to drive.
        tween.autoRemoveOnComplete = false;

        reverse = false;
	}

	// Update is called once per frame
	protected virtual void Update()
	{
        if (stopMovement) {
            return;
        }
		playerSpeed = GetCurrentSpeed();

        if (reverse) {
            playerSpeed = -playerSpeed;
        } 

		// speedMultipler is protected so subclasses can scale movement without changing the
		// segment speeds.
		pathPosition += playerSpeed * speedMultipler * Time.deltaTime;
        if (pingPong)
        {
            // Direction flips once the position overshoots an end, and the clamp below pins it
            // there. For example, a position of 10.2 with pathTime 10 sets reverse and is clamped
            // to 10, and the next frames move it back toward 0.
            if (!reverse && pathPosition > pathTime)
            {
                reverse = true;
            }
            if (reverse && pathPosition < 0) {
                reverse = false;
            }
        }
        // Without pingPong, the clamp holds the mover at whichever end it reached.
        pathPosition = Mathf.Clamp(pathPosition, 0, pathTime);

		tween.goTo(pathPosition);
	}

    private float GetCurrentSpeed()
    {
        float speed = defaultSpeed;
        if (speedCurve != null && speedCurve.length > 0)
        {
            // The curve's input is the fractional segment index, so its keys are placed in segment
            // units.
            float curPosition = tweenPath.currentSegmentFloat;
            speed = speedCurve.Evaluate(curPosition);
        }
        else
        {
            int curPosition = tweenPath.currentSegment;
            if (segmentSpeeds.ContainsKey(curPosition))
            {
                speed = segmentSpeeds[curPosition];
            }
        }
        return speed;
    }

    public void StopMovement()
    {
        stopMovement = true;
    }

    public void ResumeMovement()
    {
        stopMovement = false;
    }

    /// <summary>
    /// Divides the fractional segment by the node count minus three and rounds the result to a
    /// percentage. For example, 2.5 with 8 nodes gives 2.5 / 5 = 0.5, which returns 50.
    /// </summary>
    public int GetPercentagePath()
    {
        float curPosition = tweenPath.currentSegmentFloat;
        int pointCount = tweenPath.nodes.Count - 3;
        float pathRatio = curPosition / pointCount;
        return System.Convert.ToInt32(pathRatio * 100);
    }
}
