/*
 * Formats DateAndTime octets once, in the constructor. The year is octets 0 and 1 read big-endian,
 * so 1 and 2 give 1*256+2 = 258. Fewer than eight octets throw, and nine or ten octets drop the
 * extras.
 */
using System;

namespace MibReader.mibs
{
    public class SnmpDateAndTime
    {
        public byte[] byteArr;
        public System.String dateStr;

        /// <summary>Reads DateAndTime octets (8 or 11) as text such as "2026-12-18,10:05:30.0,+1:0".</summary>
        public SnmpDateAndTime(byte[] b)
        {
            byteArr = b;
            dateStr = System.String.Format("{0}-{1:D2}-{2:D2},{3:D2}:{4:D2}:{5:D2}.{6}", (b[0] << 8) | b[1], b[2], b[3], b[4], b[5], b[6], b[7]);
            if (b.Length >= 11)
            {
                dateStr += System.String.Format(",{0}{1}:{2}", (char)b[8], b[9], b[10]);
            }
        }

        public override System.String ToString()
        {
            return dateStr;
        }
    }
}
