using MibReader.mibs.parser;

namespace MibReader.mibs
{
	/*
	* ObjectGroup is to hold the value encountered in OBJECT-GROUP
	* macro invocation
	**/
	
	public class ObjectGroup
	{
		public string name;
		public string OIDString;
		public string numOid;
		public string description;
		public string reference;
		public string status;
		public System.Collections.ArrayList objects;
    }
}
