/*
 * Serializable description of a world-map battle point: its id, its background object and its
 * localized name.
 */
using System;
using Assets.ThirdParty.Zenlenia.Unity.Localization;
using Assets.Scripts.Shared;

namespace Assets.Scripts.Scenes.WorldMap
{
    [Serializable]
    public class BattlePointDetails
    {
        public WorldPointIdSerialized id;
        public UnityEngine.GameObject Background;
        public LangValue[] LocalizedPointName;

        public override string ToString()
        {
            return id.ToString();

        }

        public string VisibleName
        {
            // Resolves the localized name again on each access.
            get { return LocalizedPointName.LocalizedValue(); }
        }

        public BattlePointDetails Clone()
        {
            // MemberwiseClone is shallow, so the clone shares the Background object and the
            // LocalizedPointName array.
            return (BattlePointDetails)MemberwiseClone();
        }

    }
}
