using System.Collections.Generic;
using UnityEngine;

public class SceneObjectsManager : MonoBehaviour
{
    /// <summary>
    /// The list is static and shared across scenes. INITIAL_CAPACITY is a const, so its value is
    /// ready here.
    /// </summary>
    private static List<GameObject> SceneObjects = new List<GameObject>(INITIAL_CAPACITY);
    private const int INITIAL_CAPACITY = 128;

    void Awake()
    {
        // The list is cleared on both Awake and OnDestroy, so objects from a previous scene are
        // dropped.
        SceneObjects.Clear();
    }

    private void OnDestroy()
    {
        SceneObjects.Clear();
    }

    public static void AddObjectToList(GameObject go)
    {
        SceneObjects.Add(go);
    }

    public static GameObject GetObjectFromList(string objectName)
    {
        return (SceneObjects.Find(go => go.name == objectName));
    }
}
