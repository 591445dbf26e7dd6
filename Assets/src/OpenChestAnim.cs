/*
 * Chest-opening animation spawned under a parent with the chest sprite; each frame it checks the
 * animator and deactivates its object once the End state is reached.
 */
using Assets.ThirdParty.Zenlenia.Unity.Animation;
using Assets.ThirdParty.Zenlenia.Unity.PrefabCache;
using UnityEngine;
using UnityEngine.UI;

public class OpenChestAnim : MonoBehaviour
{
    [SerializeField]
    private Animator animator;

    [SerializeField]
    private Image Icon;

    public static OpenChestAnim Create(Sprite chest, GameObject parent)
    {
        var window = PrefabList.InstantiateUsingPrefabName<OpenChestAnim>(PrefabName.OpenChestAnim, parent);
        window.Icon.sprite = chest;
        return window;
    }


    void Update ()
    {
        // The object is deactivated, not destroyed, so it stays under its parent.
        if (animator.IsInState("End") && gameObject.activeSelf)
        {
            gameObject.SetActive(false);
        }
    }
}
