/*
 * Holds the configuration and shared state of the MIB parser as fields, and loads MIB files
 * into one OID tree, finds nodes and translates OIDs and values. Parse strictness runs from LENIENT 0 through NORMAL 1 and SERIOUS 2 to CRITICAL 3. The
 * message filter constants use the same 0 to 3 range, with WARNING_MESSAGES at 1 and
 * SERIOUS_MESSAGES at 2. parsingLevel starts at NORMAL while importsParsingLevel starts at
 * LENIENT. The err hashtables each collect one kind of finding, and modules, loadedModules and
 * starters hold results. allowedLevel, loggingFlag, errMsg and equivName are static, so changing
 * them affects every MibOperations instance at once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Collections;
using MibReader.mibs.parser;
using System.Windows.Forms;



namespace MibReader.mibs
{
    /// <summary>
    /// This is the main class that does all the work in parsing the Mib file.
    /// </summary>
    /// <remarks>
    /// This class is helps in loading a Mib module, parse a Mib module and load a database with mib modules.
    /// It is used to parse a MIB file.It parses the file taking into account better performanace and memory management.
    /// User can also parse a mib file and save the mib tree onto a file or into a database.This class lets the user
    /// load a serialized mib file as well.This class also lets the user traslate a numeric oid string read from the agent into a name value pair and
    /// vice-versa.
    /// </remarks>

    public class MibOperations : MIBConstants
    {
        /// <summary>
        /// This is the maximum depth of the nodes and modules that are imported.
        /// </summary>
        public static int allowedLevel = 6;

        /// <summary>
        /// This is the version of the reader class.
        /// </summary>
        public static readonly byte[] readerVer = new byte[] { 0x09, 0x05, 0x08 };


        /// <summary>
        /// Contains all the filenames that form the database.To retrieve a module from the databse use this variable
        /// to get the correct filename to be passed to the loadModule() method.
        /// </summary>

        public System.Collections.ArrayList moduleNameVector;

        /// <summary>
        /// Tells whether the module has been parsed.
        /// </summary>
        public bool moduleParsed;

        /// <summary>
        /// Tells whether the module file name matches the module name.
        /// </summary>
        public bool moduleFileNameMatch;



        #region Error Messaging Constants

        #region Error types
        /// <summary>
        /// Show all the available error messages.
        /// </summary>
        public const int ALL_MESSAGES = 0;

        /// <summary>
        /// Show the important messages that one should
        /// look at (like possible Syntax loss).
        /// </summary>
        public const int SERIOUS_MESSAGES = 2;
        /// <summary>
        /// Show only the messages related to the
        /// failed imports.
        /// </summary>
        public const int WARNING_MESSAGES = 1;

        /// <summary>
        /// Show only the error messages that lead to the
        /// failure of the parsing.
        /// </summary>
        public const int CRITICAL_MESSAGES = 3;
        #endregion

        #region Error Levels in SMI Parsing
        /// <summary>
        /// Constant for the Normal SMI Parsing
        /// </summary>
        public const byte NORMAL = 1;

        /// <summary>
        /// Constant for serious SMI Parsing
        /// </summary>
        public const byte SERIOUS = 2;

        /// <summary>
        /// Constant for strict conformance of SMI V2
        /// </summary>
        public const byte CRITICAL = 3;

        /// <summary>
        /// Constant for Lenient SMI Parsing
        /// just removes the conformance checks
        /// </summary>
        public const byte LENIENT = 0;
        #endregion

        #endregion

        #region Database types
        /// <summary>
        /// Constant for database type Oracle.
        /// </summary>
        public const byte ORACLE = 2;

        /// <summary>
        /// Constant for MySql database type.
        /// </summary>
        public const byte MYSQL = 1;
        #endregion

        /// <summary>
        /// Indicates if this module has multiple revision entries.The filenames that contain the module name like MODULE(2002xxxxxxxxZ).mib 
        /// would be present in the hashtable. This can be used to get available revisions of a module and getting a revision specific 
        /// module.
        /// </summary>
        public Hashtable modNameDefnTable;

        /// <summary>
        /// If we want te MibOperations to redefine a module that was read in 
        /// when i initialized before(eg. if we load a modue thru code) then set this value to true 
        /// else the operations will not redefine the MODULE.In case of loadmodule()
        /// "overWrite" variable is used.This should never be modified or read in any other case.
        /// </summary>
        public string moduleDefinition;

        /// <summary>
        /// The bit positions that need to be checked for each SNMP agent in the isOIDNumber() method.
        /// </summary>

        public int[] oidNums;

        /// <summary>
        /// Tell whether to overwrite the existing mib if one is present when one saves
        /// the MIB file either to a database or to the serialized format.Default is false
        /// </summary>
        public bool overWrite;

        /// <summary>
        /// All module names that have multiple revisions will be stored in this vector.
        /// </summary>
        public ArrayList multipleRevisionModuleNames;

        /// <summary>
        /// Maps MIB module's name  and module class corresponding to it, can be used to obtain module from it's name directly.
        /// </summary>	
        public Hashtable modules;


        /// <summary>
        /// This variable holds the revision to which the module was set.
        /// But remember that this variable will hold the proper revision only if you got the mib-
        /// Module with the revision appended and not the module name by itself.
        /// </summary>
        public string multipleRevision;

        /// <summary>
        /// Indicates whether the module to be laoded was loaded from a jar or not.
        /// Used internally.Never modify this variable.
        /// </summary>
        public bool loadedFromJar = false;

        /// <summary>
        /// Holds the mib module that is loaded into memory. This module can be saved onto a file.
        /// </summary>
        public ArrayList loadedModules;

        /// <summary>
        /// Mostly used in version 2 mibs.
        /// This variable tells you whether the modulefilename and the tiltle in the module are the samein the case of multiple revisions.
        /// </summary>
        public Boolean loadDirect = false;

        /// <summary>
        /// This variable acts as a flag.If the module has been loaded from applet url i.e the modules are still in the properties file.
        /// The properties file can have an entry of where the module lies.CURRENTLY UNUSED.
        /// </summary>
        public bool isLoadedFromApplURL;

        /// <summary>
        /// Tells whether this class should load mibfiles or just serialize it.default is false.
        /// If you just want to parse the mibs that you supply to the tool you may set this 
        /// variable ot true.but you wont be able to the Mibs at all then.
        /// </summary>
        public bool justParse;

        /// <summary>
        /// Holds the complete path name of the Mib file that was parsed.
        /// </summary>
        public string mibFileName;

        /// <summary>
        /// The object of this class holds information like various subidentifier names of nodes
        /// and other static information.
        /// </summary>
        public MibParserConstants mibParserConstants;

        /// <summary>
        /// Holds the filename where all the mib files will be saved after parsing.
        /// These mib files are saved in a directory name.mib file/mitable.db for Microsoft database format.
        /// </summary>
        public string mibFileDir;

        /// <summary>
        /// boolean variable to indicate whether mibs should be loaded from seriazlized files or not.
        /// default is true
        /// </summary>
        public bool bloadFromSerializedMibs = true;


        /// <summary>
        /// Indicates whether 'mibparse.log' file be created on user directory
        /// during the parsing.This file will have the exceptions and messages
        /// that occur while parsing the MIBs.Default is true
        /// </summary>
        public static bool loggingFlag = true;


        /// <summary>
        /// Whether imported index to be shown in Tree
        /// </summary>
        public bool showImportedIndex = false;

        /// <summary>
        /// List of all those trap names which are defined in Standard MIBs.
        /// </summary>	
        public ArrayList standardNodes;


        /// <summary>
        /// The serialized file name
        /// </summary>	
        public string sfName;

        /// <summary>
        /// The variable holds the name of the serialized  file containing the serialized mibs
        /// </summary>
        public string serializedFileName;

        /// <summary>
        /// Whether to serialize mibs or not.
        /// </summary>
        public bool serializeMibs = true;

        /// <summary>
        /// Whether to dump the parsed mib to a string or output it to the file 
        /// </summary>
        public bool toBytes = false;

        /// <summary>
        /// This variable is used to store the user given labels for different index 
        /// of a node, when the add node is used.
        /// </summary>	
        public ArrayList userLabel;


        /// <summary>
        /// Tells whether to throw File not found exception if the file is not found or to try and find the
        /// file in the default location.
        /// </summary>
        public bool throwFileNotFound = false;

        /// <summary>
        /// This variable holds the root nodes of each mib module that has been parsed. The array is 
        /// a sorted array.
        /// </summary>
        public MibNode[] starters;

        /// <summary>
        /// The syntax of the var binding.
        /// </summary>
        public LeafSyntax syntax = null;

        /// <summary>
        /// Contains the checks that have been removed.
        /// </summary>
        public byte[] removedChecks;

        /// <summary>
        /// Contains the check number for a directory and a file.
        /// </summary>
        public byte[] checks;

        /// <summary>
        /// This is set to 0 when user passes "s" at the start.  Means ignore all
        /// parsing checks.
        /// </summary>
        public byte parsingLevel = NORMAL;

        /// <summary>
        /// This is set to true if user passes "o" at the start, overwrite
        /// existing database records.
        /// </summary>
        public bool overWriteDataBase = false;


        /// <summary>
        /// This tells whether to overwrite the serialized file or not.
        /// </summary>
        public bool overWriteSer = false;

        /// <summary>
        /// To be used by developers. Language agnostic. {Currently supports ".mib"}. Only used if mib files are not found at common places.
        /// </summary>
        public String searchPath;
        /// <summary>
        /// Will have all the paths supplied by the developers to search for the mib files.
        /// </summary>
        public ArrayList searchPathDir;

        /// <summary>
        /// Tells what revision string should be appended to the module name to get the file corresponding to 
        /// a particualr revision of a module.This has a default value of '0' if you dont reset it by
        /// calling the setRevision().For eg. if the file for revision 2000 of a module called SyslogMIB is avaiable in multipe revisionsthe type antoadtMIB(2000).mib then
        /// revision will be 2000 and the default value if you dont set any is 0.
        /// </summary>
        public String revisionString;

        /// <summary>
        /// This object holds a direct reference to the ImportResolver of the current mib Operations object.
        /// </summary>
        public ImportResolver resolver;

        /// <summary>
        /// Vector that holds the filenames of all revisions of a particular mib module.Each entry will 
        /// be a string denoting the complete filename which will bear revision along with the module name.
        /// </summary>
        public ArrayList revisionFileNames;

        /// <summary>
        /// Tells whether the current tree of Mib nodes(from the current mib module i.e module the was loaded or parsed last)
        /// can be serialized or not.In case of a mib module that has multiple revisions and
        /// other situations this will be set to false.
        /// </summary>
        public bool bcanSerialize;


        /// <summary>
        /// Tells whether this class was loaded from a MIBFileParser or MIbModule or not.
        /// </summary>	
        public bool calledFromMibModule;

        /// <summary>
        /// This vector holds the list of Mib modules that the current module has imported.
        /// </summary>
        public ArrayList collectedModules;


        /// <summary>
        ///  whether to display the hint while resolving the Display hint TC's
        /// </summary>
        public bool displayHintFlag = true;

        /// <summary>
        /// HashTable which maps the entry nodes(nodes unrelated to the node tree but in the .mib file) to the augment name 
        ///correponding thenodes in the node tree i.e it's table
        ///;e.g bucEntry -> bucTable'
        /// </summary>
        public Hashtable entryTable;

        /// <summary>
        /// Tells whether the tree of all Mib nodes should be loaded into a database.Default is false.
        /// </summary>

        public bool database = false;

        /// <summary>
        /// Indicates what type of database i.e. ORACLE, MYSQL or SQL SERVER.
        /// </summary>
        public byte dbType;


        /// <summary>
        /// This variable will be used in the getMibModule() and getModule() methods.This variable will hold
        /// the equivalent names if the moduleName that has been specified has been supported
        /// </summary>
        public static Hashtable equivName;

        /// <summary>
        /// This Hashtable holds the trapNumber as the key and the name of the trap as the value
        /// for all the traps that have duplicate trap numbers.
        /// </summary>
        public Hashtable errTrapNumTable;




        /// <summary>
        /// Extention file for all seriazlied file are assumed to have '.ser'
        /// extention.
        /// </summary>
        public string[] extensionName;
        /// <summary>
        /// A per-instance flag that starts false for each new MibOperations. Unlike the static
        /// loggingFlag and errMsg, setting it on one instance leaves the others untouched. The
        /// explicit false initialiser matches the default that a bool field would have anyway.
        /// </summary>
        public bool isDescRead = false;

        /// <summary>
        /// Hashtable will contain recursive augments nodes and augments nodes which 
        /// don't have a respective entry node in the mib file.
        /// </summary>	
        public Hashtable errRecrAugEntryTable;

        /// <summary>
        /// Holds all the standard textual conventions for the module being parsed.
        /// </summary>
        public Hashtable genericTcList;

        /// <summary>
        /// Vector for storing module files that are loaded when IMPORTS clauses are  parsed
        /// </summary>
        public ArrayList impModVect;


        /// <summary>
        /// Used internally. Never change this variable.
        /// </summary>
        public byte importsParsingLevel = LENIENT;


        /// <summary>
        /// This hashtable holds all the imports across all modules loaded in thsi session.
        /// </summary>
        public Hashtable globalImports;

        /// <summary>
        /// In case of multi level parsing (default is off), this variable is used to store the node under which the indices
        /// are contained.
        /// in such a case this node will be the actual node on which the syntax errors are encountered.
        /// This is node mentioned in the IMPLIED statement in the INDEX clause.
        /// </summary>
        public MibNode indxNode = null;

        /// <summary>
        /// In OCTET STR size error case, this hashtable contains the name of the object and the objectname
        /// which conflicts with the sizes.
        /// </summary>
        public Hashtable errOctetStrSizeTable;


        /// <summary>
        /// This hashtable stores the  nodes that have the illegal DISPLAY-HINT clause.
        /// This is bypassed in Lenient Mode.
        /// </summary>
        public Hashtable errDispHintTable;

        /// <summary>
        /// This will be set to the node that has the error in the IMPLIED clause.
        /// This is bypassed in the Lenient Mode.
        /// </summary>
        public Hashtable errImpliedTable;

        /// <summary>
        /// This will be set to the node that has the error in the AUGMENTS clause.
        /// This is bypassed in the Lenient Mode.
        /// </summary>	
        public Hashtable errAugNotEntryTable;


        /// <summary>
        /// This hastable stores in which the sequence is defined under the a table
        /// and the respective entry has some different names in the sequence and
        /// and respective row statement.
        /// This is bypassed in the Lenient Mode.
        /// </summary>
        public Hashtable errDiffSizeTable;


        /// <summary>
        /// This hashtable stores all those objects which are inside the application
        /// layer brackets and which has got the invalid 
        /// DEFVAL clauses.This is bypassed in the Lenient mode.
        /// </summary>
        public Hashtable errInAppDefvalTable;


        /// <summary>
        /// This table contains all those nodes whose names are invalid.This table will not
        /// be created in Lenient Mode.
        /// </summary>
        public Hashtable errNamesTable;


        /// <summary>
        /// Flag to indicate whether to output errors to stdout or not.
        /// </summary>
        public static bool errMsg = true;

        /// <summary>
        /// This hashtable stores all those indics which are not inside
        /// INDEX clause of the table but which are part of a sequence 
        /// and the have the invalid values inside the sequence.E.g Values 
        /// INTEGER MAX(1..4000).This is bypassed in Lenient Mode.
        /// </summary>
        public Hashtable errIndexTable;

        /// <summary>
        /// Internal byte array, reachable only from code in this assembly and null until assigned,
        /// so any reader must check for null before indexing it or taking Length. It is distinct
        /// from the public byte arrays checks and removedChecks.
        /// </summary>
        internal byte[] FileChecksums;

        /// <summary>
        /// Internal flag, false for each new instance. It is separate from the public
        /// serializeMibs, which starts true, so the two can disagree: serializeMibs being true does
        /// not make IsSerializing true.
        /// </summary>
        internal bool IsSerializing = false;

        /// <summary>
        /// Untyped Hashtable, null until assigned, so it must be created before the first lookup.
        /// Keys and values come back as object and need a cast. Reading a missing key through the
        /// indexer returns null rather than throwing, while a null key throws
        /// ArgumentNullException. Add with a key already present throws ArgumentException, whereas
        /// assigning through the indexer replaces the old value. It is kept apart from the public
        /// modules hashtable, so an entry in one does not imply an entry in the other.
        /// </summary>
        internal System.Collections.Hashtable ModuleCache;

        /// <summary>
        /// Internal flag with no initialiser, so it is false for a new instance. It is independent
        /// of the public moduleParsed, and nothing in this class sets either of them, so each keeps
        /// whatever value code elsewhere assigns.
        /// </summary>
        internal bool ParseComplete;

        private Hashtable oidTable = new Hashtable();

        internal Hashtable stdNodes = new Hashtable();

        public MibOperations()
        {
            modules = new Hashtable();
            loadedModules = new ArrayList();
            moduleNameVector = new ArrayList();
            searchPathDir = new ArrayList();
            resolver = new ImportResolver();
            resolver.mibOps = this;
            genericTcList = MIBParser.wellKnownTCs;
            standardNodes = MIBParser.standardNodes;
            foreach (string name in standardNodes)
            {
                MibNode n = new MibNode();
                n.label = name;
                n.moduleName = "SNMPv2-SMI";
                n.oid_string = (string)MIBParser.stdNodeOID[name];
                n.oid_array = new SnmpOID(n.oid_string).value;
                n.subid = n.oid_array[n.oid_array.Length - 1];
                n.parent = getNearestNode(n.oid_string.Substring(0, Math.Max(0, n.oid_string.LastIndexOf('.'))));
                addChild(n.parent, n);
                oidTable[n.oid_string] = n;
                stdNodes[name] = n;
            }
        }

        /// <summary>Loads every module of a MIB file, with its imports; errors and warnings are
        /// added to errors as ErrorObjects. Returns the MibModules loaded.</summary>
        public ArrayList loadMibModules(string fileName, ArrayList errors)
        {
            return loadMibModules(fileName, errors, 0);
        }

        internal ArrayList loadMibModules(string fileName, ArrayList errors, int level)
        {
            ArrayList result = new ArrayList();
            try
            {
                fileName = Path.GetFullPath(fileName);
                foreach (MibModule m in loadedModules)
                {
                    if (m.filename == fileName)
                    {
                        result.Add(m);
                    }
                }
                if (result.Count > 0)
                {
                    return result;
                }
                mibFileName = fileName;
                ArrayList added = new ArrayList();
                foreach (MibModule m in MIBParser.parseMibFile(fileName, this, errors))
                {
                    if (getMibModule(m.name) == null)
                    {
                        modules[m.name] = m;
                        loadedModules.Add(m);
                        moduleNameVector.Add(m.name);
                        added.Add(m);
                    }
                    result.Add(getMibModule(m.name));
                }
                foreach (MibModule m in added)
                {
                    addModule(m, errors, level);
                }
            }
            catch (Exception e)
            {
                ErrorObject err = new ErrorObject();
                err.error = fileName + ": " + e.Message;
                errors.Add(err);
            }
            return result;
        }

        /// <summary>Resolves a registered module's imports, OIDs and syntaxes.</summary>
        private void addModule(MibModule m, ArrayList errors, int level)
        {
            resolver.resolveImports(m, errors, level);
            foreach (MibTC tc in values(m.tcList))
            {
                resolveSyntax(m, tc, 0);
            }
            foreach (MibNode n in values(m.nodeList))
            {
                setOid(n, 0);
                resolveSyntax(m, n.syntax, 0);
            }
        }

        /// <summary>Loads every MIB file of a folder.</summary>
        public ArrayList loadMibDirectory(string dir, ArrayList errors)
        {
            ArrayList result = new ArrayList();
            string[] files = Directory.GetFiles(dir);
            Array.Sort(files);
            foreach (string f in files)
            {
                result.AddRange(loadMibModules(f, errors));
            }
            return result;
        }

        public MibModule getMibModule(string name)
        {
            return (MibModule)modules[name];
        }

        /// <summary>Finds a node by name, MODULE::name or numeric OID; null if unknown.</summary>
        public MibNode getMibNode(string nameOrOid)
        {
            int i = nameOrOid.IndexOf("::");
            if (i > 0)
            {
                MibModule m = getMibModule(nameOrOid.Substring(0, i));
                return m == null ? null : (MibNode)m.nodeList[nameOrOid.Substring(i + 2)];
            }
            string s = nameOrOid.Trim().TrimStart('.');
            if (s.Length > 0 && char.IsDigit(s[0]))
            {
                return (MibNode)oidTable[s];
            }
            MibNode n = (MibNode)stdNodes[s];
            foreach (MibModule m in loadedModules)
            {
                n = n ?? (MibNode)m.nodeList[s];
            }
            return n;
        }

        /// <summary>The deepest loaded node on a numeric OID's path; null if none.</summary>
        public MibNode getNearestNode(string numericOid)
        {
            string s = numericOid.Trim().TrimStart('.');
            while (s.Length > 0 && oidTable[s] == null)
            {
                s = s.Substring(0, Math.Max(0, s.LastIndexOf('.')));
            }
            return (MibNode)oidTable[s];
        }

        /// <summary>"1.3.6.1.4.1.2021.10.1.3.1" gives "laLoad.1"; null if unknown.</summary>
        public string translateToNames(string numericOid)
        {
            MibNode n = getNearestNode(numericOid);
            return n == null ? null : n.label + numericOid.Trim().TrimStart('.').Substring(n.oid_string.Length);
        }

        /// <summary>"laLoad.1" gives "1.3.6.1.4.1.2021.10.1.3.1"; null if unknown.</summary>
        public string translateToNumbers(string name)
        {
            name = name.Trim().TrimStart('.');
            int i = name.IndexOf('.', Math.Max(0, name.IndexOf("::")));
            MibNode n = getMibNode(i < 0 ? name : name.Substring(0, i));
            return n == null || n.oid_string == null ? null : n.oid_string + (i < 0 ? "" : name.Substring(i));
        }

        /// <summary>The TRAP-TYPE of a v1 trap's enterprise and specific number; null if unknown.</summary>
        public MibTrap getTrap(string enterpriseOid, int specific)
        {
            foreach (MibModule m in loadedModules)
            {
                foreach (MibTrap t in values(m.trapList))
                {
                    if (t.value == specific && translateToNumbers(t.enterpriseString.Trim('{', '}', ' ')) == enterpriseOid.Trim().TrimStart('.'))
                    {
                        return t;
                    }
                }
            }
            return null;
        }

        /// <summary>A value as text by the node's syntax (enumeration labels, DateAndTime, octet
        /// strings as text or hex).</summary>
        internal string getValueString(MibNode node, SnmpSource.SnmpValue value)
        {
            LeafSyntax s = node == null ? null : node.syntax;
            SnmpSource.SnmpIntegerValue i = value as SnmpSource.SnmpIntegerValue;
            if (i != null && s != null && s.range != null && s.range.labels != null)
            {
                for (int k = 0; k < s.range.labelcount; k++)
                {
                    if (s.range.values[k] == i.RawNumber)
                    {
                        return s.range.labels[k] + "(" + i.RawNumber + ")";
                    }
                }
            }
            SnmpSource.SnmpOctetStringValue o = value as SnmpSource.SnmpOctetStringValue;
            if (o == null)
            {
                return value.ToString();
            }
            byte[] b = SnmpSource.SnmpValue.Latin1.GetBytes(o.RawText);
            if (s != null && s.name == "DateAndTime" && b.Length >= 8)
            {
                return new SnmpDateAndTime(b).ToString();
            }
            string text = System.Text.Encoding.GetEncoding(SnmpAPI.ENCODING).GetString(b);
            foreach (char c in text)
            {
                if (c == '\uFFFD' || (char.IsControl(c) && !char.IsWhiteSpace(c)))
                {
                    return BitConverter.ToString(b).Replace('-', ' ');
                }
            }
            return text;
        }

        private static ICollection values(Hashtable h)
        {
            return h == null ? new object[0] : h.Values;
        }

        internal static void addChild(MibNode parent, MibNode child)
        {
            if (parent == null)
            {
                return;
            }
            if (parent.childList == null)
            {
                parent.childList = new ArrayList();
            }
            if (!parent.childList.Contains(child))
            {
                parent.childList.Add(child);
            }
        }

        private bool setOid(MibNode n, int depth)
        {
            if (n.oid_array != null)
            {
                return true;
            }
            if (depth > ASNTypes.MAX_OID_LEN || n.defOIDStr == null)
            {
                return false;
            }
            string[] parts = n.defOIDStr.Split(MibNode.SeparatorChars, StringSplitOptions.RemoveEmptyEntries);
            bool linked = n.parent != null;
            if (!linked && !char.IsDigit(parts[0][0]))
            {
                MibModule m = n.moduleName == null ? null : getMibModule(n.moduleName);
                string first = parts[0].Split('(')[0];
                n.parent = m != null && m.nodeList[first] != null ? (MibNode)m.nodeList[first] : getMibNode(first);
                if (n.parent == null)
                {
                    return false;
                }
                addChild(n.parent, n);
            }
            List<int> ids = new List<int>();
            if (n.parent != null)
            {
                if (!setOid(n.parent, depth + 1))
                {
                    return false;
                }
                ids.AddRange(n.parent.oid_array);
            }
            if (linked)
            {
                ids.Add(n.subid);
            }
            for (int i = n.parent == null ? 0 : 1; !linked && i < parts.Length; i++)
            {
                ids.Add(int.Parse(parts[i].Substring(parts[i].IndexOf('(') + 1).TrimEnd(')')));
            }
            n.oid_array = ids.ToArray();
            n.oid_string = SnmpOID.multiSubString(new SnmpOID(n.oid_array));
            if (oidTable[n.oid_string] == null)
            {
                oidTable[n.oid_string] = n;
            }
            return true;
        }

        private void resolveSyntax(MibModule m, LeafSyntax s, int depth)
        {
            if (s == null || s.name == null || depth > allowedLevel)
            {
                return;
            }
            MibTC tc = findTC(m, s.name);
            if (tc == null)
            {
                return;
            }
            if (tc.type == 0 && tc.syntax != null && tc.syntax != s)
            {
                resolveSyntax(m, tc.syntax, depth + 1);
                tc.type = tc.syntax.type;
                if (tc.range == null)
                {
                    tc.range = tc.syntax.range;
                }
            }
            s.type = tc.type;
            if (s.range == null)
            {
                s.range = tc.range;
            }
        }

        private MibTC findTC(MibModule m, string name)
        {
            if (m.tcList != null && m.tcList[name] != null)
            {
                return (MibTC)m.tcList[name];
            }
            foreach (string imp in m.importsVector == null ? new ArrayList() : m.importsVector)
            {
                MibModule im = getMibModule(imp);
                if (im != null && im.tcList != null && im.tcList[name] != null)
                {
                    return (MibTC)im.tcList[name];
                }
            }
            return (MibTC)genericTcList[name];
        }
    }
}
