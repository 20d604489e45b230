using System.Collections;
using UnityEngine;
using PBConfig;
using PBGame;

public class ExhibitManager : MonoBehaviour, IConfigRequired, IMuseumRequired {
  
  private ExhibitConfig exhibitConfig;
  private PBExhibitData exhibitData;
  private ExhibitState exhibitState;
  private IDictionary exhibitsConfig;
  private IMuseum museum;
  
  public void SetMuseum(IMuseum museum) {
    this.museum = museum;
  }
  
  private void Start() {
    exhibitState = GetComponent<ExhibitState>();
    // Start relies on SetConfig and SetMuseum having run first.
    exhibitConfig = (ExhibitConfig) exhibitsConfig[exhibitState.BuildingDO.Uid];
    
    // A hall with no saved record gets a fresh one at level zero, stored in the museum's data so
    // later loads find it.
    if (museum.ExhibitsData.ContainsKey(exhibitConfig.Uid)) {
      exhibitData = museum.ExhibitsData[exhibitConfig.Uid];
    } else {
      exhibitData = new PBExhibitData();
      exhibitData.CurrentLevel = 0;
      exhibitData.TotalPicSlots = 0;
      exhibitData.UsedPicSlots = 0;
      museum.ExhibitsData[exhibitConfig.Uid] = exhibitData;
    }
  }
  
  public void SetConfig(IConfig config) {
    exhibitsConfig = config.Get<ExhibitConfig>();
  }
  
  public void Expand() {
    if (exhibitState.IsEmpty()) {
      exhibitState.StartFixingRuins();
    } else {
      exhibitState.Upgrade();
    }
    // A start refused for want of money or a worker adds nothing.
    if (!exhibitState.IsUnderConstructionOrUpgrading()) {
      return;
    }
    
    // PicSlots holds each level's frame total and is indexed by the level before the increment,
    // so the first expansion gives PicSlots[0]; an index past the array end throws after
    // construction or upgrade has already started.
    int usedPics = ((ExhibitConfig) (object) exhibitState.BuildingConfig).PicSlots[exhibitData.CurrentLevel];
    exhibitData.CurrentLevel += 1;
    exhibitData.TotalPicSlots = usedPics;
  }

  public ExhibitConfig ExhibitConfig {
    get { return exhibitConfig; }
  }
  
  public int CurrentLevel {
    get { return exhibitData.CurrentLevel; }
  }
}
