/*
 * Reads the bank data object sent by the server, together with the bank config entry for that
 * bank's Uid. It answers questions about the two loan slots, the time since loan events and the
 * regular currency capacity. Every config lookup limits the level index to the last entry of its
 * list.
 */
using System;
using System.Linq;
using UnityEngine;
using MinoVo;

public class BankManager : IBankPredicates
{
    /*
     * Manages Bank Building functionality.  This class is responsible for determining
     * all the data that drives the Bank data and UI.
     */
    
    // Data Types
    public enum DebtSlot { DEBT_1 = 0, DEBT_2 = 1 };
    
    // Bank DO from server
    PBGame.PBBank bankDO;
    
    //*********************
    // Loan Config Constant

    // Percentage of money taken out of loan payments for loan interest.  The
    // remainder handles the actual loan pay down.
	public float PaymentPercentage
	{ 
		get { return bankConfig.PaymentPercentage; } 
	}
    
    //**********************
    // Logic Control Methods    

   // Loan Functionality
    public uint OutstandingLoans
    {
        get
        {
            // Each slot with a positive balance counts as 1, so the result is 0, 1 or 2.
            return Convert.ToUInt32(IsLoanTaken(DebtSlot.DEBT_1)) + Convert.ToUInt32(IsLoanTaken(DebtSlot.DEBT_2));
        }
    }

    public uint HoursSinceLastLoanPayment
    {
        get { return Util.HoursSince(bankDO.LastPayment); }
    }

    public uint HoursSinceLastApprovedLoan
    {
        get { return Util.HoursSince(bankDO.LastApprovedLoan); }
    }

    public uint HoursSinceLastRejectedLoan
    {
        get { return Util.HoursSince(bankDO.LastRejectedLoan); }
    }

    /// <summary>
    /// A level past the end of the list uses the last entry. For example, level 7 with 5 entries
    /// reads index 4.
    /// </summary>
    long MaxLoanForLevel(int level)
    {
        int idx = Math.Min(level, this.bankConfig.MaxLoans.Count - 1);
        return Convert.ToInt64(this.bankConfig.MaxLoans[idx]);
    }

    long MinVisitorsForLevel(int level)
    {
        int idx = Math.Min(level, this.bankConfig.MinNPC.Count - 1);
        return Convert.ToInt64(this.bankConfig.MinNPC[idx]);
    }

    public long GetLoanBalance()
    {
        return GetLoanBalance(DebtSlot.DEBT_1);
    }
    /// <summary>
    /// Any int other than 0 is treated as DEBT_2, because the DebtSlot overloads only test for
    /// DEBT_1.
    /// </summary>
    public long GetLoanBalance(int slot)
    {
        return GetLoanBalance((DebtSlot)slot);
    }
    public long GetLoanBalance(DebtSlot slot)
    {
        if (slot == DebtSlot.DEBT_1)
        {
            // The balance is the original debt minus what has been paid. Convert.ToInt64 throws
            // instead of wrapping if the value does not fit in a long.
            return Convert.ToInt64(bankDO.Debt_1 - bankDO.PayedDebt_1);
        }
         return Convert.ToInt64(bankDO.Debt_2 - bankDO.PayedDebt_2);
    }

    public bool IsLoanTaken()
    {
        return IsLoanTaken(DebtSlot.DEBT_1);
    }

    /// <summary>
    /// Like GetLoanBalance(int), any slot number other than 0 reads the second debt.
    /// </summary>
    public bool IsLoanTaken(int slot)
    {
        return IsLoanTaken((DebtSlot)slot);
    }

    public bool IsLoanTaken(DebtSlot slot)
    {
        if (slot == DebtSlot.DEBT_1)
        {
            return GetLoanBalance(DebtSlot.DEBT_1) > 0;
        }
        else
        {
            return GetLoanBalance(DebtSlot.DEBT_2) > 0;
        }
    }


    public long GetOriginalLoan(DebtSlot slot)
    {
        if (slot == DebtSlot.DEBT_1)
        {
            return Convert.ToInt64(bankDO.Debt_1);
        }
        else
        {
            return Convert.ToInt64(bankDO.Debt_2);
        }
    }

    public int GetMaxRegularCapacity()
    {
        return this.bankConfig.RegularCapacity[GetRegularCapacityConfigIndex()];
    }

    /// <summary>
    /// The check is strictly greater, so an amount equal to the capacity does not exceed it.
    /// </summary>
    public bool ExceedRegularCapacity(long amount)
    {
        return amount > this.bankConfig.RegularCapacity[GetRegularCapacityConfigIndex()];
    }
    
    /// <summary>
    /// For example, with a capacity of 1000, an amount of 1500 becomes 1000 and 800 stays 800.
    /// </summary>
    public long ClampRegularCurrencyByCapacity(long amount)
    {
		return Math.Min(amount, (long)bankConfig.RegularCapacity[GetRegularCapacityConfigIndex()]);
	}
	
	/// <summary>
	/// The upgrade level is capped at the last capacity entry. For example, level 3 with 3 entries
	/// uses index 2.
	/// </summary>
	int GetRegularCapacityConfigIndex()
	{
		return bankDO.UpgradeLevel >= bankConfig.RegularCapacity.Count ? bankConfig.RegularCapacity.Count - 1 : bankDO.UpgradeLevel;
	}

    private PBConfig.BankConfig bankConfig;

    public BankManager(PBGame.PBBank bankDO,
        IConfig config,
        ITimeManager timeManager,
        PlayerObjectivesManager playerObjectivesManager)
    {
        this.bankDO = bankDO;
        // The config table is looked up by the bank's Uid, and every config-based member reads
        // from this entry.
        this.bankConfig = config.Get<PBConfig.BankConfig>()[bankDO.Uid] as PBConfig.BankConfig;
    }
}
