using MibReader.mibs.parser;

namespace MibReader.mibs
{
	/*
	* NotificationType holds the values encountered in the NOTIFICATION-TYPE
	* macro.
	*/
	public class NotificationType
	{
		public string name;
		public string OIDString;
		public string numOid;
		public System.Collections.ArrayList objects;
		public string description;
		public string reference;
		public string status;
    }
}
