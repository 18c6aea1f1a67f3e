/*
 * Record of a MODULE-IDENTITY definition, filled by the parser; revisions and revisionDescriptions
 * are parallel lists, one entry per REVISION clause.
 */
using MibReader.mibs.parser;

namespace MibReader.mibs
{
	/*
	* ModuleIdentity holds the values encountered in MODULE-IDENTITY macro
	*/
	public class ModuleIdentity
	{
		public string contactinfo;
		public string description;
		public string lastupdated;
		public string name;
		public string numOid;
		public string OIDString;
		public string organization;
		public System.Collections.ArrayList revisionDescriptions;
		public System.Collections.ArrayList revisions;
    }
}
