// Stands in for the game server: sign-in.
using StormTypes.Messages.FromClient;
using StormTypes.Messages.FromServer.Basic;

namespace StormServer
{
    public static class LoginHandlers
    {
        public static void Register(GameServer server)
        {
            server.On<TokenData>(OnTokenData);
        }

        /// <summary>
        /// An old ApiVersion gets UpdateRequired and a token without a device id AuthFailed (the
        /// client ends the session on either); otherwise AuthSuccess, then the player's state.
        /// </summary>
        private static void OnTokenData(ServerSession session, TokenData token)
        {
            if (session.Server.OnMaintenance)
            {
                session.Send(BasicMessage.FromBasicType(BasicMessageType.ServerOnMaintenance));
                return;
            }
            if (!token.IsLatestApiVersion())
            {
                session.Send(BasicMessage.FromBasicType(BasicMessageType.UpdateRequired, TokenData.LatestKnownApiVersion));
                return;
            }
            if (!token.HasDeviceUid)
            {
                session.Send(BasicMessage.FromBasicType(BasicMessageType.AuthFailed));
                return;
            }
            var player = session.Server.Players.GetOrAdd(token.HashedDeviceId, id => new PlayerState(id));
            session.Player = player;
            session.Send(AuthSuccessMessage.From(player.Id));
            foreach (var message in player.InitialState())
            {
                session.Send(message);
            }
        }
    }
}
