/*
 * Front end for one IStormClient at a time: it builds the default serializer, maintainer and
 * StormNetClient, re-raises the client's connection, exception and message events as its own, and
 * tracks the logged-in player and round-trip time. Round-trip time runs from NotifyTokenData to
 * the first AuthSuccessMessage and is cleared on disconnect or client swap. SetupNewClient
 * detaches and disconnects any previous client before wiring the new one.
 */
namespace StormApi
{
    using System;

    using ImmGate.Base.Events;

    using StormApi.Serializers;

    using StormTypes;
    using StormTypes.Messages;
    using StormTypes.Messages.FromServer.Basic;

    using PingRequest = StormTypes.Messages.FromClient.PingRequest;

    public class StormWorld : EventProcessing.IPmbMessageEmitter
    {
        private int roundTripTime;
        /// <summary>
        /// Environment.TickCount when the last token was sent; 0 after a reset.
        /// </summary>
        private int tokenDataSendedAt;
        public StormObjectMaintainer Maintainer;

        public int Ping
        {
            // Half the round trip, rounded to even on ties: a 45 ms round trip gives 22.5,
            // reported as 22, while 47 ms gives 23.5, reported as 24.
            get { return (int)Math.Round(this.RoundTripTime / 2f); }
        }

        public int RoundTripTime
        {
            get
            {
                // TickCount differences can come out negative, for example when the counter has
                // wrapped between send and reply, so negative values report as 0.
                if (this.roundTripTime < 0)
                    return 0;
                return this.roundTripTime;
            }
        }

        public void NotifyTokenData(StormTypes.Messages.FromClient.TokenData token)
        {
            this.tokenDataSendedAt = Environment.TickCount;
            this.Client.SendMessageAsync(token);
        }

        public void NotifyPing(PingRequest ping)
        {
            this.Client.SendMessageAsync(ping);
        }

        public IStormClient Client
        {
            get;
            private set;
        }

        public void SetupNewClient(IStormClient client)
        {
            // Cleanup runs first so the old client's events no longer reach this world and its
            // connection is closed.
            this.Cleanup();

            this.Client = client;

            this.Client.MessageReceived += this.Client_MessageReceived;
            this.Client.OnDisconnected += this.ClientOnDisconnected;
            this.Client.OnConnected += this.ClientOnConnected;
            this.Client.OnException += this.Client_OnException;
        }

        #region Events Imitations

        private void Client_OnException(object sender, Exception e)
        {
            this.DoOnException(e);
        }

        private void ClientOnConnected(object sender)
        {
            this.DoOnConnected();
        }

        private void ClientOnDisconnected(object sender)
        {
            // Resetting here lets the next connection's auth time its own round trip.
            this.ResetRtt();
            this.DoOnDisconnected();
        }

        #endregion Events Imitations

        public string LoggedPlayerId
        {
            get;
            private set;
        } = string.Empty;

        public StormWorld()
        {
            // The same maintainer instance, built on the compressed JSON serializer, is handed to
            // the net client as its packet maintainer.
            this.Maintainer = new StormObjectMaintainer(new DefaultStormSerializer());
            this.SetupNewClient(new StormNetClient(this.Maintainer));
        }

        private void Client_MessageReceived(object sender, StormTypes.Messages.ProtocolMessageBase e)
        {
            this.ProcessMessage(e);
        }

        private void ProcessMessage(ProtocolMessageBase message)
        {
            var authSuccess = message as AuthSuccessMessage;
            if (authSuccess != null)
            {
                this.LoggedPlayerId = authSuccess.PlayerId;
                // Only the first auth success after a reset is timed: a token sent at tick 1000
                // and auth at tick 1080 stores 80, and later auth successes leave it unchanged
                // while it is nonzero, until ResetRtt sets it back to 0.
                if (this.roundTripTime == 0)
                    this.roundTripTime = Environment.TickCount - this.tokenDataSendedAt;
            }
            
            var handler = this.MessageReceived;
            if (handler != null)
            {
                handler(this, message);
            }
        }

        public bool IsOnline
        {
            get
            {
                return this.Client.IsOnline;
            }
        }

        public event ImmGateEventHandler<ProtocolMessageBase> MessageReceived;

        public void ConnectAsync(string hostName, int port = 31809)
        {
            this.Client.ConnectAsync(hostName, port);
        }

        public void Disconnect()
        {
            this.ResetRtt();
            this.Client.Disconnect();
            // LoggedPlayerId starts as an empty string but becomes null after Disconnect or
            // Cleanup, so readers must handle both.
            this.LoggedPlayerId = null;
        }

        #region global events

        public event ImmGateEventHandler OnConnected;
        public event ImmGateEventHandler OnDisconnected;
        public event ImmGateEventHandler<Exception> OnException;

        #endregion global events

        private void OnMessageReceived(ProtocolMessageBase e)
        {
            var handler = this.MessageReceived;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void ResetRtt()
        {
            this.tokenDataSendedAt = 0;
            this.roundTripTime = 0;
        }

        private void Cleanup()
        {
            if (this.Client != null)
            {
                this.ResetRtt();
                this.Client.MessageReceived -= this.Client_MessageReceived;
                this.Client.OnDisconnected -= this.ClientOnDisconnected;
                this.Client.OnConnected -= this.ClientOnConnected;
                this.Client.OnException -= this.Client_OnException;
                // The old client is disconnected only after its handlers are removed, so its
                // disconnect event does not reach this world.
                this.Client.Disconnect();
            }

            this.Client = null;
            this.LoggedPlayerId = null;
        }

        protected virtual void DoOnConnected()
        {
            var handler = this.OnConnected;
            if (handler != null)
            {
                handler(this);
            }
        }

        protected virtual void DoOnDisconnected()
        {
            var handler = this.OnDisconnected;
            if (handler != null)
            {
                handler(this);
            }
        }

        protected virtual void DoOnException(Exception exception)
        {
            var handler = this.OnException;
            if (handler != null)
            {
                handler(this, exception);
            }
        }
    }
}
