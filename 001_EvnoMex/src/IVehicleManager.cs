/// <summary>
/// Vehicle operations by Uid: add, check availability, price, upgrade time, fast-finish price.
/// </summary>
public interface IVehicleManager
{
    void AddVehicle(string Uid);

    bool IsVehicleAvailable(string Uid);

    long GetVehiclePrice(string Uid);

    float GetVehicleUpgradeTime(string Uid);

    int GetVehicleFastFinishPrice(string Uid);
}
