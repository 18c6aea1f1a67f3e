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
			RangeList copy = (RangeList)MemberwiseClone();
			copy.values = values == null ? null : (long[])values.Clone();
			copy.min = min == null ? null : (long[])min.Clone();
			copy.max = max == null ? null : (long[])max.Clone();
			copy.labels = labels == null ? null : (string[])labels.Clone();
			copy.rangetype = rangetype == null ? null : (bool[])rangetype.Clone();
			return copy;
		}
	}
}
