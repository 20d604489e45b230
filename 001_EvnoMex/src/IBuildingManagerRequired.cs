/*
 * Lets an IBuildingManager be injected into an implementing object through a setter.
 */
using PBConfig;

public interface IBuildingManagerRequired
{
	void SetBuildingManager(IBuildingManager buildingManager);
}
