/*
 * Drives one upgrade fx: Init fires the exhibit or common animator trigger, and AnimationEnded
 * destroys root.
 */
using UnityEngine;

public class BuildingUpgradedEffectSubController : MonoBehaviour
{
    [SerializeField]
    private GameObject root;
    [SerializeField]
    private Animator animator;

    public void Init(bool exhibitUpgrade)
    {
        animator.SetTrigger(exhibitUpgrade ? "exhibitUpgrade" : "commonUpgrade");
    }
    public void AnimationEnded()
    {
        Destroy(root);
    }
}
