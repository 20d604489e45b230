/*
 * Holds a page button's icon and its two border images, so the window can set the sprite and
 * recolor both border halves in one call.
 */
using UnityEngine;
using UnityEngine.UI;

public class UnbarrenPanelButtonController : MonoBehaviour
{
    public Image borderLeft;
    public Image borderRight;
    public Image icon;

    public void SetSprite(Sprite iconSprite)
    {
        icon.sprite = iconSprite;
    }

    public void SetBorderColor(Color color)
    {
        borderLeft.color = color;
        borderRight.color = color;
    }
}
