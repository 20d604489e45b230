/// <summary>
/// Window naming what blocks construction: the island being unlocked if there is one, otherwise the
/// building holding the workers, which needs Init(IBuildingManager) called first. OK only closes
/// it.
/// </summary>
public class NoWorkersController : WindowController {

	public LocalizedText constructionBuildingName;
    IBuildingManager buildingManager;
    public void Init(string buildingName)
	{
		string name;
		var unlockingIsland = GeneralManager.Instance.IslandManager.GetUnlockingIsland();
		if ( unlockingIsland != null )
		{
			name = unlockingIsland.GetConfig().Name;
		}
		else
		{
            name = buildingManager.BuildingWithWorkers.BuildingConfig.Name;
		}
		constructionBuildingName.SetTextId(name);	
	}

    public void Init(IBuildingManager buildingManager)
    {
        this.buildingManager = buildingManager;
    }
	
	public void OK()
	{
		Close();
	}

}
