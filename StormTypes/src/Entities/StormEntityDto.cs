/*
 * Carries an entity's id, description and short name as a protocol message payload.
 */
using StormTypes.BasicTypes;
using StormTypes.Messages;
using StormTypes.BasicTypes.Misc;

namespace StormTypes.Entities
{
    public class StormEntityDto : ProtocolMessageBase
    {
        public GameEntityId uid { get; set; }

        public string Description;

        public string ShortName;
    }
}
