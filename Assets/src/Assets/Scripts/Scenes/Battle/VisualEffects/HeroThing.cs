/*
 * Shows a card's skill icon inside a cloud sprite, offset from its parent by Delta, then removes
 * itself. SetupFrom uses the aggressive cloud for Agressive cards and the defensive cloud for
 * every other card type. It then starts DestroyAfterTimeout, which waits Timeout seconds (2 by
 * default) and then waits for the "Hide" trigger to finish before the object is destroyed.
 */
using System.Collections;
using Assets.Scripts.Scenes.Shared.Extensions;
using Assets.ThirdParty.Zenlenia.Unity;
using Assets.ThirdParty.Zenlenia.Unity.Animation;
using StormTypes.BasicTypes.Battle.Skills;
using UnityEngine;

namespace Assets.Scripts.Scenes.Battle.VisualEffects
{
    public class HeroThing : PivotObject
    {
        public SpriteRenderer CloudImage;
        public SpriteRenderer SkillImage;
        public Sprite DefensiveCloud;

        public Sprite AgressiveCloud;

        private StormBattleCardDto domainModel;

        public Vector3 Delta;

        public float Timeout = 2f;


        public IEnumerator DestroyAfterTimeout()
        {
            // The Animator is taken from Pivot before the wait, so Pivot must carry one.
            var animator = Pivot.GetComponent<Animator>();
            yield return new WaitForSeconds(Timeout);
            yield return animator.DestroyWhenTriggerEnds("Hide");
        }

        public void SetupFrom(StormBattleCardDto model)
        {
            domainModel = model;

            // Starts with the defensive cloud; the check below replaces it only for aggressive
            // cards.
            CloudImage.sprite = DefensiveCloud;

            SkillImage.sprite = model.ToIcon();

            gameObject.transform.localPosition = Delta;
            if (domainModel.CardType == StormCardType.Agressive)
            {
                CloudImage.sprite = AgressiveCloud;
            }

            StartCoroutine(DestroyAfterTimeout());
        }
    }
}
