namespace MibReader.mibs.parser
{
	public class MCModule
	{
        public string name;
		public System.Collections.ArrayList groups;//v2 groups only(can only be in a module compliance group)
		public System.Collections.ArrayList groupList;//both v1 and v2 groups;
    }
}
