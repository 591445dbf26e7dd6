/*
 * Identifies something in a battle by the owning player's id, a GameEntityId and an instance id,
 * with value equality across all three. Factory methods fill the fields and use empty strings for
 * unset parts. IsEmpty treats any id without a player as empty, which ToString prints as "Empty".
 */
using System;
using StormTypes.BasicTypes;

namespace StormTypes.Messages.FromClient.Battle
{
    public struct BattleEntityId
    {
        public static BattleEntityId SetupFromNoEntity()
        {
            return new BattleEntityId()
            {
                PlayerId = string.Empty,
                EntityId = GameEntityId.FromString(string.Empty),
                InstanceId = string.Empty
            };
        }

        public static BattleEntityId SetupFrom(string playerId, GameEntityId uid)
        {
            // A struct local must have every field assigned before it is returned, so adding a
            // field means updating both SetupFrom methods.
            BattleEntityId result;
            result.EntityId = uid;
            result.PlayerId = playerId;
            result.InstanceId = string.Empty;

            return result;
        }

        public static BattleEntityId SetupFrom(string playerId, GameEntityId uid, string instanceId)
        {
            BattleEntityId result;
            result.EntityId = uid;
            result.PlayerId = playerId;
            result.InstanceId = instanceId;

            return result;
        }

        public bool Equals(BattleEntityId other)
        {
            // Strings compare ordinally and null differs from empty, so a default instance's null
            // strings do not match SetupFromNoEntity's empty ones even though both count as empty.
            return string.Equals(PlayerId, other.PlayerId) && 
                EntityId.Equals(other.EntityId) && 
                string.Equals(InstanceId, other.InstanceId);
        }

        public override bool Equals(object obj)
        {
            // Only a boxed BattleEntityId can match; null or any other type gives false.
            if (ReferenceEquals(null, obj)) return false;
            return obj is BattleEntityId && Equals((BattleEntityId)obj);
        }

        public override int GetHashCode()
        {
            // Overflow wraps instead of throwing, null strings contribute 0, and each field
            // compared in Equals is mixed in.
            unchecked
            {
                var hashCode = (PlayerId != null ? PlayerId.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ EntityId.GetHashCode();
                hashCode = (hashCode * 397) ^ (InstanceId != null ? InstanceId.GetHashCode() : 0);
                return hashCode;
            }
        }

        /// <summary>
        /// Only PlayerId is checked, so an id naming an entity without a player still counts as
        /// empty.
        /// </summary>
        public bool IsEmpty() { return String.IsNullOrEmpty(PlayerId); }

        public static bool operator ==(BattleEntityId c1, BattleEntityId c2)
        {
            return c1.Equals(c2);
        }

        public static bool operator !=(BattleEntityId c1, BattleEntityId c2)
        {
            return !c1.Equals(c2);
        }

        public override string ToString()
        {
            if (IsEmpty()) { return "Empty"; }

            return $"{nameof(PlayerId)}: {PlayerId}, {nameof(EntityId)}: {EntityId}, {nameof(InstanceId)}: {InstanceId}";
        }

        public string PlayerId;
        public GameEntityId EntityId;
        public string InstanceId;
    }
}
