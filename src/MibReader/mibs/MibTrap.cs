/*
 * Holds what a TRAP-TYPE definition declares; the parser's trapType() fills most public fields and
 * keys the trap by name in its module's trapList. Each property returns one field as it is:
 * TrapNumber gives value, EnterpriseString the enterprise name as written and AssociatedVariables
 * the VARIABLES names. AssociatedVariables, Description and Reference are null when their clause
 * is absent, and CommentClass is null when no comments precede the name.
 */
using System.Collections;
using MibReader.mibs.parser;

namespace MibReader.mibs
{
	/*
	* Trap Class to store the contents of the TRAP-TYPE macro call
	*/
	
	public class MibTrap
	{
		public System.Collections.ArrayList AssociatedVariables
		{
			get
			{
				return variables;
			}
			
		}
		
		public CommentClass CommentClass
		{
			get
			{
				return commentObj;
			}
			
		}
		
		public string Description
		{
			get
			{
				return description;
			}
			
		}
		
		public SnmpOID EnterpriseOid
		{
			get
			{
				return enterprise;
			}
			
		}
		
		public string EnterpriseString
		{
			get
			{
				return enterpriseString;
			}
			
		}
		
		public MibModule Module
		{
			get
			{
				return module;
			}
			
		}
		
		public string ModuleName
		{
			get
			{
				return moduleName;
			}
			
			
		}
		
		public string Name
		{
			get
			{
				return name;
			}
			
		}
		
		public string Reference
		{
			get
			{
				return reference;
			}
			
		}
		
		public int TrapNumber
		{
			get
			{
				return value;
			}
			
		}
		public string moduleName;
		public MibModule module;
		public SnmpOID enterprise;
		public string enterpriseString;
		public int value;
		public string name;
		public System.Collections.ArrayList variables;
		public string description;
		public string reference;
		public CommentClass commentObj;
	}
}
