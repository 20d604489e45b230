/*
 * Regenerates tickets over time and spends them. Update subtracts elapsed time from the player's
 * NextTicketRemainingTime. When the timer runs out, one "tickets_gen" unit is earned,
 * NextTicketIndex moves on in the refill-time table, and any overshoot carries into the next
 * countdown. ConsumeTicket spends a generated ticket before a bought one and restarts an idle
 * timer. The time-to-full queries and the notification read the same timer and index.
 */
using PBConfig;
using System.Collections.Generic;
using UnityEngine;

public class TicketManager {

	private IPlayer player;
	private MuseumConfig museumConfig;
	private ILocalNotificationManager localNotificationManager;
	private IPlayerManager playerManager;

	public TicketManager(IPlayer player, IConfig config, ILocalNotificationManager localNotificationManager, IPlayerManager playerManager) {
		this.player = player;
		this.localNotificationManager = localNotificationManager;
		this.playerManager = playerManager;
		museumConfig = config.Get<MuseumConfig> ()["Museum"] as MuseumConfig;
	}

	public void Update(PassTime passTime) {
		if (player != null && !HasMaxTickets()) {
			player.NextTicketRemainingTime -= passTime.Time;
			
			if (player.NextTicketRemainingTime <= 0) {
				CancelTicketNotification();
				player.Wallet.IncEarnedAmount("tickets_gen", 1L);
				player.NextTicketIndex++;
				// Past the table's end the index stays on its last entry, so the final refill time
				// repeats.
				player.NextTicketIndex = Mathf.Clamp(player.NextTicketIndex, 0, museumConfig.TicketRefillTimes.Count-1);
				if (!HasMaxTickets()) {
					// With the timer at -5 and a next time of 120 seconds, the countdown restarts
					// at 115.
					player.NextTicketRemainingTime = GetNextTicketTime() - Mathf.Abs(player.NextTicketRemainingTime);
				} else {
					// At the cap the timer idles at zero and the table starts again from its first
					// entry.
					player.NextTicketIndex = 0;
					player.NextTicketRemainingTime = 0;
				}
			}
		}
	}

	public void ConsumeTicket(bool isTutorial = false) {
		// Generated tickets are spent first, but the tutorial always spends a bought one.
		bool useTicketGen = player.Wallet.GetAmount("tickets_gen") > 0 && !isTutorial;
		if (useTicketGen) {
			playerManager.Spend("tickets_gen", 1L);
		} else {
			playerManager.Spend("tickets", 1L);
		}
		
		if (HasMaxTickets()) {
			return;
		}
		// Only an idle timer, left at zero when the cap was reached, is restarted, so a running
		// countdown keeps its progress.
		if (useTicketGen && Mathf.Approximately(player.NextTicketRemainingTime, 0)) {
			player.NextTicketRemainingTime = GetNextTicketTime();
		}
	}

	public float GetNextTicketTime() {
		// Table entries are minutes and the result is seconds.
		return museumConfig.TicketRefillTimes [GetTicketsTimeIndex ()] * 60;
	}

	public bool HasMaxTickets() {
		return player.Wallet.GetAmount("tickets_gen") >= GetMaxTickets();
	}

	public long GetMaxTickets() {
		return museumConfig.MaxTickets;
	}

	public float GetRemainingTimeTillFull() {
		// Charges the current slot's time for every missing ticket and ignores the running
		// countdown.
		return (GetMaxTickets() - player.Wallet.GetAmount("tickets_gen")) * GetNextTicketTime();
	}

	public long GetCurrentAmountOfTickets() {
		return player.Wallet.GetAmount ("tickets_gen") + player.Wallet.GetAmount ("tickets");
	}

	public long GetTicketsGenerated() {
		return player.Wallet.GetAmount ("tickets_gen");
	}

	public long GetTicketsBought() {
		return player.Wallet.GetAmount ("tickets");
	}

	public int GetTicketsPackAmount() {
		// A configured zero falls back to a pack of three.
		return museumConfig.MaxRollsToBuy == 0 ? 3 : museumConfig.MaxRollsToBuy;
	}

	public Price GetTicketsPackPrice() {
		long amount = GetTicketsPackAmount ();
		long premiumCost = playerManager.GetResourceCostInPremium ("tickets", amount);
		return new Price() { Currencies = new Dictionary<string, long>() { {"premium", premiumCost }} };
	}

	public bool CanBuyTicketsPack() {
		long amount = GetTicketsPackAmount ();
		long premiumCost = playerManager.GetResourceCostInPremium ("tickets", amount);
		return playerManager.CanSpend ("premium", premiumCost);
	}

	public void ScheduleTicketNotification() {
		if (!HasMaxTickets ()) {
			int remainingTimeToFillAllTickets = GetRemainingTimeToFillAllTickets ();
			ILocalizationManager localizationManager = Singleton<GeneralManager>.Instance.LocalizationManager;
			Dictionary<string, object> parameters = new Dictionary<string, object> () { 
				{ "ROLLS", localizationManager.getLocalizedText ("SETTINGS_NOTIFICATIONS_ROLLS") }
			};
			
			localNotificationManager.ScheduleNotification ("TICKETS", NotificationType.TICKETS_READY, remainingTimeToFillAllTickets, parameters, null);
		}
	}
	
	public void CancelTicketNotification() {
		localNotificationManager.CancelNotification ("TICKETS", NotificationType.TICKETS_READY);
	}
	
	public int GetRemainingTimeToFillAllTickets() {
		float remainingTimeToFillAllTickets = player.NextTicketRemainingTime;
		int remainingTicketsToFill = System.Convert.ToInt32(GetMaxTickets() - GetTicketsGenerated());
		
		// Starts at 1 because the running timer already covers the first missing ticket. With 3
		// missing, 30 seconds left, index 0 and a table of 1 and 2 minutes, the total is 30 + 120
		// + 120 = 270.
		for (int i = 1; i < remainingTicketsToFill; i++) {
			int nextTicketIndex = Mathf.Clamp(player.NextTicketIndex+i, 0, museumConfig.TicketRefillTimes.Count-1);
			remainingTimeToFillAllTickets += (museumConfig.TicketRefillTimes[nextTicketIndex] * 60);
		}

		return System.Convert.ToInt32(remainingTimeToFillAllTickets);
	}

	private int GetTicketsTimeIndex() {
		return player.NextTicketIndex;
	}

}
