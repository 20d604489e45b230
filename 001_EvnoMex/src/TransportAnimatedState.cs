using System.Collections;
using UnityEngine;

public class TransportAnimatedState : TransportState
{
    // Animator, for opening of the doors.
    public Animator animator;

    /// <summary>
    /// Требуемое время для посадки на парковку.
    /// </summary>
    public float landingTime = 1f;

    /// <summary>
    /// Требуемое время для вылета с парковки.
    /// </summary>
    public float takeoffTime = 1f;

    /// <Summary>
    /// Initialize script.
    /// </summary>
    protected override void Awake()
    {
    }

    // Use this for initialization
    void Start()
	{
    }

    void OnDestroy()
    {
    }

    /// <summary>
    /// Посадит летательную машину на стоянку. Опирается на кэшированное ранее определенное
    /// соответствие позиции из UML и парковочного места. Имя парковочного места передается
    /// в качестве параметра.
    /// </summary>
    public override void MoveToParking(IParkingLotState parkingLotState, string path)
	{
        this.parkingLotState = parkingLotState;
        // An unknown path or missing spot leaves the vehicle where it is but still starts landing;
        // parkingLotSpots must be set first or ContainsKey throws.
        if (parkingLotSpots.ContainsKey(path))
        {
            GameObject newPlace = parkingLotSpots[path];
            transform.position = newPlace.transform.position;
            transform.rotation = newPlace.transform.rotation;
        }
        State = VehicleState.MOVING_TO_PARKING;
        // The animator needs "landing" and "takeoff" bool parameters; neither is ever reset to
        // false here.
        animator.SetBool("landing", true);
        StartCoroutine(WaitReachDestination(landingTime));
    }

    /// <summary>
    /// Перемещает транспорт
    /// </summary>
    public override void MoveAwayFromParking()
    {
        // Setting MOVING_FROM_PARKING before the coroutine ends is what makes OnReachDestination
        // raise departure rather than arrival.
        State = VehicleState.MOVING_FROM_PARKING;
        animator.SetBool("takeoff", true);
        StartCoroutine(WaitReachDestination(takeoffTime));
    }

    /// <summary>
    /// Each move starts its own coroutine, so overlapping calls can finish in any order and report
    /// on whatever State holds then.
    /// </summary>
    IEnumerator WaitReachDestination(float time)
    {
        yield return new WaitForSeconds(time);
        OnReachDestination();
    }

    // Triggers, when moving ends
    private void OnReachDestination()
    {
        if (State == VehicleState.MOVING_TO_PARKING)
        {
            TriggerOnTransportArrieve();
            State = VehicleState.WAITING_ON_PARKING;
        }
        else if (State == VehicleState.MOVING_FROM_PARKING)
        {
            TriggerOnTransportDeparture();
        }
    }
}
