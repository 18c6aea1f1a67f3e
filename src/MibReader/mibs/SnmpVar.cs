using System;
namespace MibReader.mibs
{
    public abstract class SnmpVar
    {
        public byte Type;
		public byte varbindErrorVal;
		
		/// <summary>encodes the passed value to Byte-Array and returns the Byte-array
		/// </summary>
		abstract public int encode(byte[] buffer, int offset);
		
		/// <summary>gets the Value present in the given SnmpVar object
		/// </summary>
		abstract public System.Object getVarObject();
		
		/// <summary>converts the corresponding Value to Byte Array based on Type
		/// </summary>
		abstract public byte[] toBytes();
		
		/// <summary>returns the String representation of the contained Value.
		/// </summary>
		abstract public System.String ToString();
		
		/// <summary>returns the String representation of the Type
		/// </summary>
		abstract public System.String toTagString();
		
		/// <summary>returns the Value based on the contained Type
		/// </summary>
		abstract public System.Object toValue();
	}
}
