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
        internal static readonly char[] OidSeparators;
    }
}
