/*
 * Shows the player's camera-roll tickets in a bubble: bought and generated counts against the
 * maximum, a countdown to the next ticket while below the maximum, and a buy button once no
 * tickets are left. The managers are fetched again on each enable. Init must provide the dialog
 * manager before OnBuyTickets is used.
 */
using MinoVo;
using UnityEngine;
using UnityEngine.UI;

public class TicketsInfoBubbleController : MonoBehaviour
{
	public Text tickets;

	public Text timer;

	public Text label;

	public GameObject buyTickets;

	private IPlayer player;

	private TicketManager ticketManager;

	private IPlayerManager playerManager;

	private IDialogModalManager dialogModalManager;

	private bool enoughPremium;

	private void OnEnable()
	{
		player = Singleton<GeneralManager>.Instance.Player;
		playerManager = Singleton<GeneralManager>.Instance.PlayerManager;
		ticketManager = Singleton<GeneralManager>.Instance.TicketManager;
		timer.text = string.Empty;
		string localizedText = Singleton<GeneralManager>.Instance.LocalizationManager.getLocalizedText("WORLDHUD_CAMERAROLLS");
		if (ticketManager.GetTicketsBought() > 0)
		{
			// With 3 bought, 2 generated and a maximum of 5, this reads "<label> 3 + 2/5". With
			// none bought, it reads "<label> 2/5".
			tickets.text = string.Format("{0} {1} + {2}/{3}", localizedText, ticketManager.GetTicketsBought(), ticketManager.GetTicketsGenerated(), ticketManager.GetMaxTickets());
		}
		else
		{
			tickets.text = string.Format("{0} {1}/{2}", localizedText, ticketManager.GetTicketsGenerated(), ticketManager.GetMaxTickets());
		}
		label.gameObject.SetActive(false);
		if (!ticketManager.HasMaxTickets())
		{
			label.gameObject.SetActive(true);
			// Runs at once and then every second until OnDisable cancels it. At the maximum, no
			// countdown runs and the timer text stays empty.
			InvokeRepeating("UpdateTimer", 0f, 1f);
		}
		UpdateBuyTickets();
	}

	public void Init(IDialogModalManager dialogModalManager)
	{
		this.dialogModalManager = dialogModalManager;
	}

	public void OnBuyTickets()
	{
		// enoughPremium was cached by the last UpdateBuyTickets that ran while no tickets were
		// left.
		if (enoughPremium)
		{
			dialogModalManager.ShowPremiumConfirmation(ticketManager.GetTicketsPackPrice().Currencies["premium"], delegate
			{
				OnBuyTicketsConfirmation();
			}, null);
		}
		else
		{
			dialogModalManager.ShowPremiumIAPModal("NotEnoughRolls", null);
		}
	}

	private void UpdateTimer()
	{
		timer.text = MinoVo.Util.SecondsToStringFormat(player.NextTicketRemainingTime, TimeStringFormatType.ALL, 3);
		UpdateBuyTickets();
	}

	private void OnDisable()
	{
		CancelInvoke("UpdateTimer");
	}

	private void OnBuyTicketsConfirmation()
	{
		// Checks again at confirmation time that no tickets are left. The purchase counter grows
		// only if BuyResource reports success.
		if (ticketManager.GetCurrentAmountOfTickets() <= 0 && playerManager.BuyResource("tickets", ticketManager.GetTicketsPackAmount()))
		{
			player.Museum.NumberOfRollPacksPurchased++;
		}
	}

	private void UpdateBuyTickets()
	{
		// enoughPremium is refreshed only while out of tickets, because only then is the buy
		// button visible.
		bool outOfTickets = ticketManager.GetCurrentAmountOfTickets() <= 0;
		buyTickets.SetActive(outOfTickets);
		if (outOfTickets)
		{
			enoughPremium = ticketManager.CanBuyTicketsPack();
		}
	}
}
