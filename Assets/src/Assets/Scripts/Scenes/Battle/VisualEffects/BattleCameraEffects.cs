/*
 * Shakes the camera when a unit's health changes and ignores other value changes. The shake is
 * yielded inside the coroutine, so whatever runs it resumes only after the shake ends.
 */
using System.Collections;
using Assets.Scripts.Scenes.Battle.Interfaces;
using Assets.ThirdParty.Zenlenia.Unity.Effects;
using StormTypes.BasicTypes.Battle.Events;
using UnityEngine;

namespace Assets.Scripts.Scenes.Battle.VisualEffects
{
    public class BattleCameraEffects : MonoBehaviour, IStormValueChangeListener
    {
        [SerializeField] private PerlinShake cameraShake;


        private void Start()
        {
        }

        public IEnumerator OnStormValueChanged(BattleValueChangeEvent e)
        {
            if (e.Type == ValueChangeType.UnitHealthChanged)
            {
                yield return cameraShake.ShakePosition(0.2f, 10f, 0.25f);

            }
        }
    }
}
