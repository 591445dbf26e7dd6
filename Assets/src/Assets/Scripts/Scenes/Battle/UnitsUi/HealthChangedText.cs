/*
 * Spawns a floating text that shows a unit's health change. Construct instantiates the damage-text
 * prefab with the unit's BoomPivot and moves it under the object tagged MainCanvas, keeping its
 * world position. ProcessEvent then writes the signed delta and plays an animator trigger that
 * destroys the object when the trigger ends.
 */
namespace Assets.Scripts.Scenes.Battle.UnitsUi
{
    using Assets.Scripts.GameEntities;
    using StormTypes.BasicTypes.Battle.Events;
    using ThirdParty.Zenlenia.Unity.Extensions;
    using ThirdParty.Zenlenia.Unity.PrefabCache;
    using ThirdParty.Zenlenia.Unity.Animation;
    using UnityEngine;
    using UnityEngine.UI;

    public class HealthChangedText : MonoBehaviour
    {
        [SerializeField]
        public Text HealthText;

        [SerializeField]
        public Animator Animator;

        public static HealthChangedText Construct(GameUnit u, BattleValueChangeEvent vch)
        {
            var gameObject = PrefabList.InstantiateUsingPrefabName(PrefabName.DamageText, u.BoomPivot);
            gameObject.ResetPSR();
            gameObject.transform.SetParent(GameObject.FindGameObjectWithTag("MainCanvas").transform, true);
            gameObject.ResetScale();
            var result = gameObject.GetComponent<HealthChangedText>();

            result.ProcessEvent(u, vch);

            return result;
        }

        public void ProcessEvent(GameUnit unitToTrack, BattleValueChangeEvent vch)
        {
            // A delta of zero counts as a loss but prints "+0". A delta of -7 prints "-7" with
            // HpMinus, and 5 prints "+5" with HpPlus.
            var hpChangedString = vch.Delta <= 0 ? "HpMinus" : "HpPlus";
            this.HealthText.text = vch.Delta.ToString("+0;-0");
            this.StartCoroutine(this.Animator.DestroyWhenTriggerEnds(hpChangedString, this.gameObject));
        }


    }
}
