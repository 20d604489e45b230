/*
 * Shows one lock requirement: the text LockManager gives for a LockItemConfig, and an icon chosen
 * by its lock type.
 */
using UnityEngine;
using UnityEngine.UI;
using PBConfig;

public class LockRequirementsCell : MonoBehaviour
{
    /// <summary>
    /// PUBLIC MEMBERS
    /// </summary>
    public GameObject iconHolder;
    public Image icon;
    public Text lockReasonText;
    public Sprite captainIcon;
    public Sprite masteryIcon;
    public Sprite perfectScoreIcon;
    
    private LockManager lockManager;

    void Awake()
    {
        lockManager = Singleton<GeneralManager>.Instance.LockManager;
    }
    
    public void SetLockReason(LockItemConfig lockConf)
    {
        lockReasonText.text = lockManager.LockedReasonText(lockConf);
        // The holder is enabled first so that a cell set again after hiding shows its icon; the
        // default case below hides it again.
        iconHolder.SetActive(true);

        switch ( (LockItemType) lockConf.Type) 
        {
            // Both picture-count types share captainIcon; any other type hides the icon holder.
            case LockItemType.PicsPerRegion:
            case LockItemType.TotalPics:
                icon.sprite = captainIcon;
                break;

            case LockItemType.TotalMasterySlots:
                icon.sprite = masteryIcon;
                break;

            case LockItemType.TotalMasteryLevel:
                icon.sprite = perfectScoreIcon;
                break;

            default:
                iconHolder.SetActive(false);
                break;

        }
    }
}
