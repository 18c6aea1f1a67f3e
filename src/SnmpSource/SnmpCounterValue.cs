/*
 * Holds an unsigned 32-bit value along with its own tag, so one class covers several tag types;
 * Encode writes the stored Tag.
 */
namespace SnmpSource
{
    internal class SnmpCounterValue : SnmpValue
    {
        internal System.Byte Tag;
        internal System.UInt32 RawValue;

        public override System.String ToString()
        {
            return RawValue.ToString();
        }

        internal override System.Byte[] Encode()
        {
            return Tlv(Tag, Int(RawValue));
        }
    }
}
