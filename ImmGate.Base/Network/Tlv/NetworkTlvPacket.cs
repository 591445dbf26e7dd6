namespace ImmGate.Base.Network.Tlv
{
    /// <summary>
    /// One packet as it came off the wire: the payload of one frame.
    /// </summary>
    public class NetworkTlvPacket
    {
        public byte[] Value { get; set; }

        public NetworkTlvPacket(byte[] value)
        {
            Value = value;
        }
    }
}
