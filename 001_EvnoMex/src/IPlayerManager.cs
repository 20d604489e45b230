/*
 * Declares player operations: spending, collecting and buying currency, taking and returning
 * workers, XP and level changes, museum level progress and saving. Spend is paired with CanSpend
 * as its check. CanCollect returns a long amount rather than a bool. Bank, building and collection
 * managers are supplied through setter methods instead of the constructor.
 */
using UnityEngine;
using PBGame;

public interface IPlayerManager {

	bool Spend(string currencyType, long amount);
	bool Spend(PBConfig.Price price);
	bool CanSpend(string currencyType, long amount);
	long CanCollect(string currencyType, long amount);
	void Collect(string currencyType, long amount);
	void TakeWorker();
	void ReturnWorker();
    bool CanConstructOrUpgrade();
    /// <summary>
    /// ignoreTutorial defaults to false, and the disableSaving flag below can be set separately.
    /// </summary>
    void Save(bool ignoreTutorial = false);
    void IncPlayerLevel();
    void DecPlayerLevel();
    bool BuyResource(string currencyType, long amount);
    long GetResourceCostInPremium(string currencyType, long amount);
    long CurrencyAmount(string currencyType);
    bool disableSaving { get; set; }
    ICameraManager CameraManager { get; }
    IVehicleManager VehicleManager { get; }

    long CurrentXP { get; }
    long CurrentLevelXP { get; }
    long NextLevelXP { get; }
    float XPProgress();
    void AddXPToPlayer(long xp);
    float GetRegularCurrencyCapacityPercentage();

    IPlayer GetPlayer();

    bool IsLevelUpModalPending();
    void MarkLevelUpAsDisplayed();
    PBConfig.PlayerLevelConfig GetCurrentLevelConfig();

    int GetCurrentBankCapacity();
    void SetBankManager(BankManager bankManager);
    void SetBuildingManager(IBuildingManager buildingManager);
    void SetCollectionManager(ICollectionManager collectionManager);

    float MuseumLevelProgress();
    int CurrentMuseumLevel();
    int MaxMuseumLevel();
    long CurrentPics { get; }
    long CurrentLevelPics { get; }
    long NextLevelPics { get; }
}
