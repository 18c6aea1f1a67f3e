using System;
namespace MibReader.mibs
{
    public partial class SnmpOID : SnmpVar
    {
        public int[] value;
        public byte[] byteValue;
		internal System.String OidText;
		public override System.String ToString()
		{
			if (OidText == null)
			{
				OidText = multiSubString(this);
			}
			return OidText;
		}
        internal static int[] ScratchIds;
        internal static readonly char[] DigitSeparators;
        internal int SubIdCount;
        internal long[] LongValues;
        internal static readonly char[] OidSeparators = new char[] { '.' };

        /// <summary>Parses a dotted numeric OID such as "1.3.6.1" or ".1.3.6.1".</summary>
        /// <exception cref="FormatException">A part is not a number, is past MAX_SUBID, or there
        /// are more than MAX_OID_LEN parts.</exception>
        public SnmpOID(System.String oid)
        {
            Type = ASNTypes.ASN_OBJECT_ID;
            string[] parts = oid.Trim().Split(OidSeparators, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0 || parts.Length > ASNTypes.MAX_OID_LEN)
            {
                throw new FormatException("Invalid OID length: " + oid);
            }
            value = new int[parts.Length];
            for (int i = 0; i < parts.Length; i++)
            {
                long subId;
                if (!long.TryParse(parts[i], out subId) || subId < 0 || subId > ASNTypes.MAX_SUBID)
                {
                    throw new FormatException("Invalid sub-identifier '" + parts[i] + "' in " + oid);
                }
                value[i] = (int)subId;
            }
            SubIdCount = value.Length;
        }

        public SnmpOID(int[] oid)
        {
            Type = ASNTypes.ASN_OBJECT_ID;
            value = oid;
            SubIdCount = oid.Length;
        }

        /// <summary>Returns the OID as dotted text.</summary>
        public static System.String multiSubString(SnmpOID oid)
        {
            return string.Join(".", Array.ConvertAll(oid.value, delegate(int id) { return ((uint)id).ToString(); }));
        }

        /// <summary>BER content octets of the OID: the first two parts in one octet, then each
        /// part in base 128 with the high bit set on every octet but the last.</summary>
        public override byte[] toBytes()
        {
            if (byteValue == null)
            {
                System.Collections.Generic.List<byte> bytes = new System.Collections.Generic.List<byte>();
                for (int i = 1; i < value.Length; i++)
                {
                    uint id = (uint)value[i];
                    if (i == 1)
                    {
                        id += (uint)value[0] * 40;
                    }
                    int start = bytes.Count;
                    do
                    {
                        bytes.Insert(start, (byte)(id & 0x7F | (bytes.Count > start ? 0x80u : 0u)));
                        id >>= 7;
                    } while (id != 0);
                }
                byteValue = bytes.ToArray();
            }
            return byteValue;
        }

        /// <summary>Writes the OID's type, length and content into buffer at offset and returns the
        /// offset past it.</summary>
        public override int encode(byte[] buffer, int offset)
        {
            byte[] content = toBytes();
            buffer[offset++] = Type;
            if (content.Length > 127)
            {
                buffer[offset++] = 0x82;
                buffer[offset++] = (byte)(content.Length >> 8);
            }
            buffer[offset++] = (byte)content.Length;
            Array.Copy(content, 0, buffer, offset, content.Length);
            return offset + content.Length;
        }

        public override object getVarObject()
        {
            return value;
        }

        public override System.String toTagString()
        {
            return "Object ID";
        }

        public override object toValue()
        {
            return ToString();
        }
    }
}
