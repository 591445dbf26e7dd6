/*
 * Serializable record tying one WorldCity to its flag and town sprites, flag color, scrolH value
 * and TownSlot object.
 */
using UnityEngine;
using StormTypes.BasicTypes.Map;

namespace Assets.Scripts.Scenes.GroupCamp
{
    [System.Serializable]
    public class TownInfo
    {
        public WorldCity City;

        public Sprite flagLogo;

        public Sprite tawnLogo;

        public Color flagColor;

        public float scrolH;

        public GameObject TownSlot;
    }
}
