/*
 * Lists the part slots of a glove item for DressHelper and reports its item type as Gloves.
 */
using Assets.ThirdParty.Zenlenia.Unity.Sprites;
using StormTypes.Entities.Items;
using UnityEngine;

namespace Assets.Scripts.DressBuilders
{
    [RequireComponent(typeof( SpriteRenderer))]
    public class GloveBuilder : BaseBuilder
    {
        public GameObject FrontForeArm;
        public GameObject BackForeArm;

        //replace current fingers
        public GameObject FingersFull;
        public GameObject Fingers;

        /// <summary>
        /// Any part name containing "finger", ignoring case, such as "Fingers", replaces the bare
        /// parts on its bone; forearm parts are drawn without hiding anything.
        /// </summary>
        public override bool ReplacePart(string partName)
        {
            return partName.ToLower().Contains("finger");
        }

        public override ItemType GetItemType()
        {
            return ItemType.Gloves;
        }
    }
}
