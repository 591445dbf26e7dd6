using Assets.Scripts.Scenes.Shared;
using Assets.Scripts.Scenes.Shared.Extensions;
using StormTypes.BasicTypes.Battle.Skills;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Assets.Scripts.GameEntities
{
    /// <summary>
    /// A skill card in the skills collection panel: either picked by the unit or waiting in the
    /// collection. A tap opens the full skill window with its take and upgrade actions.
    /// </summary>
    public class CollectionSkillLogic : MonoBehaviour, IPointerClickHandler
    {
        [SerializeField]
        private Text ApCost;

        [SerializeField]
        private Image icon;

        [SerializeField]
        private Animator animator;

        public UnityEvent OnTakeThisSkill = new UnityEvent();

        public StormCardDto Model { get; private set; }

        public bool IsInCollection { get; private set; }

        public void SetupAsInCollection(StormCardDto skill)
        {
            Setup(skill, true);
        }

        public void SetupAsPicked(StormCardDto skill)
        {
            Setup(skill, false);
        }

        private void Setup(StormCardDto skill, bool isInCollection)
        {
            Model = skill;
            IsInCollection = isInCollection;
            icon.sprite = skill.ToIcon();
            ApCost.text = skill.Cost.ToString();
        }

        /// <summary>
        /// The take button of a card in the collection.
        /// </summary>
        public void TakeThisSkill()
        {
            OnTakeThisSkill.Invoke();
        }

        public void ActivateShakeState(bool activate)
        {
            animator.SetBool("Shake", activate);
        }

        public void ActivateViewState()
        {
            animator.SetBool("View", true);
        }

        public void DeactivateViewState()
        {
            animator.SetBool("View", false);
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            UpgradeableSkill.ShowAsFullScreen(this, Model, IsInCollection);
        }
    }
}
