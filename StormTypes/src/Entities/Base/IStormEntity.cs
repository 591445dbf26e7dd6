/*
 * A runtime object that also carries a game entity id as uid.
 */
using StormTypes.BasicTypes;

namespace StormTypes.Entities.Base
{
    public interface IStormEntity : IDynamicRuntimeObject
    {
        GameEntityId uid { get; }
    }
}
