/*
 * Fills a battle point's identity from scene object names and checks its details for completeness.
 * UpdatePointIdentity reads the point index from this object's name and the city from its parent's
 * name, and Reset runs it automatically. Validate throws on the first missing or invalid field it
 * finds.
 */
using System;
using UnityEngine;

namespace Assets.Scripts.Scenes.WorldMap
{
    [DisallowMultipleComponent]
    public class BattlePointInformation : MonoBehaviour
    {
        public BattlePointDetails PrimaryInformation;

        /// <summary>
        /// Unity calls Reset when the component is added or reset in the editor, so a new point
        /// gets its identity from names at once.
        /// </summary>
        void Reset()
        {
            UpdatePointIdentity();
        }

        public void UpdatePointIdentity()
        {
            PrimaryInformation.id.City = GetCityFromParentObjectName();
            PrimaryInformation.id.Index = GetIndexFromObjectName();
        }

        /// <summary>
        /// The first underscore-separated token must parse as an int: a name of "3_Hill" gives
        /// index 3. A non-numeric first token makes int.Parse throw.
        /// </summary>
        int GetIndexFromObjectName()
        {
            var data = SplitName(gameObject.name);
            return int.Parse(data[0]);
        }

        /// <summary>
        /// The parent's second token must be the exact name of a WorldCity member, or Enum.Parse
        /// throws. A parent name with fewer than two tokens makes the index out of range.
        /// </summary>
        StormTypes.BasicTypes.Map.WorldCity GetCityFromParentObjectName()
        {
            var data = SplitName(gameObject.transform.parent.name);
            return (StormTypes.BasicTypes.Map.WorldCity) Enum.Parse(typeof(StormTypes.BasicTypes.Map.WorldCity), data[1]);
        }

        /// <summary>
        /// Because empty entries are removed, leading, trailing or repeated underscores do not
        /// shift the token positions: "__3_Hill" still yields "3" first.
        /// </summary>
        string[] SplitName(string name)
        {
            return name.Split(new[] {"_"}, StringSplitOptions.RemoveEmptyEntries);
        }

        public override string ToString()
        {
            return PrimaryInformation.ToString();
        }

        /// <summary>
        /// The message gets the details' ToString text appended, so the failing point can be
        /// identified.
        /// </summary>
        void RaiseValidationError(string message)
        {
            throw new Exception(message + " : " + this.ToString());
        }

        /// <summary>
        /// The checks run in order and the first failure throws, so later problems are reported
        /// only after earlier ones are resolved.
        /// </summary>
        public void Validate()
        {
            if (PrimaryInformation.Background == null)
            {
                RaiseValidationError("Background is empty");
            }

            if (!PrimaryInformation.id.IsValid)
            {
                RaiseValidationError("Point id is invalid");
            }

            if (PrimaryInformation.LocalizedPointName == null || PrimaryInformation.LocalizedPointName.Length < 1)
            {
                RaiseValidationError("Point localization missing");
            }
        }
    }
}
