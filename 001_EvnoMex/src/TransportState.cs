using System.Collections.Generic;
using UnityEngine;

public class TransportState : MonoBehaviour
{
    public delegate void TransportArrieve(TransportState transport);
    
    public delegate void TransportDeparture(TransportState transport);

    // Событие прибытия транспорта
    public event TransportArrieve OnTransportArrieve;
    
    // Событие убытия транспорта
    public event TransportDeparture OnTransportDeparture;

    public TransportFollowPath followPath;

    /// <summary>
    /// Информация о парковке, на котором стоит транспорт. Используется для старта процедуры взлета.
    /// </summary>
    protected IParkingLotState parkingLotState;
    
    /// <summary>
    /// Имя пути для передвижения.
    /// </summary>
    protected string pathName;

    // Spots which assigned to transport
    protected Dictionary<string, UnityEngine.GameObject> parkingLotSpots;

    /// <summary>
    /// Количество посетителей в транспорте
    /// </summary>
    public int NumberOfVisitors { get; set; }

    /// <summary>
    /// Состояние транспорта
    /// </summary>
    public VehicleState State { get; protected set; }

    /// <summary>
    /// Инициализация
    /// </summary>
    protected virtual void Awake()
    {
        // A TransportFollowPath component must be on the same object or the subscription throws.
        followPath = GetComponent<TransportFollowPath>();
        // Subclasses that override Awake without calling base never get this subscription.
        followPath.OnReachDestination += OnReachDestination;
	}

	// Use this for initialization
    private void Start()
    {
    }

    /// <summary>
    /// Unsubscribing stops the destroyed vehicle from being called by a path component that
    /// outlives it.
    /// </summary>
    private void OnDestroy()
    {
        if (followPath != null) 
        {
            followPath.OnReachDestination -= OnReachDestination;
        }
    }

    /// <summary>
    /// Установить кэшированный список позиций.
    /// </summary>
    public void SetParkingSpots(Dictionary<string, GameObject> parkingSpots)
    {
        parkingLotSpots = parkingSpots;
    }

    /// <summary>
    /// Перемещает транспорт к парковке по пути с переданным именем.
    /// </summary>
    public virtual void MoveToParking(IParkingLotState parkingLotState, string path)
    {
        this.parkingLotState = parkingLotState;
        pathName = path;
        // The path name is set before MoveTo so the follower uses the new route.
        followPath.SetNewPathName(path);

        // Enable script 
        // and try to move to destination
        followPath.MoveTo(parkingLotState);
        // The follower is enabled only after MoveTo has its target.
        followPath.enabled = true;
        State = VehicleState.MOVING_TO_PARKING;
    }

    /// <summary>
    /// Перемещение транспорта по полигону дороги с парковки в точку спавна.
    /// </summary>
    public virtual void MoveAwayFromParking()
    {
        // Reuses the parking lot stored by the last MoveToParking; it is null if none was made.
        followPath.MoveFrom(parkingLotState);
        State = VehicleState.MOVING_FROM_PARKING;
    }

    // Триггерится, когда движение заканчивается
    private void OnReachDestination()
    {
        if (State == VehicleState.MOVING_TO_PARKING)
        {
            TriggerOnTransportArrieve();
            // State changes only after arrival handlers run, so during those handlers it still
            // reads MOVING_TO_PARKING.
            State = VehicleState.WAITING_ON_PARKING;
        }
        else if (State == VehicleState.MOVING_FROM_PARKING)
        {
            // State is left at MOVING_FROM_PARKING after departure.
            TriggerOnTransportDeparture();
        }
    }

    #region EVENTS

    protected void TriggerOnTransportArrieve()
    {
        // Checks for no subscribers, as raising a null event throws.
        if (OnTransportArrieve != null)
        {
            OnTransportArrieve(this);
        }
    }

    protected void TriggerOnTransportDeparture()
    {
        if (OnTransportDeparture != null)
        {
            OnTransportDeparture(this);
        }
    }

    #endregion
}
