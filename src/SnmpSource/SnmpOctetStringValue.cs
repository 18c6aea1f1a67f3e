/*
 * Holds an octet string as text; Encode turns it into bytes through Latin1 and writes them under
 * ASN_OCTET_STR.
 */
namespace SnmpSource
{
    internal class SnmpOctetStringValue : SnmpValue
    {
        internal System.String RawText;

        public override System.String ToString()
        {
            return RawText;
        }

        internal override System.Byte[] Encode()
        {
            return Tlv(MibReader.mibs.ASNTypes.ASN_OCTET_STR, Latin1.GetBytes(RawText));
        }
    }
}
