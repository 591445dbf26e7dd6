/*
 * Server message carrying a newly enabled unit; ToString delegates to it and throws when Unit is
 * null.
 */
using StormTypes.Messages.FromServer;

namespace StormTypes.Entities.Units
{
    public class NewUnitEnabledDto : StormServerMessage
    {
        public  StormUnitDto Unit;

        public override string ToString()
        {
            return $"{Unit.ToString()}";
        }
    }
}
