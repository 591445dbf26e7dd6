using System;
using StormTypes.BasicTypes.Strings;

namespace StormTypes.BasicTypes.Battle.Triggers
{
    /// <summary>
    /// Data transfer object which server will use
    /// for transfering triggers between DataBase and Application end
    /// </summary>
    public sealed class StormTriggerDto
    {
        /// <summary>
        /// Type of the trigger
        /// </summary>
        public BattleTriggerType TriggerType = BattleTriggerType.Invalid;

        /// <summary>
        /// Special modifier for trigger type
        /// </summary>
        public int TriggerModifier = 0;

        /// <summary>
        /// Special description for trigger, based on type and modified. 
        /// </summary>
        public string Description
        {
            // The description is computed on every read from the current type and modifier, so
            // nothing is cached in the DTO.
            get { return Translations.GetTriggerDescription(this); }
        }
    }

 
}
