/*
 * Holds a list of values under one tag. ToString joins the entries' own strings with ", ", and
 * Encode encodes each entry in order and wraps the results under Tag, so nested sequences encode
 * recursively.
 */
namespace SnmpSource
{
    internal class SnmpSequenceValue : SnmpValue
    {
        internal SnmpValueCollection Entries;

        /// <summary>BER tag: 0x30 or a PDU's.</summary>
        internal System.Byte Tag;

        public override System.String ToString()
        {
            return System.String.Join(", ", System.Linq.Enumerable.Cast<SnmpValue>(Entries.Items));
        }

        internal override System.Byte[] Encode()
        {
            return Tlv(Tag, System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(System.Linq.Enumerable.Cast<SnmpValue>(Entries.Items), e => e.Encode())));
        }
    }
}
