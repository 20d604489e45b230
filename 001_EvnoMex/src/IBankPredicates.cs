/*
 * Read-only bank queries covering outstanding loans, hours since loan events, and loan balance or
 * taken status, either overall or for one slot.
 */
using UnityEngine;

public interface IBankPredicates {

	uint OutstandingLoans { get; }
	uint HoursSinceLastLoanPayment { get; }
	uint HoursSinceLastApprovedLoan { get; }
	uint HoursSinceLastRejectedLoan { get; }

	long GetLoanBalance ();
	long GetLoanBalance (int slot);

	bool IsLoanTaken ();
	bool IsLoanTaken (int slot);
}
