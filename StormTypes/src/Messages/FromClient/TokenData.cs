/*
 * Describes a client's login identity: social account, device id, platform, language and version
 * strings. Equals, GetHashCode, == and != all look only at UniqueDeviceId. Two tokens with
 * different social data or versions therefore compare equal when their device ids match.
 * IsLatestApiVersion checks whether ApiVersion is exactly the compiled-in constant.
 */
using System;
using StormTypes.BasicTypes.Misc;
using ImmGate.Base.Extensions;

namespace StormTypes.Messages.FromClient
{
    public class TokenData : StormClientMessage
    {
        public string SocialUserName;
        public string SocialUid;
        public string UniqueDeviceId;
        public string Telemetry = string.Empty;
        public StormRuntimePlatform Platform;
        public StormSystemLanguage DeviceLanguage = StormSystemLanguage.Unknown;
        public string Version = string.Empty;
        public string Reserved = string.Empty;
        public string ApiVersion;
        public const string LatestKnownApiVersion = "1.3.05" ;
        

        protected bool Equals(TokenData other)
        {
            // The static string.Equals call treats two null ids as equal, so two tokens that both
            // lack a device id are equal.
            return string.Equals(UniqueDeviceId, other.UniqueDeviceId);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // The exact runtime type must match, so a TokenData never equals an instance of a
            // subclass even with the same id.
            if (obj.GetType() != GetType()) return false;
            return Equals((TokenData)obj);
        }

        public override int GetHashCode()
        {
            // A null id hashes to 0, which agrees with Equals treating all null ids as equal.
            return (UniqueDeviceId != null ? UniqueDeviceId.GetHashCode() : 0);
        }

        public static bool operator ==(TokenData c1, TokenData c2)
        {
            // Casting to object makes the null test skip this operator, which would otherwise call
            // itself.
            if ((object)c1 == null || (object)c2 == null)
            {
                // Both null gives true; exactly one null gives false.
                return (Object.Equals(c1, null) == Object.Equals(c2, null));
            }

            return c1.UniqueDeviceId == c2.UniqueDeviceId;
        }

        public static bool operator !=(TokenData c1, TokenData c2)
        {
            return !(c1 == c2);
        }

        public override string ToString()
        {
            return string.Format("{0}: {1}, {2}: {3}, SocialUid:{4} SocialUserName:{5}  {6}: {7}, {8}: {9}, {10}: {11}, {12}: {13}, {14}: {15}", "ApiVersion", ApiVersion, "UniqueDeviceId", UniqueDeviceId, SocialUid, SocialUserName, "Telemetry",
                Telemetry, "DeviceLanguage", DeviceLanguage, "Platform", Platform, "Version", Version, "Reserved",
                Reserved);
        }

        public TokenData()
        {
            // Only the social fields become empty here; UniqueDeviceId and ApiVersion stay null
            // until set.
            SocialUid = SocialUserName = String.Empty;
        }

        public static TokenData FromDemo2()
        {
            // Two tokens from the same demo factory compare equal, since only the device id is
            // compared.
            return new TokenData() {UniqueDeviceId = "demo2"};
        }

        public static TokenData FromDemo()
        {
            return new TokenData(){UniqueDeviceId = "demo"};
        }

        public bool IsLatestApiVersion()
        {
            // Null or empty gives false. Otherwise the match is exact text, so "1.3.5" does not
            // match "1.3.05".
            if (string.IsNullOrEmpty(ApiVersion)) return false;

            return ApiVersion == LatestKnownApiVersion;
        }

        public bool HasDeviceUid => !string.IsNullOrEmpty(UniqueDeviceId);

        public bool HasSocialUid => !string.IsNullOrEmpty(SocialUid);

        /// <summary>
        /// Returns UniqueDeviceId itself, with nothing applied to it.
        /// </summary>
        public string HashedDeviceId => UniqueDeviceId;
    }
}
