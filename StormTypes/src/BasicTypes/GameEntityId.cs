/*
 * A struct identifier that wraps one string and compares by ordinal string equality, including
 * through == and !=. It can be built from a type's simple name, from a raw string, or as Empty.
 */
using System;

namespace StormTypes.BasicTypes
{
    public struct GameEntityId
    {
        public string UniqueId;

        public bool Equals(GameEntityId other)
        {
            return string.Equals(UniqueId, other.UniqueId);
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            return obj is GameEntityId && Equals((GameEntityId) obj);
        }

        public override int GetHashCode()
        {
            // A null id hashes to 0, which matches Equals treating two null ids as equal.
            return UniqueId != null ? UniqueId.GetHashCode() : 0;
        }

        public static GameEntityId FromType(Type t)
        {
            // Type.Name has no namespace, so same-named types in different namespaces give equal
            // ids.
            return new GameEntityId {UniqueId = t.Name};
        }

        public static GameEntityId Empty()
        {
            return new GameEntityId {UniqueId = string.Empty};
        }

        public bool IsEmpty()
        {
            // A null, empty or one-character id counts as empty, so "A" is treated like Empty()
            // even though it is not equal to it.
            return string.IsNullOrEmpty(UniqueId) || UniqueId.Length < 2;
        }

        public override string ToString()
        {
            return $"{UniqueId}";
        }

        public static GameEntityId FromString(string uid)
        {
            GameEntityId res;
            res.UniqueId = uid;
            return res;
        }

        public static bool operator ==(GameEntityId c1, GameEntityId c2)
        {
            return c1.Equals(c2);
        }

        public static bool operator !=(GameEntityId c1, GameEntityId c2)
        {
            return !c1.Equals(c2);
        }
    }
}
