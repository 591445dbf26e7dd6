/*
 * A component limited to one per object, whose static Construct takes a GameUnit and does nothing.
 */
namespace Assets.Scripts.Scenes.Battle.UnitsUi
{
    using Assets.Scripts.GameEntities;
    using UnityEngine;

    [DisallowMultipleComponent]
    public class UnitEffectLayer : MonoBehaviour
    {
        public static void Construct(GameUnit gameUnit)
        {
        }
    }
}
