using System;
using System.Collections;

namespace MibReader.mibs
{
	
	public class MibParserConstants
	{
		public const byte CHECK_ENTERPRISE_VALUE = 3;
		public const byte CHECK_GENERIC_TRAP_NUMBER = 2;
		public const byte CHECK_TRAP_NUMBER = 1;
		
		/// <summary> The Constants (Check Ids) corresponding to IMPORTS-CONSTRUCT Checks</summary>
		public const byte IMPORTS_CONSTRUCT = 16;
		
		/// <summary> The constants (Check Ids) corresponding to Imports Construct checks.</summary>
		public const byte CHECK_CONSTRUCT_IN_IMPORTS = 19;
		public const byte CHECK_INVALID_IMPORTS_VALUES = 17;
		public const byte INVALID_IMPORTS_IN_V2 = 20;
		
		/// <summary> The Constants (Check Ids) corresponding to EXPORTS-CONSTRUCT Checks</summary>
		public const byte CHECK_EXPORT_CONSTRUCT = 18;
		
		/// <summary> The Constants (Check Ids) corresponding to OBJECT-GROUP-CONSTRUCT
		/// Checks.
		/// </summary>
		public const byte OBJECT_GROUP_CONSTRUCT = 8;
		public const byte CHECK_OBJECTS_IN_THIS_MODULE = 9;
		public const byte CHECK_INVALID_OBJECTS = 12;
		public const byte CHECK_OBJECTS_ACCESS = 10;
		
		/// <summary> The constants corresponding to the OID checks</summary>
		public const byte OBJECT_IDENTIFIER_CONSTRUCT = 80;
		public const byte CHECK_FIRST_SUBOID = 83;
		public const byte CHECK_LAST_SUBOID = 84;
		public const byte CHECK_SECOND_SUBOID = 81;
		public const byte CHECK_ATLEAST_TWO_SUBOID = 82;
		public const byte CHECK_LONG_SUBOID = 85;
		
		/// <summary> The Constants (Check Ids) corresponding to TRAP_TYPE-CONSTRUCT
		/// Checks.
		/// </summary>
		public const byte TRAP_TYPE_CONSTRUCT = 0;
		
		/// <summary> The constants corresponding to the Module-Identity construct checks</summary>
		public const byte MODULE_IDENTITY_CONSTRUCT = 24;
		public const byte CHECK_LUPDATED_REVISION_UTC_TIME = 29;
		public const byte CHECK_MODULE_IDENTITY_INVOCATION = 25;
		public const byte CHECK_MODULE_IDENTITY_OCCURRENCE = 26;
		public const byte REVERSE_CHRONOLOGICAL_ORDER = 27;
		public const byte CHECK_UTC_TIME = 28;
		
		/// <summary> The Constants (Check Ids) corresponding to
		/// Module-Compliance-Construct Checks.
		/// </summary>
		public const byte MODULE_COMPLIANCE_CONSTRUCT = 64;
		public const byte CHECK_OBJECTS_IN_MC = 68;
		public const byte CHECK_MANDATORY_GROUPS = 66;
		public const byte CHECK_MIN_ACCESS_CONSTRUCT = 65;
		
		/// <summary> Checks corresponding to Object-Type Construct</summary>
		public const byte OBJECT_TYPE_CONSTRUCT = 128;
		public const byte NOTIFICATION_TYPE_CONSTRUCT = 56;
		public const byte VALIDATE_MODULE_NAME = 121;
		public const byte CHECK_INVALID_OID_DEFVAL = 149;
		public const byte CHECK_OID_OIDY_DEFVAL = 148;
		public const byte CHECK_DEFVAL_FOR_COUNTER_SYNTAX = 147;
		public const byte CHECK_HEX_DEFVAL = 146;
		public const byte CHECK_BINARY_DEFVAL = 145;
		public const byte CHECK_DEFVAL = 144;
		public const byte VALIDATE_DEFVAL = 152;
		
		/// <summary> Checks corresponding to TC-CONSTRUCT</summary>
		public const byte TEXTUAL_CONVENTION_CONSTRUCT = 48;
		public const byte CHECK_TC_AS_SYNTAX = 51;
		public const byte CHECK_TC_CASE = 103;
		public const byte VALIDATE_TC_NAME = 116;
		
		/// <summary> The constants indicating checks in the textual conventions</summary>
		public const byte CHECK_DISPLAY_HINT_FORMAT = 50;
		public const byte CHECK_OCCURRENCE_OF_DISPLAY_HINT = 49;
		
		/// <summary> Constants (check Ids) corresponding to Identifier-TC</summary>
		public const byte CHECK_IDENTIFIERS = 96;
		public const byte CHECK_HYPHEN_IN_IDENTIFIERS = 97;
		public const byte CHECK_NO_OF_CHARACTERS_EXCEEDS_64 = 98;
		public const byte CHECK_NO_OF_CHARACTERS_EXCEEDS_32 = 99;
		public const byte CHECK_TABLE_NAMING_CONVENTION = 100;
		public const byte CHECK_LC_NAME = 101;
		
		/// <summary> Constants (check Ids) corresponding to Enum-TC</summary>
		public const byte VALIDATE_SEQUENCE_NAME = 104;
		public const byte CHECK_ZERO_IN_ENUM = 182;
		public const byte CHECK_ENUM_LABEL = 102;
		public const byte CHECK_MULTIPLE_OCCURRENCE_OF_ENUM_LABEL = 117;
		
		/// <summary> Checks corresponding to SEQUENCE construct.</summary>
		public const byte CHECK_SEQUENCE_CONSTRUCT = 161;
		
		/// <summary> Checks corresponding to AGENT_CAPABILITIES</summary>
		public const byte AGENT_CAPABILITIES_CONSTRUCT = 72;
		public const byte CHECK_CREATION_REQUIRES = 73;
		public const byte CHECK_ACCESS_FOR_CREATION_REQUIRES = 74;
		
		public const byte CHECK_SYNTAX = 176;
		public const byte CHECK_INVALID_V2_SYNTAX = 179;
		
		/// <summary> Checks corresponding to columnar nodes construct</summary>
		public const byte CHECK_TABLE_CONSTRUCT = 160;
		public const byte CHECK_COLUMNAR_NODES = 164;
		
		public const byte CHECK_OCCURRENCE_OF_INDEX_NODE = 165;
		public const byte CHECK_OCCURRENCE_OF_ROWSTATUS_NODE = 166;
		public const byte CHECK_IMPLIED_NODE_TYPE = 167;
		public const byte CHECK_OCCURENCE_OF_IMPLIED_NODE = 168;
		public const byte CHECK_RECURSIVE_AUGMENTS_CONSTRUCT = 163;
		
		/// <summary> Corresponding to AUGMENTS construct</summary>
		public const byte CHECK_ENTRY_IN_AUGMENTS_CONSTRUCT = 170;
		
		/// <summary> Corresponding to Sub typing in table's entry node.</summary>
		public const byte CHECK_SEQUENCE_WITH_SUBTYPE = 171;
		
		public const byte CHECK_FOR_SCALAR_INDEX = 172;
		
		public const byte CHECK_MISCELLANEOUS = 32;
		public const byte CHECK_OID_BETN_MODNAME_DEFINITIONS = 33;
		public const byte CHECK_COMMENTS_IN_TEXT = 34;
		public const byte CHECK_ACCESS_KEYWORD = 35;
		public const byte CHECK_BRACES_IN_DEFVAL = 37;
		public const byte CHECK_EMPTY_DEFVAL = 38;
		public const byte CHECK_FOR_SMIV1_CONSTRUCT = 39;
		
		public const byte CHECK_INDEX_VALUE = 173;
		
		public const byte CHECK_INDEX_NODE_SYNTAX = 162;
		
		public byte[] checks;
		
		public const byte CHECK_BITS_VALUE = 177;
		public const byte CHECK_ENUM_IN_INTEGER32 = 178;
		public const byte CHECK_NETWORK_ADDRESS = 180;
		public const byte CHECK_FOR_SIZE_CLAUSE_IN_OCTET_STRING = 181;
		public const byte CHECK_FOR_SIZE_CLAUSE_IN_INTEGER = 183;
		public const byte CHECK_MULTIPLE_OCCURRENCE_OF_NODE = 115;
		public const byte CHECK_PROPER_FIELDS = 114;
		public const byte CHECK_RESERVED_WORDS = 113;
		public const byte CHECK_DEFAULT = 112;
		public const byte CHECK_ROW_OBJID = 119;
		public const byte CHECK_TABLE_OBJECT = 120;
		public const byte CHECK_MIN_MAX_ACCESS = 67;
		public const byte CHECK_RANGE_INTERSECTION = 184;
		public const byte CHECK_RANGE_DUPLICATION = 185;
		public const byte CHECK_SUBTYPING_FOR_SYNTAX = 186;
		public const byte CHECK_SIZE_FOR_OCTET_STRING = 187;
		public const byte CHECK_NEGATIVE_VALUE_IN_SIZE = 188;
		public const byte CHECK_MAX_MIN_RANGE = 189;
		public const byte CHECK_OPAQUE_SYNTAX = 190;
		public const byte CHECK_NT_OBJECTS_ACCESS = 57;
		public const byte CHECK_ACCESS_IN_TABLE_AND_ENTRY_NODE = 213;
		public const byte CHECK_NUMBER_OF_COLUMNAR_NODES = 36;
		public const byte CHECK_ACCESS_FOR_COLUMNAR_NODES = 211;
		public const byte CHECK_ACCESS = 208;
		public const byte CHECK_ACCESS_FOR_COUNTER_SYNTAX = 209;
		public const byte CHECK_ACCESS_VALUE = 212;
		public const byte CHECK_INDEX_NODE_ACCESS = 214;
		public const byte CHECK_ROWSTATUS_ACCESS = 210;
		
		public const byte CHECK_STATUS = 224;
		
		internal Hashtable NameTable;
		internal Byte[] FlagBytes;
		internal Byte[] ErrorCodes;
		internal Byte[] WarningCodes;
		internal System.Collections.Hashtable ErrorMessages;
		internal Byte[] EnabledChecks;
	}
}
