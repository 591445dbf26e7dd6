/*
 * Shows a unit's name, damage, armor and health in UI widgets. UpdateFrom fills them at once from
 * a unit snapshot, and ProcessHealthChangeEvent lowers the bar step by step in a coroutine run on
 * this component. Both paths end in SetNewHealthValue, which also hides the Pivot object once
 * health reaches zero.
 */
namespace Assets.Scripts.Scenes.Battle.UnitsUi
{
    using System.Collections;
    using Assets.ThirdParty.Zenlenia.Unity;
    using StormTypes.BasicTypes.Battle.Events;
    using StormTypes.Entities.Units;
    using UnityEngine;
    using UnityEngine.UI;

    public class HealthBar : PivotObject
    {
        public Text UnitName;
        public Text DamageValue;
        public Text ShieldValue;
        public Text HealthValue;

        public Slider HealthSlider;

        [SerializeField]
        GameObject ShieldRoot;

        private void SetNewHealthValue(float value)
        {
            // Any value below 1 counts as dead: it is shown as 0 and turns the Pivot off.
            if (value < 1f)
            {
                value = 0f;
            }

            this.HealthSlider.value = value;
            this.HealthValue.text = value.ToString(System.Globalization.CultureInfo.InvariantCulture);
            this.Pivot.SetActive(value > 0f);
        }

        public void UpdateFrom(StormUnitInBattleDto unit)
        {
            // The shield row is shown only for positive armor.
            this.ShieldRoot.SetActive(unit.CurrentArmor > 0);
            this.ShieldValue.text = unit.CurrentArmor.ToString();
            this.UnitName.text = unit.ShortName;
            this.DamageValue.text = unit.CurrentDamage.ToString();
            // The maximum is set before the value so that a new, higher value is not clipped by
            // the previous maximum.
            this.HealthSlider.maxValue = unit.TotalHealth;
            this.SetNewHealthValue(unit.CurrentHp);
        }

        public void ProcessHealthChangeEvent(BattleValueChangeEvent vch)
        {
            this.StartCoroutine(this.AnimateHealthChange(vch.NewValue, vch.Delta));
        }

        /// <summary>
        /// Lowers the bar 4 points per frame, never below the final value; e.g. delta -10 takes 3
        /// steps, then snaps to vchNewValue.
        /// </summary>
        private IEnumerator AnimateHealthChange(int vchNewValue, int vchDelta)
        {
            // A zero or positive delta skips the animation and sets the final value at once.
            while (vchDelta < 0)
            {
                var delta = 4; 

                vchDelta += delta;

                var value = HealthSlider.value - delta;

                // The clamp stops the last step from undershooting: going from 20 to 13 (delta
                // -7), the steps give 16 and then 13.
                if (value < vchNewValue)
                {
                    value = vchNewValue;
                }

                this.SetNewHealthValue(value);
                yield return new WaitForEndOfFrame();
            }

            this.SetNewHealthValue(vchNewValue);
        }

        public void UpdateAttackRate(int newAttackRate)
        {
            DamageValue.text = newAttackRate.ToString();
        }
    }
}
