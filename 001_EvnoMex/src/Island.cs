/*
 * Keeps one island's static config and its saved data object, and moves the island through its
 * unlock states. UserPayUnlock checks for a free worker and spends the unlock price, then
 * StartUnlocking takes a worker, sets UNLOCKING and stamps WorkStartTime. Update polls
 * GetUnlockRemainingTime, and at zero FinishUnlocking returns the worker and sets NEW_UNLOCKED.
 * Unlock later sets UNLOCKED and notifies the IslandManager. Remaining time is derived from
 * WorkStartTime and the time manager on each call and is not stored.
 */
using System;
using System.Collections.Generic;
using PBConfig;
using PBGame;

public class Island
{
	private PBConfig.IslandConfig config;
	private PBIsland dataObj;
	private IslandManager manager;
	private IMuseum museum;
	private ITimeManager timeManager;
	
	public Island(PBConfig.IslandConfig config, PBGame.PBIsland dataObj, IslandManager manager, ITimeManager timeManager)
	{
		this.config = config;
		this.dataObj = dataObj;
		this.manager = manager;
		this.timeManager = timeManager;
	}

	/**************
	   Properties
	 **************/
	
	public String GetUid()
	{
		return config.Uid;
	}

	public IslandConfig GetConfig()
	{
		return config;
	}
	
	public IslandStatus GetStatus()
	{
		return (IslandStatus)dataObj.Status;
	}
	
	public bool IsUnlocked()
	{
		return IslandStatus.UNLOCKED == GetStatus();
	}
	
	public float GetUnlockDuration()
	{
		return config.UnlockDuration;
	}
	
	public float GetUnlockRemainingTime()
	{
		// Only an island in UNLOCKING has time left; every other status reports 0.
		if (IslandStatus.UNLOCKING != GetStatus())
		{
			return 0;
		}
		
		float duration = GetUnlockDuration();
		// Derived from the start stamp: start 1000, duration 300 and now 1100 give 200. The result
		// is clamped to 0..duration, so a clock earlier than the start (now 600 gives 700) still
		// reports at most 300.
		float remaining = (float)(dataObj.WorkStartTime + duration - timeManager.CurrentTimeStamp());
		if (remaining < 0)
		{
			remaining = 0;
		}
		else if (remaining > duration)
		{
			remaining = duration;
		}
		return remaining;
	}
	
	public long GetInstantFinishPrice()
	{
	    return Singleton<GeneralManager>.Instance.InstantFinishPrices.GetPrice(GetUnlockRemainingTime());
	}

	public PBConfig.Price GetUnlockPrice()
	{
		// An island with no configured price falls back to 1000 of the regular currency.
		PBConfig.Price price = config.UnlockPrice;
		if (null == price)
		{
			price = new PBConfig.Price();
			price.Currencies = new Dictionary<String, long>() { { "regular", 1000L } };
		}

        return price;
    }
	
	/********************
	   Change Data State
	 ********************/
	
	public void Unlock()
	{
		dataObj.Status = (int)IslandStatus.UNLOCKED;
		// Sets UNLOCKED from any status without a check, then tells the manager.
		manager.TriggerOnIslandUnlocked(this);
	}
	
	public void StartUnlocking()
	{
		// The guard keeps a second call from taking another worker or resetting the start stamp.
		if (IslandStatus.LOCKED == GetStatus())
		{			
			Singleton<GeneralManager>.Instance.PlayerManager.TakeWorker();
			dataObj.Status = (int)IslandStatus.UNLOCKING;
			dataObj.WorkStartTime = timeManager.CurrentTimeStamp();
		}
	}
	
	public void FinishUnlocking()
	{
		// Only an UNLOCKING island returns its worker, so a worker taken in StartUnlocking is
		// returned once.
		if (IslandStatus.UNLOCKING == GetStatus())
		{
			Singleton<GeneralManager>.Instance.PlayerManager.ReturnWorker();
			dataObj.Status = (int)IslandStatus.NEW_UNLOCKED;
		}
	}
	/********
	   Time
	******/
	public void Update()
	{
	    if (GetStatus() == IslandStatus.UNLOCKING)
	    {
	    	if (GetUnlockRemainingTime() <= 0)
	    	{
	    		FinishUnlocking();
	    	}

	    }

	}

    public bool IsUnlockLocked()
    {
        ILockManager lockManager = Singleton<GeneralManager>.Instance.LockManager;
        return lockManager.IsLocked(GetUid(), LockTargetType.Island);
    }

    public string GetUnlockLockReason()
    {
        ILockManager lockManager = Singleton<GeneralManager>.Instance.LockManager;
        return lockManager.LockedReasonText(GetUid(), LockTargetType.Island, deepSearch: true);
    }
    
    public void UserPayUnlock()
    {
        // Checks run in order: status, then worker availability, then payment, so the player is
        // charged only when unlocking can start.
        if (GetStatus() != IslandStatus.LOCKED)
        {
            return;
        }

        IPlayerManager playerManager = Singleton<GeneralManager>.Instance.PlayerManager;
        if (!playerManager.CanConstructOrUpgrade())
        {
            DialogModalManager.instance.ShowNoMoreWorkers(config.Name);
            return;
        }

        PBConfig.Price price = GetUnlockPrice();
        if (playerManager.Spend(price))
        {
            StartUnlocking();
        }
        else
        {
            // On a failed payment the modal gets UserPayUnlock as its callback, so the purchase
            // can be tried again from there.
            DialogModalManager.instance.ShowNoMoreCurrencyModal(price, UserPayUnlock, GetUid());
        }
    }	
	
	public void DebugSkipTime(double seconds)
	{
		if (IslandStatus.UNLOCKING == GetStatus())
		{
		  // Moving WorkStartTime back shortens the remaining time by the same amount; the next
		  // Update finishes the unlock once it reaches zero.
		  dataObj.WorkStartTime -= seconds;
		}
	}

} // Island
