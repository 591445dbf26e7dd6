/*
 * Groups a battle event's possible parts as public fields: object, animation, value, card and
 * effect events. ToString returns only a fixed label.
 */
namespace StormTypes.BasicTypes.Battle.Events
{
    public class BattleEvent
    {
        public StormObjectEvent GameObjectEvent;
        public BattleAnimationEvent AnimationEvent;
        public BattleValueChangeEvent ValueEvent;
        public BattleCardEvent CardEvent;
        public BattleEffectEvent EffectEvent;

        public override string ToString()
        {
            return "BattleEvent";
        }
    }
}
