/*
 * Shows a localized taunt and plays its speech animation. With IsEnemyTaunt set, it listens to the
 * battle's activity event and shows PlayerTaunt activities; otherwise callers invoke ShowTaunt
 * directly. The same flag mirrors the animation through the Flip parameter.
 */
using Assets.Scripts.GameEntities;
using StormTypes.Messages.Bidirectional.Battle;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Data.Prefabs.Battle.Taunts
{
    public class DisplayBattleTaunts : MonoBehaviour
    {
        [SerializeField] Animator animator;

        [SerializeField] public Text TauntText;

        [SerializeField] public bool IsEnemyTaunt;

        void OnEnable()
        {
            if(IsEnemyTaunt)
            GameWorld.Instance.Battle.OnBattleActivity += Battle_OnBattleActivity;
        }

        void OnDisable()
        {
            // Runs even when nothing was subscribed; removing a handler that was never added
            // leaves the event unchanged.
            GameWorld.Instance.Battle.OnBattleActivity -= Battle_OnBattleActivity;
        }

        void Battle_OnBattleActivity(object sender, BattleActivity activity)
        {
            if (activity.Type == BattleActivity.ActivityType.PlayerTaunt)
                ShowTaunt(activity.Taunt);
        }

        void Start () {
            animator.SetBool("Flip", IsEnemyTaunt);
        }

        public void ShowTaunt (BattleTaunt taunt) {
            TauntText.text = taunt.ToLocalizedString();
            animator.SetTrigger("Say");
        }
    }
}
