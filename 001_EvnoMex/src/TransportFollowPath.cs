/*
 * Moves a transport along a named GoKit spline between the midpoint of the path and the end nearer
 * a parking lot. MoveTo and MoveFrom each reset the arrival flag and build the tween through
 * SetupGoKit, then set direction, start time and target. Update advances the base path follower
 * until the target is reached and raises OnReachDestination.
 */
using UnityEngine;

public class TransportFollowPath : FollowPath
{
    public delegate void ReachDestination();
    public event ReachDestination OnReachDestination;

    private Vector3 parkingPosition;
    private Vector3 destinationPos;
    private Vector3 firstPosition;
    private Vector3 lastPosition;
    private Vector3 spawnPosition;
    private float spawnPathTime;
    private bool reachDestination;
    private bool isPathForward;
    private string builtPathName;
    private IParkingLotState builtParking;
    
    /// <summary>
    /// Empty overrides stop the base setup from running, so the path is built only in SetupGoKit.
    /// </summary>
    protected override void Awake()
    {

    }

    protected override void Start()
    {

    }

    protected override void Update()
    {
        if (!reachDestination) {
            base.Update();
            Vector3 position = gameObject.transform.position;
            // The squared-distance threshold of 10 means arrival within about 3.16 units of the
            // target.
            reachDestination = (position - destinationPos).sqrMagnitude < 10;
            // The event fires once per move because reachDestination stays true until the next
            // MoveTo or MoveFrom.
            if (reachDestination && OnReachDestination != null) OnReachDestination();
        }
    }

    public void SetNewPathName(string pathName) {
        this.pathName = pathName;
    }

    /// <summary>
    /// This call places the transport at the path midpoint and heads it toward the end nearest the
    /// parking. When the path's start is nearer the parking, it runs in reverse toward
    /// firstPosition.
    /// </summary>
    public void MoveTo(IParkingLotState parking) {
        reachDestination = false;
        SetupGoKit(parking);
        pathPosition = spawnPathTime;
        reverse = isPathForward;
        gameObject.transform.position = spawnPosition;
        if (reverse) destinationPos = firstPosition;
        else destinationPos = lastPosition;
    }

    /// <summary>
    /// This call starts at the end nearest the parking and runs back to the midpoint. For example,
    /// if the start is nearer, it runs forward from time 0; otherwise it runs in reverse from
    /// pathTime.
    /// </summary>
    public void MoveFrom(IParkingLotState parking) {
        reachDestination = false;
        SetupGoKit(parking);
        reverse = !isPathForward;
        pathPosition = reverse ? pathTime : 0;
        destinationPos = spawnPosition;
    }

    private void SetupGoKit(IParkingLotState parking) {
        // Built once per path name and parking; later calls with the same pair reuse it.
        if (tweenPath != null && pathName == builtPathName && parking == builtParking) {
            return;
        }
        builtPathName = pathName;
        builtParking = parking;
        // Build a Path & Tween
        tweenPath = new GoSpline(pathName, false);
        tweenPath.buildPath();
        pathLength = tweenPath.PathLength;
        pathTime = pathLength / defaultSpeed;

        if (lookAtNextNode) {
            tweenConfig = new GoTweenConfig().positionPath(tweenPath, false, GoLookAtType.NextPathNode);
        }
        else {
            tweenConfig = new GoTweenConfig().positionPath(tweenPath);
        }

        tween = new GoTween(transform, pathTime, tweenConfig);
        tween.autoRemoveOnComplete = false;
        reverse = false;

        parkingPosition = parking.gameObject.transform.position;
        firstPosition = tweenPath.getPointOnPath(0.0f);
        lastPosition = tweenPath.getPointOnPath(1.0f);
        float lastDist = Vector3.Distance(parkingPosition, lastPosition);
        float firstDist = Vector3.Distance(parkingPosition, firstPosition);
        // The path counts as forward when its start point lies closer to the parking than its end
        // point.
        isPathForward = firstDist < lastDist;

        // Both branches give 0.5, so the transport spawns at the spline midpoint. For example,
        // pathLength 40 and defaultSpeed 4 give pathTime 10 and spawnPathTime 5.
        float iniTime = isPathForward ? 0.5f : 0.5f;

        spawnPosition = tweenPath.getPointOnPath(iniTime);
        spawnPathTime = pathTime * iniTime;
    }
    
}
