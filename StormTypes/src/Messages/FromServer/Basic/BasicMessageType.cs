/*
 * Kinds of basic server message, covering results, maintenance, updates, authentication, sync,
 * ping, timer, debug, logins, visible messages and kicks.
 */
namespace StormTypes.Messages.FromServer.Basic
{
    public enum BasicMessageType
    {
        Invalid,
        Success,
        Failed,
        ServerOnMaintenance,
        UpdateRequired,
        AuthRequest,
        AuthFailed,
        OutOfSync,
        Ping,
        Timer,
        Debug,
        SomebodyLoggedIn,
        VisibleMessage,
        Kicked,
        AuthSuccess
    }
}
