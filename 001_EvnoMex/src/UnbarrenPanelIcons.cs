/*
 * Component on a per-island prefab that holds the page-button icons, matched to buttons by index.
 */
using UnityEngine;

public class UnbarrenPanelIcons : MonoBehaviour
{
    public Sprite[] icons;
}
