/*
 * Holds an unsigned 64-bit counter, prints it in decimal, and encodes it under tag 0x46 after a
 * cast to Int64.
 */
namespace SnmpSource
{
    internal class SnmpCounter64Value : SnmpValue
    {
        internal System.UInt64 RawValue;

        public override System.String ToString()
        {
            return RawValue.ToString();
        }

        internal override System.Byte[] Encode()
        {
            return Tlv(0x46, Int((System.Int64)RawValue, true));
        }
    }
}
