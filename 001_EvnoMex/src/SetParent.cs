/*
 * Reparents the assigned child under the assigned parent when called.
 */
using UnityEngine;

public class SetParent : MonoBehaviour
{
    public Transform child;
    public Transform parent;

    public void DoSetParent()
    {
        child.parent = parent.transform;
    }
}
