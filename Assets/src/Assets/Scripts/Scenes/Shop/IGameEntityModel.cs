/*
 * Exposes an entity's GameEntityId and a check for whether it contains a given id.
 */
using StormTypes.BasicTypes;

namespace Assets.Scripts.Scenes.Shop
{
    public interface IGameEntityModel
    {
        GameEntityId EntityId { get; }
        bool ContainsId(GameEntityId id);
    }
}
