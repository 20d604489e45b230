/**
 * \class IDialogRequired Interface for objects that use a Dialog as their core
 *
 */
using UnityEngine;

public interface IDialogRequired
{
	//called by the buildingManager to assign a Dialog to the BuildingState
	void SetDialog(Dialog dialog);

	Dialog GetDialog();
	string GetNPCId();

	bool UpgradeAvailable
	{
		get;
	}

	bool UpgradeIsLocked
	{
		get;
	}

	string GetUid();

	/// <summary>
	/// Returns the type as a string, whereas IBuildingAttraction returns the BuildingType enum.
	/// </summary>
	string GetBuildingType();

	bool IsFinished();

	/// <summary>
	/// Each check covers both construction and upgrading, so callers need not test the two states
	/// separately.
	/// </summary>
	bool IsUnderConstructionOrUpgrading();

	bool HasCompletedConstructionOrUpgrading();
}
