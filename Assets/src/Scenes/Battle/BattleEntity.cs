/*
 * Keeps the BattleEntityId given through SetupFrom on a scene object; until then it holds the
 * type's default.
 */
using StormTypes.Messages.FromClient.Battle;
using UnityEngine;

namespace Scenes.Battle
{
    public class BattleEntity : MonoBehaviour
    {
        public BattleEntityId BattleEntityId { get; private set; }

        public void SetupFrom(BattleEntityId bid)
        {
            this.BattleEntityId = bid;
        }
    }
}
