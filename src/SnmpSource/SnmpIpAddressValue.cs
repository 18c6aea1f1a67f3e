/*
 * Holds an IP address as text; Encode parses it with IPAddress.Parse, so text that does not parse
 * throws FormatException.
 */
namespace SnmpSource
{
    internal class SnmpIpAddressValue : SnmpValue
    {
        internal System.String RawAddress;

        public override System.String ToString()
        {
            return RawAddress;
        }

        internal override System.Byte[] Encode()
        {
            return Tlv(0x40, System.Net.IPAddress.Parse(RawAddress).GetAddressBytes());
        }
    }
}
