/*
 * Shows fragment rewards one entry at a time. SetupFrom stores the dictionary, takes its
 * enumerator and shows the first entry. Each tap while the animator is in Idle moves to the next
 * entry, and the window closes once the entries run out. Each entry shows the fragment's character
 * name, fragment name, count and, if one is mapped, its icon.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.ThirdParty.Zenlenia.Unity;
using Assets.ThirdParty.Zenlenia.Unity.Animation;
using Assets.ThirdParty.Zenlenia.Unity.Extensions;
using StormTypes;
using StormTypes.BasicTypes.Resources;
using StormTypes.BasicTypes.Strings;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.Shared.Windows.WorldMap
{
    public class RewardFragmentsWindow : BasicWindow, IViewFor<QuantityDictionary<ItemFragment>>
    {
        [SerializeField] List<ItemFragmentIconMap> Icons;
        [SerializeField] Text CharacterName;
        [SerializeField] Text FragmentName;
        [SerializeField] Text FragmentQuantity;
        [SerializeField] Image FragmentIcon;
        [SerializeField] Animator animator;
        /// <summary>
        /// A struct enumerator held in a non-readonly field, so MoveNext on it advances the stored
        /// position from one tap to the next.
        /// </summary>
        private Dictionary<ItemFragment, int>.Enumerator enumerator;
        private QuantityDictionary<ItemFragment> model;
        /// <summary>
        /// An empty dictionary makes the first ShowNext close the window at once.
        /// </summary>
        public void SetupFrom(QuantityDictionary<ItemFragment> m)
        {
            this.model = m;
            this.enumerator = model.GetEnumerator();
            ShowNext();
        }

        public static RewardFragmentsWindow Create(QuantityDictionary<ItemFragment> m)
        {
            return CreateWindow<RewardFragmentsWindow, QuantityDictionary<ItemFragment>>(PrefabName.RewardFragmentWindow, m);
        }

        /// <summary>
        /// The next entry is shown only in Idle, but Tap is triggered on every click, so a click
        /// during an animation only drives the animator.
        /// </summary>
        public override void OnPointerClick(PointerEventData eventData)
        {
            if (this.animator.IsInState("Idle"))
            {
                this.ShowNext();
            }  
            animator.SetTrigger("Tap");
        }


        void ShowNext()
        {
            // A null model or an exhausted enumerator closes the window; with two entries, the
            // third call lands here.
            if (model == null || !enumerator.MoveNext())
            {
                this.CloseWindow();
                return;
            }

            ShowInfoFor(enumerator.Current);
        }

        private void ShowInfoFor(KeyValuePair<ItemFragment, int> fragmentWithCount)
        {
            this.CharacterName.text = fragmentWithCount.Key.ToCharacter().ToLocalizedString();
            this.FragmentQuantity.text = fragmentWithCount.Value.ToString();
            this.FragmentName.text = fragmentWithCount.Key.ToLocalizedString();
            // With no icon mapped for the fragment, the sprite from the previous entry or the
            // prefab stays.
            var fragmentIcon = Icons.FirstOrDefault(t => t.Fragment == fragmentWithCount.Key);
            if (fragmentIcon != null)
            {
                this.FragmentIcon.sprite = fragmentIcon.Icon;
            }
        }

    }
}
