/*
 * Keeps per-type resource totals in a caller-supplied dictionary keyed by resource name, and works
 * out each balance as earned plus bought minus spent. Every mutating method fetches the entry,
 * stores it back under its key, changes one counter, then raises the static change event.
 */
using System.Collections.Generic;
using PBGame;
using ProtoBuf;
using PBConfig;
using MinoVo;
using UnityEngine;

public class ResourceManager : IResourceManager
{
		public const string RESOURCE_STONE = "stone";
		public const string RESOURCE_ICE = "ice";
		public const string RESOURCE_CLAY = "clay";

		private IDictionary<string, PBResource> vault;

		public ResourceManager (IDictionary<string,PBResource> vault)
		{
				this.vault = vault;
		}

		public delegate void VaultChanged ();

		/// <summary>
		/// Static, so subscribers hear changes from every ResourceManager instance, not just one.
		/// </summary>
		public static event VaultChanged OnVaultChanged;

		#region IResourceManager implementation

		public long GetAmount (string resourceType)
		{
				PBResource resource = Util.GET<PBResource> (vault, resourceType);
				// The fetched entry is written back so the dictionary holds it under this key.
				vault [resourceType] = resource;
				// For example, earned 10, bought 5 and spent 3 give 12.
				return resource.Earned + resource.Bought - resource.Spent;
		}

		public void IncSpentAmount (string resourceType, long amount)
		{
				PBResource resource = Util.GET<PBResource> (vault, resourceType);
				vault [resourceType] = resource;
				resource.Spent += amount;	
				VaultUpdated ();
		}

		public void IncEarnedAmount (string resourceType, long amount)
		{
				PBResource resource = Util.GET<PBResource> (vault, resourceType);
				vault [resourceType] = resource;
				resource.Earned += amount;
				VaultUpdated ();
		}

		public void IncBoughtAmount (string resourceType, long amount)
		{
				PBResource resource = Util.GET<PBResource> (vault, resourceType);
				vault [resourceType] = resource;
				resource.Bought += amount;	
				VaultUpdated ();
		}

		public void SetBoughtAmount (string resourceType, long amount)
		{
				PBResource resource = Util.GET<PBResource> (vault, resourceType);
				vault [resourceType] = resource;
				// Overwrites the bought total instead of adding to it.
				resource.Bought = amount;
				
				VaultUpdated ();
		}

		private void VaultUpdated ()
		{
				if (OnVaultChanged != null)
						OnVaultChanged ();
		}

		#endregion
}
