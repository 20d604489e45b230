/*
 * Read-only building queries for totals, presence, levels, per-type counts, and per-building
 * predicates by uid.
 */
using PBConfig;

public interface IBuildingManagerPredicates
{
	int GetTotalOfBuildings();
	bool HasBuilding(string Uid);
	IBuildingPredicates GetBuilding(string Uid);
	int GetAmountBuildingsByType(int type);
	int GetBuildingLevel(string Uid);
}
