/*
 * Holds what parsing one MIB module yields, as plain public fields with no methods: hashtables for
 * each kind of definition, ordered lists, the tree roots and the import records. Imports are kept
 * two levels deep: one ImportsClass per source module, whose importOids list holds ImportOid
 * entries, each with its own childList. Both nested types carry a readonly reference to a
 * MibModule, and the module itself keeps a MibOperations reference and BinaryReader fields for its
 * input. No field has an initialiser, so every collection is null and isVersion2Mib is false until
 * the code that fills the module assigns them.
 */
using System;
using System.Collections.Generic;
using MibReader.mibs.parser;
using System.IO;
using System.Collections;
using MibReader.mibs;



namespace MibReader.mibs
{
    /// <summary>
    /// This class represents the Mib file that was parsed. This class is used to store the details about 
    /// each module(individual object of this class is created for each mib module) that was parsed and 
    /// will have information regarding each node in mib file that was parsed. Users of this class can browse 
    /// through the hashtables and vectors that hold the MIB objects to get useful information about the 
    /// individual MIB nodes. They can then use this information to make snmp requests to the device.
    /// In fact snmp operations are performed on the nodes of this mib.This class also lets you save an 
    /// object of this class onto secondary storage and restore it when the application restarts.
    /// </summary>
    /// <seealso cref="MibNode"/>
    public class MibModule : MIBConstants
    {
        /// <summary>
        /// This variable holds the notificationType definitions present in the mib file.
        /// </summary>
        public Hashtable notificationTypeList;

        /// <summary>
        /// This variable holds the notification definitions present in the mib file.
        /// </summary>
        public Hashtable notificationList;

        /// <summary>
        /// This variable holds the names of all nodes as a vector.
        /// </summary>
        public ArrayList oidVector;

        /// <summary>
        /// This variable holds the Object group defintions present in the mib file. This is 
        /// present only in Version 2 Mib files.
        /// </summary>
        public Hashtable objectGroupList;

        /// <summary>
        /// This variable holds the notification group defintions present in the mib file. 
        /// This is present only in Version2 Mib files.
        /// </summary>
        public Hashtable notificationGroupList;

        /// <summary>
        /// Name of the current mib module.
        /// </summary>
        public string name;

        /// <summary>
        /// This variable holds the moduleIdentity definitions present in the mib file. 
        /// This is present only in Version2 Mib files.
        /// </summary>
        public Hashtable moduleIdentityList;

        /// <summary>
        /// This variable holds all the TEXTUAL-CONVENTIONS that areused in this modulebut that are defined elsewhere.
        /// </summary>
        public Hashtable nonDefnStdTCs;

        /// <summary>
        /// This variable holds all the nodes in mib file other than the notification, 
        /// notificationTypes, TextualConventions and objectIdentifier nodes.
        /// </summary>
        public Hashtable nodeList;

        /// <summary>
        /// This variable holds the comments that appear at the begining of the module  
        /// before the module definition.
        /// </summary>
        public string preModuleComments;

        /// <summary>
        /// This variable holds nodes that could not be resolved because their imported 
        /// nodes are also not resolved. This will be empty if all the imported nodes in 
        /// the corresponding mib module are found.
        /// </summary>
        public Hashtable unResolvedNodes;

        /// <summary>
        /// This variable holds all the snmpTrap definitions present in the mib file. 
        /// This would be empty if there are no traps in this module.
        /// </summary>
        public Hashtable trapList;

        /// <summary>
        /// This vector is the same as the oidvector.
        /// </summary>
        public ArrayList vectorOID;

        /// <summary>
        /// This variable holds all the unresloved textual conventions.
        /// </summary>
        public Hashtable unResolvedTCList;

        /// <summary>
        /// This variable holds all the textual conventions defined in this mib file.
        /// </summary>
        public Hashtable tcList;

        /// <summary>
        /// This is a list of all the nodes that do not have a parent( Highest parent
        /// in the Mib tree.
        /// </summary>
        public ArrayList rootNodes;

        /// <summary>
        /// This is the highest parent node of all the nodes in the Mib tree .
        /// </summary>
        public MibNode root;

        /// <summary>
        /// This variable holds the sequence of  nodes that appear in the module defintion. 
        /// This is used only to replace nodes when modules have multiple revisions.
        /// </summary>
        public ArrayList stc;

        /// <summary>
        /// This variable holds the list of all sequences defined in this MIB file.
        /// </summary>
        public Hashtable seqList;

        /// <summary>
        /// This variable holds all the modules that are imported in this mib file.
        /// </summary>
        public Hashtable imports;

        /// <summary>
        /// This variable holds the list of names of Modules that are imported in this 
        /// file classes are present.
        /// </summary>
        public string importedModules;

        /// <summary>
        /// This is the same as the importVector variable.
        /// </summary>
        public ArrayList importsVector;

        /// <summary>
        /// This variable holds the imports as a string.
        /// </summary>
        public string importsString;

        /// <summary>
        /// This variable holds the file name of this module.
        /// </summary>
        public string filename;


        /// <summary>
        /// vector which holds all agent capabilities MACROs parsed
        /// <see cref="AgentCapabilities"/>
        /// </summary>

        public ArrayList agentCapVect;

        /// <summary>
        /// This Mibnode represents agentcapabilities module.
        /// This would hold only the agentcapabilites that this module defines.
        /// </summary>
        public MibNode agentCapabilitiesNode;

        /// <summary>
        ///  Used internal.
        /// </summary>
        public BinaryReader descInp;

        /// <summary>
        /// holds the list of augments in this mib file
        /// </summary>
        public ArrayList augList;

        /// <summary>
        ///  This ArrayList holds all the mib modules and their subject identifiers that were imported for this module 
        /// </summary>
        public ArrayList impVect;

        /// <summary>
        /// stores all ModuleCompliance MACROs parsed
        /// </summary>
        public ArrayList moduleCompliance;

        /// <summary>
        /// hastable linking every ModuleCompliance MACRO with its module name as key.
        /// </summary>
        public Hashtable modComList;

        /// <summary>
        /// This node holds the moduleIdentity for this MibModule.It also holds a list of 
        /// nodes as it's child list. This includes augmentedList(associated with it ),
        /// list if compliances(associated with it) etc. in the child list.
        /// </summary>
        public MibNode moduleIdentity;

        /// <summary>
        /// list of all comliances of the module.
        /// </summary>
        public ArrayList moduleComps;

        /// <summary>
        /// Instance variable of mibOperations class.
        /// </summary>
        /// <seealso cref="MibOperations"/>
        public MibOperations mibOps;

        /// <summary>
        /// boolean to indicate whether this mib is Version written in SMIv2 or not.Default is true.
        /// </summary>
        public bool isVersion2Mib;

        /// <summary>
        /// The input stream of this mib file.
        /// </summary>
        /// <seealso cref="MibOperations"/>
        public BinaryReader inp;

        /// <summary>
        /// contains names of all modules that have been parsed/loaded without error.
        /// </summary>
        /// <seealso cref="MibOperations"/>
        public string mibModules;

        /// <summary>
        /// Internal, so only code in the same assembly can read or set it. As an int without an
        /// initialiser it is 0 for a new MibModule, and nothing inside this class ever changes it,
        /// so its value is whatever outside assembly code last assigned.
        /// </summary>
        internal int LineNumber;

        /// <summary>
        /// This is the tree structure of the snmp node represents the name of this module.
        /// All the other nodes use this class to fetch details of the modules that were imported into the 
        /// current module
        /// </summary>
        public class ImportsClass
        {
            /// <summary>
            /// This is a vector of the ImportOid class which contains details of the snmp nodes 
            /// that were imported from this module.
            /// </summary>
            public ArrayList importOids;

            /// <summary>
            /// Name of the module
            /// </summary>
            public string moduleName;

            /// <summary>
            /// This is a vector of the textual-convehtions defined in this module.
            /// </summary>
            public ArrayList tcList;

            /// <summary>
            /// Declared readonly, so it can only be assigned in an initialiser or a constructor of
            /// ImportsClass and stays fixed for the object's lifetime; pointing at a different
            /// module means building a new ImportsClass. It is internal while the other members are
            /// public, so callers outside the assembly see only importOids, moduleName and tcList.
            /// ImportsClass is nested, so outside code names it MibModule.ImportsClass, and a
            /// nested instance has no implicit link to an enclosing MibModule beyond this field.
            /// </summary>
            internal readonly MibModule ImportingModule;
        }

        /// <summary>
        /// This is the tree structure of the snmp node represents the name of this node.
        /// All the other nodes use this class to fetch details of th node that was imported from the module.
        /// </summary>
        public class ImportOid
        {
            /// <summary>
            /// List of children of this node.
            /// </summary>
            public ArrayList childList;

            /// <summary>
            /// Name of the OID.
            /// </summary>
            public string oidName;

            /// <summary>
            /// Like ImportingModule, this readonly reference can be set only while an ImportOid is
            /// being constructed and cannot be repointed later. Internal visibility hides it from
            /// callers outside the assembly, who see only childList and oidName. childList is an
            /// untyped ArrayList, so whatever it holds comes back as object and must be cast by the
            /// reader.
            /// </summary>
            internal readonly MibModule OwnerModule;
        }
    }
}
