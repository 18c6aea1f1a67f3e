/*
 * Prints its entries the way a sequence does, and encodes them by wrapping the same Entries in a
 * sequence tagged 0x30.
 */
namespace SnmpSource
{
    internal class SnmpTableValue : SnmpValue
    {
        internal SnmpValueCollection Entries;

        public override System.String ToString()
        {
            return System.String.Join(", ", System.Linq.Enumerable.Cast<SnmpValue>(Entries.Items));
        }

        internal override System.Byte[] Encode()
        {
            return new SnmpSequenceValue { Tag = 0x30, Entries = Entries }.Encode();
        }
    }
}
