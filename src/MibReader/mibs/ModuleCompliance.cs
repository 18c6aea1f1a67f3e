/*
 * Record of one MODULE-COMPLIANCE definition; mcModules holds one ModuleComplianceModule per
 * MODULE clause.
 */
using MibReader.mibs.parser;

namespace MibReader.mibs
{
	public class ModuleCompliance
	{
		public string mcName;
		public string OIDString;
		public string numOid;
		public string status;
		public string descr;
		public string @ref;
		public System.Collections.ArrayList mcModules;

    }
}
