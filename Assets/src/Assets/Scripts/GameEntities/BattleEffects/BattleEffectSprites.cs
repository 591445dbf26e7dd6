/*
 * Finds the icon for a battle effect by matching the effect type or id text against the names of
 * the serialized sprites.
 */
using System.Linq;
using Assets.ThirdParty.Zenlenia.Unity.Extensions;
using StormTypes.BasicTypes;
using StormTypes.BasicTypes.Battle.Effects;
using UnityEngine;

namespace Assets.Scripts.GameEntities.BattleEffects
{
    public class BattleEffectSprites : MonoBehaviour
    {
        [SerializeField] private UnityEngine.Sprite[] effectSprites;

        private UnityEngine.Sprite GetEffectIcon(string effectType)
        {
            // Returns the first sprite whose name ContainsNoCase finds within the effect text, or
            // null if none matches; when one sprite name is part of another, whichever comes first
            // in the array wins.
            return effectSprites.FirstOrDefault(t => effectType.ContainsNoCase(t.name));
        }

        public UnityEngine.Sprite GetEffectIcon(BattleEffectType effectType)
        {
            return GetEffectIcon(effectType.ToString());
        }

        public UnityEngine.Sprite GetEffectIcon(GameEntityId effectId)
        {
            return GetEffectIcon(effectId.ToString());   
        }
    }
}
