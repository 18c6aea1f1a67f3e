/*
 * Holds the BER encoding and decoding shared by the SNMP value classes. Tlv wraps already encoded
 * parts in a tag and a length, and Int gives minimal integer content octets. Decode turns received
 * bytes into a tree of values, recursing into constructed elements. SnmpPdu builds whole messages
 * from nested Tlv calls and reads answers by indexing into the decoded SnmpSequenceValue entries.
 */
namespace SnmpSource
{
    /// <summary>
    /// Base of the values carried in SNMP var bindings.
    /// </summary>
    internal abstract class SnmpValue
    {
        /// <summary>
        /// Code page 28591 is ISO-8859-1, whose 256 characters map one to one onto octets, so octet
        /// strings survive a trip through string.
        /// </summary>
        internal static readonly System.Text.Encoding Latin1 = System.Text.Encoding.GetEncoding(28591);

        public abstract override System.String ToString();

        /// <summary>The value's BER encoding: tag, length and content.</summary>
        internal abstract System.Byte[] Encode();

        /// <summary>BER tag, length and the parts' octets one after another.</summary>
        internal static System.Byte[] Tlv(System.Int32 tag, params System.Byte[][] parts)
        {
            System.IO.MemoryStream m = new System.IO.MemoryStream();
            System.Int32 n = 0;
            foreach (System.Byte[] p in parts)
            {
                n += p.Length;
            }
            m.WriteByte((System.Byte)tag);
            // Up to 127 octets, the length is one byte; longer content uses 0x82 and two length
            // octets, e.g. 300 becomes 82 01 2C.
            if (n > 127)
            {
                m.WriteByte(0x82);
                m.WriteByte((System.Byte)(n >> 8));
            }
            m.WriteByte((System.Byte)n);
            foreach (System.Byte[] p in parts)
            {
                m.Write(p, 0, p.Length);
            }
            return m.ToArray();
        }

        /// <summary>Shortest two's complement octets of v; unsigned values past Int64 get a leading zero.</summary>
        internal static System.Byte[] Int(System.Int64 v, System.Boolean unsigned = false)
        {
            System.Collections.Generic.List<System.Byte> b = new System.Collections.Generic.List<System.Byte>();
            do
            {
                // Prepends the low octet and shifts until only sign remains: 128 gives 00 80, and
                // -1 gives FF. With unsigned set, Int64 -1 (UInt64 max) gives 00 followed by eight
                // FF.
                b.Insert(0, (System.Byte)v);
                v = unsigned ? (System.Int64)((System.UInt64)v >> 8) : v >> 8;
            } while (!(v == 0 && b[0] < 0x80 || v == -1 && b[0] >= 0x80));
            return b.ToArray();
        }

        /// <summary>Reads the BER element at pos (moving pos past it); constructed ones become an SnmpSequenceValue.</summary>
        internal static SnmpValue Decode(System.Byte[] b, ref System.Int32 pos)
        {
            System.Byte tag = b[pos++];
            System.Int32 len = b[pos++];
            // Long form: the low seven bits count the length octets that follow, so 82 01 2C is
            // 300.
            if (len > 127)
            {
                System.Int32 k = len & 0x7F;
                for (len = 0; k > 0; k--)
                {
                    len = len << 8 | b[pos++];
                }
            }
            System.Int32 end = pos + len;
            // The content is read as a sign-extended big-endian number for every tag; only the
            // integer and counter cases use it.
            System.Int64 v = len > 0 && b[pos] >= 0x80 ? -1 : 0;
            for (System.Int32 i = pos; i < end; i++)
            {
                v = v << 8 | b[i];
            }
            System.Byte[] c = new System.Byte[len];
            System.Array.Copy(b, pos, c, 0, len);
            pos = end;
            switch (tag)
            {
                case MibReader.mibs.ASNTypes.ASN_INTEGER:
                    return new SnmpIntegerValue { RawNumber = (System.Int32)v };
                case MibReader.mibs.ASNTypes.ASN_OBJECT_ID:
                    System.Text.StringBuilder s = new System.Text.StringBuilder();
                    System.UInt64 id = 0;
                    foreach (System.Byte x in c)
                    {
                        // Subidentifiers are base-128, with the high bit marking continuation. The
                        // first one packs two arcs as 40x+y with x at most 2, so 2B gives 1.3, and
                        // a later 81 00 gives 128.
                        id = id << 7 | x & 0x7FUL;
                        if (x < 0x80)
                        {
                            s.Append(s.Length > 0 ? "." + id : System.Math.Min(id / 40, 2) + "." + (id - 40 * System.Math.Min(id / 40, 2)));
                            id = 0;
                        }
                    }
                    return new SnmpObjectIdValue { RawId = s.ToString() };
                case 0x40:
                    return new SnmpIpAddressValue { RawAddress = new System.Net.IPAddress(c).ToString() };
                case 0x41:
                case 0x42:
                case 0x43:
                    return new SnmpCounterValue { Tag = tag, RawValue = (System.UInt32)v };
                case 0x46:
                    return new SnmpCounter64Value { RawValue = (System.UInt64)v };
                case MibReader.mibs.ASNTypes.ASN_NULL:
                case 0x80:
                case 0x81:
                case 0x82:
                    // NULL takes name index 3, and tags 0x80, 0x81 and 0x82 take 0, 1 and 2.
                    return new SnmpDisplayStringValue { RawName = SnmpDisplayStringValue.Names[tag == MibReader.mibs.ASNTypes.ASN_NULL ? 3 : tag & 3] };
            }
            // Any other primitive tag becomes an octet string; a constructed one is decoded entry
            // by entry from its own content until len is used up.
            if ((tag & MibReader.mibs.ASNTypes.ASN_CONSTRUCTOR) == 0)
            {
                return new SnmpOctetStringValue { RawText = Latin1.GetString(c) };
            }
            SnmpSequenceValue q = new SnmpSequenceValue { Tag = tag, Entries = new SnmpValueCollection() };
            for (System.Int32 p = 0; p < len; )
            {
                q.Entries.Items.Add(Decode(c, ref p));
            }
            return q;
        }
    }
}
