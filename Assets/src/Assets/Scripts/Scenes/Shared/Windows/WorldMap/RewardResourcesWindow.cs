/*
 * Shows resource rewards one entry at a time. SetupFrom stores the dictionary, takes its
 * enumerator and shows the first entry. A tap while the animator is in Idle advances to the next
 * entry. When the entries run out, the enumerator is disposed and the window closes. Each entry
 * shows the amount and the icon mapped for the resource.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.ThirdParty.Zenlenia.Unity;
using Assets.ThirdParty.Zenlenia.Unity.Animation;
using Assets.ThirdParty.Zenlenia.Unity.Extensions;
using StormTypes;
using StormTypes.BasicTypes.Resources;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.Shared.Windows.WorldMap
{
    public class RewardResourcesWindow : BasicWindow, IViewFor<QuantityDictionary<StormResource>>
    {
        [SerializeField] Image ResourceIcon;
        [SerializeField] Text ResourceAmount;
        [SerializeField] Animator animator;
        [SerializeField] List<ResourceIconMap> ResourceIcons;
        private QuantityDictionary<StormResource> model;
        /// <summary>
        /// A struct enumerator kept in a mutable field so each MoveNext advances the stored
        /// position between taps.
        /// </summary>
        private Dictionary<StormResource, int>.Enumerator enumerator;

        /// <summary>
        /// The next entry is shown only in Idle; Tap is triggered on every click either way.
        /// </summary>
        public override void OnPointerClick(PointerEventData eventData)
        {
            if (this.animator.IsInState("Idle"))
            {
                ShowNext();
            }
            animator.SetTrigger("Tap");
        }

        public void SetupFrom(QuantityDictionary<StormResource> m)
        {
            this.model = m;
            enumerator = model.GetEnumerator();
            ShowNext();
        }

        public void ShowNext()
        {
            // When no entry is left, the enumerator is disposed before closing; an empty
            // dictionary closes right after SetupFrom.
            if (!this.enumerator.MoveNext())
            {
                enumerator.Dispose();
                CloseWindow();
                return;
            }

            var resourceWithCount = this.enumerator.Current;
            // For example a value of 150 shows as "150".
            this.ResourceAmount.text = "" + resourceWithCount.Value;
            // With no icon mapped for the resource, the sprite from the previous entry or the
            // prefab stays.
            var resourceIcon = ResourceIcons.FirstOrDefault(t => t.Resource == resourceWithCount.Key);
            if (resourceIcon != null)
            {
                this.ResourceIcon.sprite = resourceIcon.Icon;
            }
        }

        public static BasicWindow Create(QuantityDictionary<StormResource> modelResourceReward)
        {
            return
                CreateWindow<RewardResourcesWindow, QuantityDictionary<StormResource>>(PrefabName.RewardResourcesWindow,
                    modelResourceReward);
        }
    }
}
