/// <summary>
/// Vehicle states: ready, moving to parking, waiting on parking, and moving from parking.
/// </summary>
public enum VehicleState
{
    READY = 0,
    MOVING_TO_PARKING = 1,
    WAITING_ON_PARKING = 2,
    MOVING_FROM_PARKING = 3
}
