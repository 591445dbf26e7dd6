using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;

using ImmGate.Base.Events;

namespace ImmGate.Base.Network.Tlv
{
    /// <summary>
    /// A TCP client that sends and receives whole packets of T. Each frame on the wire is a 4-byte
    /// little-endian payload length followed by the payload that the maintainer writes and reads;
    /// both ends use this class, so they read frames alike.
    /// </summary>
    public class MessageOrientedTlvClient<T>
    {
        public const int MaxFrameLength = 16 * 1024 * 1024;

        private readonly INetworkPacketMaintainer<T> maintainer;
        private readonly object sendLock = new object();
        private Socket socket;
        private NetworkStream stream;

        public event ImmGateEventHandler OnConnected;
        public event ImmGateEventHandler OnDisconnected;
        public event ImmGateEventHandler<Exception> OnException;

        public MessageOrientedTlvClient(INetworkPacketMaintainer<T> maintainer)
        {
            this.maintainer = maintainer;
        }

        /// <summary>
        /// Wraps a socket that is already connected, e.g. one a listener accepted.
        /// </summary>
        public MessageOrientedTlvClient(Socket socket, INetworkPacketMaintainer<T> maintainer)
            : this(maintainer)
        {
            Attach(socket);
        }

        public bool IsOnline
        {
            get { return socket != null; }
        }

        /// <summary>
        /// Blocks until connected; throws when the connection fails.
        /// </summary>
        public void Connect(string hostName, int port)
        {
            var tcp = new TcpClient();
            try
            {
                tcp.Connect(hostName, port);
            }
            catch
            {
                tcp.Close();
                throw;
            }
            Attach(tcp.Client);
            var handler = OnConnected;
            if (handler != null)
            {
                handler(this);
            }
        }

        public void Close()
        {
            var s = Interlocked.Exchange(ref socket, null);
            if (s == null)
            {
                return;
            }
            try
            {
                s.Shutdown(SocketShutdown.Both);
            }
            catch (SocketException)
            {
            }
            s.Close();
            var handler = OnDisconnected;
            if (handler != null)
            {
                handler(this);
            }
        }

        /// <summary>
        /// Blocks until one whole frame has arrived, then hands its packet to OnMessageReceived.
        /// Throws when the stream ends or the frame is bad.
        /// </summary>
        public void ProcessReceive()
        {
            var s = stream;
            if (s == null || socket == null)
            {
                throw new InvalidOperationException("Not connected.");
            }
            var length = BitConverter.ToInt32(ReadExactly(s, 4), 0);
            if (length <= 0 || length > MaxFrameLength)
            {
                throw new InvalidDataException("Bad frame length " + length + ".");
            }
            var payload = ReadExactly(s, length);
            var type = maintainer.GetDotNetTypeFrom(new NetworkTlvPacket(payload));
            if (type == null)
            {
                throw new InvalidDataException("Unknown packet type.");
            }
            OnMessageReceived(maintainer.DeserializePacket(payload, type));
        }

        protected virtual void OnMessageReceived(T message)
        {
        }

        /// <summary>
        /// Throws when offline or when the write fails.
        /// </summary>
        public virtual void SendMessage(T message)
        {
            var payload = maintainer.SerializePacket(message);
            var frame = new byte[4 + payload.Length];
            BitConverter.GetBytes(payload.Length).CopyTo(frame, 0);
            payload.CopyTo(frame, 4);
            lock (sendLock)
            {
                var s = stream;
                if (s == null || socket == null)
                {
                    throw new InvalidOperationException("Not connected.");
                }
                s.Write(frame, 0, frame.Length);
            }
        }

        /// <summary>
        /// Sends on a pool thread; a failure is raised through OnException.
        /// </summary>
        public virtual IAsyncResult SendMessageAsync(T message)
        {
            Action<T> send = SendMessage;
            return send.BeginInvoke(message, ar =>
                                             {
                                                 try
                                                 {
                                                     send.EndInvoke(ar);
                                                 }
                                                 catch (Exception ex)
                                                 {
                                                     DoOnException(ex);
                                                 }
                                             }, null);
        }

        protected virtual void DoOnException(Exception e)
        {
            var handler = OnException;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void Attach(Socket s)
        {
            s.NoDelay = true;
            stream = new NetworkStream(s, true);
            socket = s;
        }

        private static byte[] ReadExactly(Stream s, int count)
        {
            var buffer = new byte[count];
            var read = 0;
            while (read < count)
            {
                var n = s.Read(buffer, read, count - read);
                if (n <= 0)
                {
                    throw new EndOfStreamException("The connection was closed.");
                }
                read += n;
            }
            return buffer;
        }
    }
}
