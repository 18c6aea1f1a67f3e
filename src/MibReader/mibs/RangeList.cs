/*
 * Enumeration labels with their values, or min/max range pairs; Clone is shallow, so clones share
 * the arrays.
 */
using System;

namespace MibReader.mibs
{
	public class RangeList : ICloneable
	{
		public long[] values;
		public long[] min;
		public long[] max;
		public string[] labels;
		public int rangecount;
		public int labelcount;
		public bool bisRanged;
		public bool addSizeTag;
		public bool[] rangetype;
		public bool preDefinedRange;

		public object Clone()
		{
			return MemberwiseClone();
		}
	}
}
