using UnityEngine;

/**
 * \brief Interface for classes that need a reference to the MarketManager
 **/
public interface IMarketManagerRequired
{
	/// <summary>
	/// Hands the implementer its IMarketManager.
	/// </summary>
	void SetMarketManager(IMarketManager marketManager);
}
