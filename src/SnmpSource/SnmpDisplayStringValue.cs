/*
 * Represents the SNMP values that carry no content, named by RawName; ToString returns that name,
 * and Encode writes a tag with no content bytes.
 */
namespace SnmpSource
{
    internal class SnmpDisplayStringValue : SnmpValue
    {
        internal System.String RawName;

        /// <summary>RawName of the values without content: v2 exceptions (tags 0x80-0x82) and NULL.</summary>
        internal static readonly System.String[] Names = { "noSuchObject", "noSuchInstance", "endOfMibView", "NULL" };

        public override System.String ToString()
        {
            return RawName;
        }

        internal override System.Byte[] Encode()
        {
            System.Int32 i = System.Array.IndexOf(Names, RawName);
            // Positions 0 to 2 map to ASN_CONTEXT plus the position; for example, "endOfMibView"
            // at 2 gives ASN_CONTEXT + 2, and "NULL" at 3 uses ASN_NULL instead.
            return Tlv(i == 3 ? MibReader.mibs.ASNTypes.ASN_NULL : MibReader.mibs.ASNTypes.ASN_CONTEXT + i);
        }
    }
}
