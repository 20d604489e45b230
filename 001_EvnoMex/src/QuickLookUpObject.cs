/*
 * At Start, registers this object with the QuickLookUpManager so it can be found by
 * NameToSearchBy.
 */
using UnityEngine;


public class QuickLookUpObject : MonoBehaviour
{
    public string NameToSearchBy = "Default-Prop-Name";

    void Start()
    {
        QuickLookUpManager quickLookUp = QuickLookUpManager.GetInstance();
        quickLookUp.AddObjectToList(this);
    }
}
