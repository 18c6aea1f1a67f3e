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
            return Tlv(6, new MibReader.mibs.SnmpOID(RawId).toBytes());
        }
    }
}
