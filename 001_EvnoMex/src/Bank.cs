/*
 * Building that represents the bank, whose loan figures come from the shared BankManager fetched
 * in Init. Every loan property reads through that manager, so Init must run before any of them, or
 * they dereference a null field. Its footprint stays hidden until ShowFootprint sets the flag and
 * rebuilds the prefab.
 */
using PBConfig;
using PBGame;
using System;
using System.Collections;
using System.Collections.Generic;

public class Bank : Building
{
    private BankManager bankManager;

    private bool shouldDisplayFootprint;

    public Bank(IConfig config, IMuseum museum, IPlayer player, string uid, string uniqueId, IBuildingState buildingState, IPlayerManager playerManager, ILockManager lockManager, IBuildingManager buildingManager, ILocalNotificationManager localNotificationManager, ILocalizationManager localizationManager, BuildingType buildingType = BuildingType.BANK)
        : base(config, museum, player, uid, uniqueId, buildingState, playerManager, lockManager, buildingManager, localNotificationManager, localizationManager, buildingType)
    {
    }

    public override void Init()
    {
        this.bankManager = Singleton<GeneralManager>.Instance.BankManager;
    }

    protected override IDictionary GetConfig()
    {
        return this.config.Get<BankConfig>();
    }

    public BankManager BankManager
    {
        get { return this.bankManager; }
    }

    public uint OutstandingLoans
    {
        get { return this.bankManager.OutstandingLoans; }
    }

    private uint HoursSince(DateTime moment)
    {
        ITimeManager timeManager = this.buildingState.GetTimeManager();
        DateTime now = timeManager.GetCurrentDateTime();

        TimeSpan timeSinceMoment = now.Subtract(moment);
        // The cast drops the fractional part, so 2.9 elapsed hours reports 2.
        return (uint) timeSinceMoment.TotalHours;
    }

    public uint HoursSinceLastLoanPayment
    {
        get { return this.bankManager.HoursSinceLastLoanPayment; }
    }

    public uint HoursSinceLastApprovedLoan
    {
        get { return this.bankManager.HoursSinceLastApprovedLoan; }
    }

    public uint HoursSinceLastRejectedLoan
    {
        get { return this.bankManager.HoursSinceLastRejectedLoan; }
    }

    public PBBank BankDO
    {
        // Comes straight from the museum rather than from the manager.
        get { return this.museum.Bank; }
    }

    public override bool ShouldDisplayFootprint()
    {
        return this.shouldDisplayFootprint;
    }

    public void ShowFootprint()
    {
        this.shouldDisplayFootprint = true;
        // The prefab refresh is what makes the new flag take effect.
        this.UpdatePrefab();
    }
}
