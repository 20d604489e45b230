using UnityEngine;
using PBGame;

public class BuildingPlaceholder : Placeholder
{
    private GameObject targetGo;
    private BuildingState b;

    public PBBuilding Building{get;set;}

    public bool PlaceMode{get;set;}
   
    protected override void OnAssetLoaded (Object prefab)
    {
        GameObject go = (GameObject) Instantiate(prefab);
        
        BoxCollider srcBoxCollider = go.GetComponentInChildren<BoxCollider>();
        BoxCollider boxCollider = gameObject.GetComponent<BoxCollider>();
        boxCollider.size = srcBoxCollider.size;
        
        targetGo = go;
              
        if(PlaceMode){
            NotificationCenter.OnPlacementMode += OnPlacementMode;
            NotificationCenter.OnPlacementModeCanceled += OnPlacementModeCanceled;
            // While it is parented here, the model follows the placeholder as the player moves it.
            go.transform.parent = base.transform;
            go.transform.localPosition = Vector3.zero;

        }
        else{
            go.transform.parent = base.transform.parent;
            go.transform.position = base.transform.position;
            go.transform.rotation = base.transform.rotation;
        }

        b = go.GetComponentInChildren(typeof(BuildingState)) as BuildingState;
        BuildingsFactory.InjectDependencies (go);
        if(b != null){
            b.SetBuildingDO(Building);
            b.Init();
        }

        // Building must already be set before the asset loads, because its Uid names the model.
        go.name = Building.Uid;
        TriggerModelChanged (go);
        callback (go);

        if (!PlaceMode) {
            Destroy(gameObject); 
        }
    }

    private void OnPlacementMode(bool state){
        if(!state){

            // Construction starts only on commit, and only when the building state reports itself
            // empty.
            if (b != null && b.IsEmpty ()) {
                b.StartConstruction();
            }

            targetGo.transform.parent = base.transform.parent;
            targetGo.transform.position = base.transform.position;
            targetGo.transform.rotation = base.transform.rotation;

            // Both placement handlers are removed after a commit.
            NotificationCenter.OnPlacementMode -= OnPlacementMode;
            NotificationCenter.OnPlacementModeCanceled -= OnPlacementModeCanceled;
            Destroy(gameObject);
        }
    }

    private void OnPlacementModeCanceled(){
        Destroy(gameObject);
        NotificationCenter.OnPlacementModeCanceled -= OnPlacementModeCanceled;
        NotificationCenter.OnPlacementMode -= OnPlacementMode;
    }
}
