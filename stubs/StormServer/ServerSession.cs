// Stands in for the game server: one connected client, in the client's own framing.
using System;
using System.Net.Sockets;
using System.Threading;

using ImmGate.Base.Network.Tlv;

using StormApi.Serializers;

using StormTypes;
using StormTypes.Messages;

namespace StormServer
{
    public sealed class ServerSession : MessageOrientedTlvClient<ProtocolMessageBase>
    {
        public readonly GameServer Server;

        /// <summary>
        /// Set once the token is accepted.
        /// </summary>
        public PlayerState Player { get; set; }

        public bool InLadderSearch { get; set; }

        /// <summary>
        /// The battle this session plays in, if any.
        /// </summary>
        public BattleHandlers.Battle Battle { get; set; }

        internal ServerSession(Socket socket, GameServer server)
            : base(socket, new StormObjectMaintainer(new DefaultStormSerializer()))
        {
            Server = server;
        }

        /// <summary>
        /// A failed send closes the connection.
        /// </summary>
        public void Send(ProtocolMessageBase message)
        {
            try
            {
                SendMessage(message);
            }
            catch (Exception)
            {
                Close();
            }
        }

        internal void Start()
        {
            new Thread(ReceiveLoop) { IsBackground = true, Name = "StormServer session" }.Start();
        }

        protected override void OnMessageReceived(ProtocolMessageBase message)
        {
            Server.Dispatch(this, message);
        }

        private void ReceiveLoop()
        {
            try
            {
                while (IsOnline)
                {
                    ProcessReceive();
                }
            }
            catch (Exception)
            {
                // The client left or sent a bad frame: the session ends.
            }
            Close();
            Server.Remove(this);
        }
    }
}
