/*
 * Holds a signed 32-bit integer, prints it in decimal, and encodes it under ASN_INTEGER through
 * the base Int helper.
 */
namespace SnmpSource
{
    internal class SnmpIntegerValue : SnmpValue
    {
        internal System.Int32 RawNumber;

        public override System.String ToString()
        {
            return RawNumber.ToString();
        }

        internal override System.Byte[] Encode()
        {
            return Tlv(MibReader.mibs.ASNTypes.ASN_INTEGER, Int(RawNumber));
        }
    }
}
