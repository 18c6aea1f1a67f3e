/*
 * One MODULE clause of a compliance: groups and objects in order, with tables indexing them by
 * name.
 */
using MibReader.mibs.parser;

namespace MibReader.mibs
{
	public class ModuleComplianceModule
	{
		public string modName;
		public System.Collections.Hashtable groupTable;
		public System.Collections.ArrayList groups;
		public string mandatoryGroups;
		public System.Collections.Hashtable objectTable;
		public System.Collections.ArrayList objects;
    }
}
