/*
 * Building state for the bank: it builds the Bank model, registers it with the NPC manager, and
 * handles the loan take-me-there action by focusing the camera on its context menu.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BankState : BuildingState
{
	private const string CONTEXT_MENU_PREFAB = "Bank_Context_P";

	private const string LOAN_ACTION = "LOAN";

	public BankManager BankManager
	{
		get
		{
			return ((Bank)building).BankManager;
		}
	}

	protected override string GetContextMenuPrefab()
	{
		return "Bank_Context_P";
	}

	protected override void ShowContextMenu()
	{
	}

	protected override Building CreateBuilding()
	{
		Bank bank = new Bank(config, museum, player, base.gameObject.name, uniqueId, this, playerManager, Singleton<GeneralManager>.Instance.LockManager, buildingManager, Singleton<GeneralManager>.Instance.LocalNotificationManager, localizationManager, global::BuildingType.BANK);
		// Registering here makes the newly created bank reachable through NPCManager.Bank.
		Singleton<GeneralManager>.Instance.NPCManager.Bank = bank;
		return bank;
	}

	public override string GetNPCId()
	{
		return ((PBConfig.BankConfig)BuildingConfig).NPCId;
	}

	public override bool OnTakeMeThere(IDictionary<string, object> targetParams)
	{
		// Only a LOAN action is handled here, returning true after focusing the camera with a
		// no-op callback; any other or missing action falls through to the base handler.
		if (targetParams.ContainsKey(TakeMeThere.ACTION_KEY) && "LOAN".Equals(targetParams[TakeMeThere.ACTION_KEY]))
		{
			NotificationCenter.TriggerOnCameraFocus(GetContextMenuPosition(), delegate
			{
			}, 40f);
			return true;
		}
		return base.OnTakeMeThere(targetParams);
	}

	public override void ShowFootprint()
	{
		// The as-cast makes footprint display a no-op when the building is not a Bank.
		Bank bank = building as Bank;
		if (bank != null)
		{
			bank.ShowFootprint();
		}
	}
}
