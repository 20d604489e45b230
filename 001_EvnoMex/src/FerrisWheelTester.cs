/*
 * Test harness that hides the wheel, wires it in Start to the GeneralManager's player and managers
 * and to the scene's HUDs, then opens it; its buttons reopen it, reset the manager first, or zero
 * the respin try count.
 */
using UnityEngine;
using UnityEngine.UI;
using FerrisWheel;

public class FerrisWheelTester : MonoBehaviour
{
	public FerrisWheelController ferrisWheelController;
	public DialogModalManager dialogModalManager;

	void Awake()
	{
		ferrisWheelController.gameObject.SetActive(false);
	}

	void Start()
	{
		GeneralManager generalManager = GeneralManager.Instance;
		IPlayerManager playerManager = generalManager.PlayerManager;
		IPlayer player = generalManager.Player;
		FerrisWheelManager manager = generalManager.FerrisWheelManager;
		MuseumHUD museumHud = FindObjectOfType(typeof(MuseumHUD)) as MuseumHUD;
		ArchipelagoHUD archipelagoHud = FindObjectOfType(typeof(ArchipelagoHUD)) as ArchipelagoHUD;
		ferrisWheelController.SetDialogModalManager(dialogModalManager);
		ferrisWheelController.Init(playerManager, player, manager, museumHud, archipelagoHud);

		OnOpenWheelClicked();
	}

	void OnEnable()
	{
	}

	public void OnOpenWheelClicked()
	{
		ferrisWheelController.Show();
	}

	public void OnResetClicked()
	{
		GeneralManager.Instance.FerrisWheelManager.Reset();
		ferrisWheelController.Show();
	}

	public void OnResetReSpinStatClicked()
	{
		GeneralManager generalManager = GeneralManager.Instance;
		IPlayer player = generalManager.Player;
		// Zero puts GetReSpiningPrice back on the first price.
		player.FerrisWheel.CurrentReSpinTry = 0;
	}

}
