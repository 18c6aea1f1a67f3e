/*
 * Holds an object identifier as text; Encode builds an SnmpOID from it and writes the bytes from
 * toBytes under ASN_OBJECT_ID.
 */
namespace SnmpSource
{
    internal class SnmpObjectIdValue : SnmpValue
    {
        internal System.String RawId;

        public override System.String ToString()
        {
            return RawId;
        }

        internal override System.Byte[] Encode()
        {
            return Tlv(MibReader.mibs.ASNTypes.ASN_OBJECT_ID, new MibReader.mibs.SnmpOID(RawId).toBytes());
        }
    }
}
