/*
 * Contracts for objects showing a short name and a description, optionally identified by a game
 * entity id.
 */
using StormTypes.BasicTypes;

namespace StormTypes.Entities.Base
{
    public interface ILocalizable
    {
        string ShortName { get; }
        string Description { get; }
    }

    public interface ILocalizableEntity : ILocalizable
    {
        GameEntityId uid { get; }
    }
}
