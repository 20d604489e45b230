/*
 * Registry contract for buildings keyed by uid. It covers adding buildings, reading and updating
 * levels, per-type counts, config and thumbnail lookups, and the building state attached to each
 * uid. It also holds one settable building with workers, a reset, and drop limits per island.
 */
using PBConfig;

	public interface IBuildingManager
	{
		void AddBuilding(string Uid, Building building);
		bool HasBuilding(string Uid);
		int GetBuildingLevel(string Uid);
		int GetAmountBuildingsByType(int type);
		void UpdateBuildingLevel(string Uid, int level);
		PBConfig.IBuildingConfig GetBuildingConfig (string Uid);
		string GetBuildingTypeName(int type);
		string GetBuildingThumbnail(string Uid);
		Building BuildingWithWorkers
		{
			get;
			set;
		}

		void AddBuildingState(IBuildingState state, string Uid);
		IBuildingState GetBuildingState(string Uid);

		void Reset();

		WorldDropsManager.DropTypeLimits GetDropTypeLimitsForIsland(string islandUid);
	}
