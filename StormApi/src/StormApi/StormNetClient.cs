/*
 * Network client for protocol messages that keeps a connection alive on a background thread:
 * ConnectAsync sets the running flag and starts a loop that connects when offline, then pumps
 * received data until stopped. Failures are reported through OnException, the connection is
 * closed, and the loop retries after a one-second pause. Received messages are raised through
 * MessageReceived, and some server basic messages end the session through Disconnect, which clears
 * the flag, closes the socket and stops the loop thread.
 */
namespace StormApi
{
    using System;
    using System.Net.Sockets;
    using System.Reflection;
    using System.Threading;

    using ImmGate.Base.Events;
    using ImmGate.Base.Network.Tlv;

    using StormTypes;
    using StormTypes.Messages;
    using StormTypes.Messages.FromServer.Basic;

    public sealed class StormNetClient : MessageOrientedTlvClient<ProtocolMessageBase>, IStormClient
    {
        /// <summary>
        /// Shared between the caller and the loop thread: set by ConnectAsync, cleared by
        /// Disconnect, and checked by both loops to decide whether to keep going.
        /// </summary>
        private bool running;
        private Thread runningThread;

        public event ImmGateEventHandler<ProtocolMessageBase> MessageReceived;

        private void KeepConnectionAlive(string hostName, int port)
        {
            this.runningThread = new Thread(() =>
                                            {
                                                while (this.running)
                                                {
                                                    try
                                                    {
                                                        // The inner loop exits only when running is cleared
                                                        // or ProcessReceive throws, so reconnecting happens
                                                        // only after an exception has closed the connection.
                                                        if (!this.IsOnline)
                                                        {
                                                            this.Connect(hostName, port);
                                                            while (this.running)
                                                            {
                                                                this.ProcessReceive();
                                                            }
                                                        }
                                                    }
                                                    catch (TargetInvocationException ex)
                                                    {
                                                        // Reports the wrapped inner exception when there is
                                                        // one, so subscribers see the underlying error
                                                        // instead of the reflection wrapper.
                                                        this.DoOnException(ex.InnerException ?? ex);
                                                        this.Close();
                                                    }
                                                    catch (Exception ex)
                                                    {
                                                        this.DoOnException(ex);
                                                        this.Close();
                                                    }

                                                    // small fuse
                                                    Thread.Sleep(1000);
                                                }
                                            }) { IsBackground = true };
            // Background thread, so the loop does not keep the process alive on exit.
            this.runningThread.Start();
        }

        #region Overrides of MessageOrientedTlvClient<ProtocolMessageBase>

        protected override void OnMessageReceived(ProtocolMessageBase message)
        {
            // Subscribers see every message first, including the four basic types below, before
            // the client disconnects in response to them.
            this.DoMessageReceived(message);
            var basicMessage = message as BasicMessage;
            if (basicMessage != null)
            {
                if (basicMessage.MessageType == BasicMessageType.UpdateRequired ||
                    basicMessage.MessageType == BasicMessageType.AuthFailed ||
                    basicMessage.MessageType == BasicMessageType.ServerOnMaintenance ||
                    basicMessage.MessageType == BasicMessageType.Kicked)
                {
                    // Disconnect clears running, so the loop does not reconnect after an
                    // update-required, auth-failed, maintenance or kicked notice.
                    this.Disconnect();
                }
            }
        }

        #endregion Overrides of MessageOrientedTlvClient<ProtocolMessageBase>

        #region Implementation of IStormClient

        public void ConnectAsync(string hostName, int port)
        {
            this.running = true;
            this.KeepConnectionAlive(hostName, port);
        }

        public void Disconnect()
        {
            this.running = false;
            this.Close();
            if (this.runningThread != null && this.runningThread != Thread.CurrentThread)
            {
                // Aborts the loop thread too, since it may be blocked inside ProcessReceive; on
                // the loop thread itself the cleared flag ends the loop.
                this.runningThread.Abort();
            }
        }

        /// <summary>
        /// Send failures are reported through OnException rather than thrown to the caller.
        /// </summary>
        public override void SendMessage(ProtocolMessageBase message)
        {
            try
            {
                base.SendMessage(message);
            }
            catch (Exception ex)
            {
                this.DoOnException(ex);
            }
        }

        #endregion Implementation of IStormClient

        private void DoMessageReceived(ProtocolMessageBase e)
        {
            // Copying the delegate first means a handler removed on another thread between the
            // null check and the call cannot cause a null reference.
            var handler = this.MessageReceived;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public StormNetClient(INetworkPacketMaintainer<ProtocolMessageBase> packetMaintainer)
            : base(packetMaintainer)
        {
        }

        public StormNetClient(Socket sock, INetworkPacketMaintainer<ProtocolMessageBase> packetMaintainer)
            : base(sock, packetMaintainer)
        {
        }

        #region Implementation of IStormClient

        /// <summary>
        /// These explicit interface members forward to the inherited IsOnline and base events, so
        /// IStormClient users and base-class users share the same state and subscriptions.
        /// </summary>
        bool IStormClient.IsOnline
        {
            get
            {
                return this.IsOnline;
            }
        }

        event ImmGateEventHandler IStormClient.OnConnected
        {
            add { base.OnConnected += value; }
            remove { base.OnConnected -= value; }
        }

        event ImmGateEventHandler IStormClient.OnDisconnected
        {
            add { base.OnDisconnected += value; }
            remove { base.OnDisconnected -= value; }
        }

        event ImmGateEventHandler<Exception> IStormClient.OnException
        {
            add { base.OnException += value; }
            remove { base.OnException -= value; }
        }

        #endregion Implementation of IStormClient
    }
}
