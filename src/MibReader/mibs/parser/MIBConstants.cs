using System;

namespace MibReader.mibs.parser
{
	
	/// <summary>MIB constants.</summary>
	public abstract class MIBConstants
	{
        public const int SEQUENCE = 4;
		public const int OCTETSTRING = 96;
		public const int INTEGER = 64;
		public const int OBJECT_IDENTIFIER = 1;
		public const int STATUS_MANDATORY = 0;
		public const int TRAP_TYPE = 3;
		public const int TEXTUAL_CONVENTION = 2;
		public const int INTEGER32 = 65;
		public const int UNSIGNED32 = 66;
		public const int GAUGE32 = 68;
		public const int COUNTER32 = 70;
		public const int GAUGE = 67;
		public const int IPADDRESS = 97;
		public const int NETWORKADDRESS = 99;
		public const int COUNTER = 69;
		public const int TIMETICKS = 71;
		public const int OPAQUE = 98;
		public const int NULL = 101;
		public const int COUNTER64 = 72;
		public const int BITSTRING = 100;
		public const int MODULE_IDENTITY = 34;
		public const int OBJECT_TYPE = 32;
		public const int OBJECT_IDENTITY = 35;
		public const int NOTIFICATION_TYPE = 36;
		public const int OBJECT_GROUP = 37;
		public const int MODULE_COMPLIANCE = 38;
		public const int NOTIFICATION_GROUP = 39;
		public const int AGENT_CAPABILITIES = 33;
		
		/// <summary>This is to denote  value not accessible</summary>
		public const int ACCESS_NOT_ACCESSIBLE = 0;
		
		/// <summary>This is to denote  value 'read-only'</summary>
		public const int ACCESS_READ_ONLY = 1;
		
		/// <summary>This is to denote  value 'read-write'</summary>
		public const int ACCESS_READ_WRITE = 2;
		
		/// <summary>This is to denote  value 'write-only'</summary>
		public const int ACCESS_WRITE_ONLY = 3;
		/// <summary>This is to denote value 'read-create'</summary>
		public const int ACCESS_READ_CREATE = 4;
		/// <summary>This is to denote value 'accessible-for-notify'</summary>
		public const int ACCESS_ACCESSIBLE_FOR_NOTIFY = 5;
		/// <summary>This is to denote value 'not-implemented'</summary>
		public const int ACCESS_NOT_IMPLEMENTED = 6;
		
		/// <summary>This is to denote  value 'current'</summary>
		public const int STATUS_CURRENT = 1;
		
		/// <summary>This is to denote  value 'deprecated'</summary>
		public const int STATUS_DEPRECATED = 3;
		
		/// <summary>This is to denote  value 'obsolete'</summary>
		public const int STATUS_OBSOLETE = 4;
		
		/// <summary>This is to denote  value 'optional'</summary>
		public const int STATUS_OPTIONAL = 2;

		/// <summary>Status a node has before its STATUS clause is read.</summary>
		public const int defaultStatus = STATUS_CURRENT;

		/// <summary>Access a node has before its ACCESS clause is read.</summary>
		public const int ACCESS_NOACCESS = ACCESS_NOT_ACCESSIBLE;

		/// <summary>Node type of a node that is not defined by a macro.</summary>
		public const int ST_NORMALNODE = 0;
        /// <remarks> 
        /// the String constants pertaining to access
        /// 
        /// the String constants pertaining to status
        /// 
        /// the String constants pertaining to macro-type
        /// 
        /// the String constants pertaining to MIB numeric type
        /// 
        /// the String constants pertaining to the alphabets
        /// 
        /// accessStr is indexed by the ACCESS_ constants, statusStr by the STATUS_ constants,
        /// macroStr by a macro type less OBJECT_TYPE, numericStr by a type less INTEGER and
        /// alphaStr by a type less OCTETSTRING.
        /// </remarks>
        public static readonly string[] accessStr = { "not-accessible", "read-only", "read-write", "write-only", "read-create", "accessible-for-notify", "not-implemented" };
		public static readonly string[] alphaStr = { "OCTET STRING", "IpAddress", "Opaque", "NetworkAddress", "BITS", "NULL" };
		public static readonly string[] macroStr = { "OBJECT-TYPE", "AGENT-CAPABILITIES", "MODULE-IDENTITY", "OBJECT-IDENTITY", "NOTIFICATION-TYPE", "OBJECT-GROUP", "MODULE-COMPLIANCE", "NOTIFICATION-GROUP" };
		public static readonly string[] numericStr = { "INTEGER", "Integer32", "Unsigned32", "Gauge", "Gauge32", "Counter", "Counter32", "TimeTicks", "Counter64" };
		public static readonly string[] statusStr = { "mandatory", "current", "optional", "deprecated", "obsolete" };
    }
}
