/*
 * Renames its object to NameToSearchBy and adds it to SceneObjectsManager's shared list at Start.
 */
using UnityEngine;

public class SceneObjectMember : MonoBehaviour
{
    public string NameToSearchBy = "Default-Prop-Name";

    void Start()
    {
        this.gameObject.name = NameToSearchBy;
        SceneObjectsManager.AddObjectToList(this.gameObject);
    }
}
