/*
 * Describes a unit-hit battle animation event: damage dealt, whether it was blocked, and whether
 * armor is ignored. Factory methods preset the shoot or melee animation name, which IsDistanceHit
 * later compares against.
 */
using System;

namespace StormTypes.BasicTypes.Battle.Events {
    public class StormHitInfo : BattleAnimationEvent {
        public const string DefaultShootAnimationName = "Shoot";
        public const string DefaultMeleeAnimationName = "Melee";

        public int Damage;
        public bool Blocked;
        public bool IgnoreArmor = false;

        /// <summary>
        /// Ranged detection rests only on the exact "Shoot" name, so any other animation name
        /// counts as a non-distance hit.
        /// </summary>
        public bool IsDistanceHit() {
            return AnimationName == DefaultShootAnimationName;
        }

        public StormHitInfo Clone() {
            // Shallow copy, so the clone's Damage, Blocked and IgnoreArmor can change without
            // affecting the original.
            return MemberwiseClone() as StormHitInfo;
        }

        public StormHitInfo() {
            Type = BattleAnimationEvent.EventType.UnitHit;
            ParalellProcessingAllowed = false;
        }

        public static StormHitInfo DefaultShoot() {
            return new StormHitInfo { AnimationName = DefaultShootAnimationName };
        }

        public static StormHitInfo DefaultMelee() {
            return new StormHitInfo { AnimationName = DefaultMeleeAnimationName };
        }
    }
}
