using MibReader.mibs.parser;

namespace MibReader.mibs
{
	/*
	* NotificationGroup holds the values encountered in 
	* NOTIFICATION-GROUP macro
	*/
	
	public class NotificationGroup
	{
		public string name;
		public string OIDString;
		public string numOid;
		public string description;
		public string reference;
		public string status;
		public System.Collections.ArrayList notifications;
    }
}
