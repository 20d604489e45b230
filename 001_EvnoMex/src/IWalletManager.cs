/// <summary>
/// Tracks per-currency amounts keyed by string, with separate spent, earned and bought counters;
/// bought and earned can be set outright or read combined.
/// </summary>
public interface IWalletManager
{
    long GetAmount(string currencyType);
	void IncSpentAmount (string currencyType, long amount);
	void IncEarnedAmount (string currencyType, long amount);
	void IncBoughtAmount (string currencyType, long amount);
	void SetBoughtAmount (string currencyType, long amount);
	void SetEarnedAmount (string currencyType, long amount);
	bool IsWalletCurrency(string currencyType);
	long GetBoughtAndEarned(string currencyType);
}
