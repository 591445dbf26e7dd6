/*
 * Fakes a network client without opening any socket. Construction starts a background loop that
 * raises an AuthSuccess basic message with an empty payload about once per second, until
 * Disconnect or Dispose clears the running flag the loop threads read. Sends are dropped, and
 * IsOnline reports true whatever the state.
 */
namespace StormApi
{
    using System;
    using System.Threading;

    using ImmGate.Base.Events;

    using StormTypes;
    using StormTypes.Messages;
    using StormTypes.Messages.FromServer;
    using StormTypes.Messages.FromServer.Basic;

    public sealed class StormDummyClient : IStormClient
    {
        /// <summary>
        /// The address and port are ignored. Each call starts one more loop thread, so calling this
        /// after the constructor runs two loops on the same flag and doubles the message rate.
        /// </summary>
        public void ConnectAsync(string ipAddress, int port)
        {
            this.running = true;
            // Background thread, so a client that is never disposed does not keep the process
            // alive.
            var t = new Thread(() =>
                               {
                                   while (this.running)
                                   {
                                       // Raises an AuthSuccess message every second until
                                       // Disconnect or Dispose clears the running flag.
                                       this.OnMessageReceived(BasicMessage.FromBasicType(BasicMessageType.AuthSuccess, string.Empty));
                                       Thread.Sleep(1000);
                                   }
                               }) { IsBackground = true };
            t.Start();
        }

        #region Implementation of IStormClient

        /// <summary>
        /// Stays true even after Disconnect or Dispose.
        /// </summary>
        public bool IsOnline { get { return true; } }

        public void Disconnect()
        {
            this.running = false;
        }

        #endregion Implementation of IStormClient

        public StormDummyClient()
        {
            // Starts the fake message loop at construction, so handlers attached afterwards can
            // miss the first message.
            this.ConnectAsync(string.Empty, 0);
        }

        #region Implementation of IDisposable

        public void Dispose()
        {
            this.running = false;
        }

        #endregion Implementation of IDisposable

        #region Implementation of IStormClient

        public event ImmGateEventHandler<ProtocolMessageBase> MessageReceived;

        /// <summary>
        /// Every loop thread reads this flag. Clearing it stops each loop only after its current
        /// sleep, so one more message can arrive up to a second later.
        /// </summary>
        private bool running = true;

        public event ImmGateEventHandler OnConnected;

        public event ImmGateEventHandler OnDisconnected;
        public event ImmGateEventHandler<Exception> OnException;

        #endregion Implementation of IStormClient

        #region Implementation of IStormMessageSender

        /// <summary>
        /// The message is dropped, and nothing is echoed back through MessageReceived.
        /// </summary>
        public void SendMessage(ProtocolMessageBase message)
        {
        }

        /// <summary>
        /// Returns null, so callers must not wait on or inspect the result.
        /// </summary>
        public IAsyncResult SendMessageAsync(ProtocolMessageBase message)
        {
            return null;
        }

        #endregion Implementation of IStormMessageSender

        /// <summary>
        /// Runs on the loop thread, so subscribers are called off the thread that created the
        /// client.
        /// </summary>
        private void OnMessageReceived(StormServerMessage e)
        {
            // Copies the delegate first, so a handler removed on another thread between the check
            // and the call cannot leave a null to invoke.
            var handler = this.MessageReceived;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void DoOnConnected()
        {
            var handler = this.OnConnected;
            if (handler != null)
            {
                handler(this);
            }
        }

        private void DoOnDisconnected()
        {
            var handler = this.OnDisconnected;
            if (handler != null)
            {
                handler(this);
            }
        }

        private void DoOnException(Exception e)
        {
            var handler = this.OnException;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
