// Stand-in for the Unity engine (UnityEngine.dll): platform sign-in (Social), a local user that
// Authenticate signs in, as Unity's own local platform does.
using System;

namespace UnityEngine.SocialPlatforms
{
    public interface IUserProfile
    {
        string userName { get; }
        string id { get; }
    }

    public interface ILocalUser : IUserProfile
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    /// <summary>
    /// Unity's ISocialPlatform also declares achievement, leaderboard and score members, and its
    /// ILocalUser adds friends and underage; this stub keeps only localUser.
    /// </summary>
    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
    }

    internal sealed class LocalUser : ILocalUser
    {
        public string userName { get { return authenticated ? "Local" : ""; } }
        public string id { get { return authenticated ? "0" : ""; } }
        public bool authenticated { get; private set; }

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            if (callback != null)
                callback(true);
        }
    }

    internal sealed class Platform : ISocialPlatform
    {
        private readonly ILocalUser user = new LocalUser();

        public ILocalUser localUser { get { return user; } }
    }
}

namespace UnityEngine
{
    public static class Social
    {
        public static SocialPlatforms.ISocialPlatform Active { get; set; } = new SocialPlatforms.Platform();

        public static SocialPlatforms.ILocalUser localUser { get { return Active.localUser; } }
    }
}
