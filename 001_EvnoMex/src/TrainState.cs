using System.Collections;
using UnityEngine;


/// <summary>
/// Муть для бабушек
/// </summary>
public class TrainState : TransportState
{
    // Animator, for opening of the doors.

    public Animator animator;

    /// <summary>
    /// Время прибытия транспорта (specver fix).
    /// </summary>
    public float travelTime;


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
    /// Перемещает транспорт
    /// </summary>
    public override void MoveToParking(IParkingLotState parkingLotState, string path)
    {
        // Awake here is empty and skips the base Awake, so followPath is never fetched or
        // subscribed; arrival comes only from the timer coroutine.
        this.parkingLotState = parkingLotState;
        State = VehicleState.MOVING_TO_PARKING;        
        // Arrival fires after travelTime seconds; a zero or negative travelTime still waits one
        // frame.
        StartCoroutine(WaitReachDestination(travelTime));
    }

    /// <summary>
    /// Перемещает транспорт
    /// </summary>
    public override void MoveAwayFromParking()
    {
        // Departure is reported at once, with no movement and no change of State.
        TriggerOnTransportDeparture();
    }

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
