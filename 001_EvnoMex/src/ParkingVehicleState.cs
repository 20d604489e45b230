/// <summary>
/// Parking vehicle states, numbered 0 to 3: empty, approaching, docked and leaving.
/// </summary>
public enum ParkingVehicleState
{
    EMPTY = 0,
    APPROACHING = 1,
    DOCKED = 2,
    LEAVING = 3
}
