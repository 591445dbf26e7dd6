/*
 * Hides the "your turn" pivot at Start and shows it again each time the player's own turn begins.
 */
using Assets.Scripts.Scenes.Battle.Interfaces;
using Assets.Scripts.Scenes.Battle.Interfaces.Turns;
using Assets.ThirdParty.Zenlenia.Unity;
using System.Collections;
using Assets.ThirdParty.Zenlenia.Unity.Extensions;
using StormTypes.Messages.FromServer.Battle;
using UnityEngine;

namespace Assets.Scripts.Scenes.Battle
{
    internal class ShowYourTurnText : PivotObject, IOwnTurnStartedListener
    {
        public IEnumerator OnOwnTurnStarted(TurnStarted ts)
        {
            // Turning the pivot off then on reruns its enable-time behaviour, even if it is
            // already active.
            Pivot.DisableThenEnable();
            yield return 0;
        }

        private void Start()
        {
            Pivot.SetActive(false);
        }
    }
}
