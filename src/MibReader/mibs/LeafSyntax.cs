using System;
using MibReader.mibs;
using MibReader.mibs.parser;


namespace MibReader.mibs
{
    /// <summary>
    /// This class represents the data type of the mibnode. Each node in the MibTree will have a LeafSyntax
    /// object which will let the user know the datatype of the current node and any range information 
    /// regarding its value. Snmp data types are also found in this class.
    /// </summary>
    /// <seealso cref="MibNode"/>
    public partial class LeafSyntax : MIBConstants, ICloneable
    {
        /// <summary>The general type of data in the node.</summary>
        /// <seealso cref="ASNTypes"/>
        public byte type;

        /// <summary>This list contains the syntax if the node is a sequence.</summary>
        public LeafSyntax syntax;

        /// <summary>Constraint on the size of the variable in bytes.</summary>
        public int size;

        /// <summary>Constraint on the range of the variable.</summary>
        public RangeList range;

        /// <summary>Used for storing the name of integer variable if it has a 
        /// named list.</summary>
        public String equivName;

        /// <summary>Type of the node.</summary>
        public int node_type = ST_NORMALNODE;

        /// <summary>Name of the syntax if the node is a defined type.</summary>
        public string name;

        /// <summary>Maximum value of the variable.</summary>
        public long MAX = 0;

        /// <summary>Minimum value of the variable.</summary>
        public long MIN = 0;

        public object Clone()
        {
            return MemberwiseClone();
        }
    }

    /// <summary>The BaseSyntax view of a LeafSyntax.</summary>
    public partial class LeafSyntax : BaseSyntax
    {
        public void setRange(RangeList range)
        {
            this.range = range;
        }

        public RangeList getRange()
        {
            return range;
        }

        public string getName()
        {
            return name;
        }

        public int getType()
        {
            return type;
        }

        public BaseSyntax getSyntax()
        {
            return syntax;
        }

        /// <summary>Writes name and type to a; b is not used.</summary>
        public void writeElements(System.IO.BinaryWriter a, System.IO.BinaryWriter b)
        {
            a.Write(name ?? "");
            a.Write(type);
        }
    }
}
