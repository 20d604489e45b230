using System.Collections.Generic;
using UnityEngine;
 
/// <summary>
/// Keeps a list of registered objects that can be looked up by name
/// </summary>
public class QuickLookUpManager : MonoBehaviour
{
    public List<QuickLookUpObject> members;

    /// <summary>
    /// Look for the manager object, creating it if it does not exist yet
    /// </summary>
    public static QuickLookUpManager GetInstance()
    {
        // The leading slash limits the search to root objects, so a nested object with this name
        // is not found.
        GameObject managerObject = GameObject.Find("/"+"QuickLookUpManager");
        if (managerObject == null)
        {
            // Adding the component here runs Awake at once, so members exists before the first
            // AddObjectToList.
            managerObject = new GameObject("QuickLookUpManager", typeof(QuickLookUpManager));
        }

        return managerObject.GetComponent<QuickLookUpManager>();
    }
 
    /// <summary>
    /// Create the member list when we wake up
    /// </summary>
    private void Awake()
    {
        members = new List<QuickLookUpObject>();
    }

    public void AddObjectToList(QuickLookUpObject member)
    {
       members.Add(member); 
    }

    public GameObject GetObjectFromList(string name)
    {
        // The first registered match wins for duplicate names. Returns null when there is none.
        QuickLookUpObject found = members.Find(member => member.NameToSearchBy == name);
        return found != null ? found.gameObject : null;
    }
}
