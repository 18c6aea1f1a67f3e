/*
 * Represents one node of a parsed MIB tree as public fields only. Identity comes from oid_array,
 * oid_string and subid, the last sub-identifier; links run up through parent, down through
 * childList, sideways through nextNode and also through remoteParent, with augmentStr naming and
 * augmentNode holding an augmented node. Type and range data sit in the LeafSyntax syntax field,
 * and table data in tableItems, tableSequence and indexNames. Status, access and kind start from
 * the MIBConstants values defaultStatus, ACCESS_NOACCESS and ST_NORMALNODE, the bool flags start
 * false, and every reference field starts null.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using MibReader.mibs;
using MibReader.mibs.parser;



namespace MibReader.mibs
{
    /// <summary>
    /// This class represents the nodes in the mib tree. Browsing through the nodes of this class can
    /// help you navigate towards a specific node in the the whole mib tree.
    /// Following is a sample tree of  how the nodes from the Mibtree class appear.
    /// <example>
    /// iso(1)
    /// |
    /// +------+-------+
    /// |      |       |
    /// ccitt(0) standard(0)  joint(2)
    ///         |
    ///         org(3).....parent.... the current node is null so this is the parent of all nodes.
    ///         |
    ///         +------+------+------+
    ///         |      |      |       |
    ///        dod(6) snmp(1)...globalparentnode.....internet(4)....parentnode.....mgmt(2)
    ///                              |                                             |
    ///                              |                                             |
    ///                              |                                            mib-2(1)...general node..... parent is mgmt
    ///                              |                                          for this node.....globalparentnode is
    ///                              |                                          snmp.
    ///                              |
    ///                              +---------+------+-------+
    ///                              |         |      |             |
    ///                              traps(5)...trapparent...common.parent....agentx(2) 	terminal nodes.
    /// </example> </summary>
    /// <seealso cref="MibModule"/>
    public class MibNode : MIBConstants
    {
        /// <summary>
        /// Name of the parsed file  node was  imported from.
        /// </summary>
        public string organization;

        /// <summary>
        /// string of node objectIdentifier.
        /// </summary>
        public string oid_string;

        /// <summary>
        /// This variable can be used to navigate towards the parent of 
        /// the current node. In general every node present in the tree 
        /// will have a parent node thats why this variable can be used effectively.
        /// </summary>
        public MibNode parent;

        /// <summary>
        /// stores Mib docs references made to this node.
        /// </summary>
        public string reference;

        /// <summary>
        /// stores product for which this node is defined 
        /// </summary>
        public string productrelease;

        /// <summary>
        /// This variable represents the object identifier of the Mibnode .
        /// </summary>	
        public int[] oid_array;

        /// <summary>
        /// This variable holds the relative status of the Mib node.
        /// </summary>
        public int node_status = defaultStatus;

        /// <summary>
        /// A combination of constants that comes from the MIBConsatants class indicating what kind of access
        /// is permitted at this node.
        /// </summary>
        public int node_access = ACCESS_NOACCESS;
        /// <summary>
        /// List of all notification names as a single comma separated string.
        /// </summary>
        public string notificationsNames;

        /// <summary>
        /// ArrayList of all the child nodes which are linked to this node
        /// </summary>
        public ArrayList objects;

        /// <summary>
        /// List of all object names  as a single comma separated string.
        /// </summary>
        public string objectNames;

        /// <summary>
        /// Also known as the globalparentnode.
        /// In case of an imported node this node is set to the node under which we will find this 
        /// imported node.
        /// </summary>
        public MibNode remoteParent;
        /// <summary>
        /// This variable will be set to a vector of nodes only if this is a table.  
        /// This vector will contain all the nodes that are ranked under the table row.
        /// </summary>
        public ArrayList tableItems;
        /// <summary>
        /// This variable represents the syntax of the node. If 
        /// the node represents a variabletype of a particular size 
        /// or has some constraint on its range then this variable will 
        /// define it.
        /// </summary>
        /// <seealso cref="LeafSyntax"/>
        public LeafSyntax syntax;
        /// <summary>
        /// This will be set only if this node is a 'table'. This variable will hold the name of the node 
        /// that appears in the SEQUENCE portion under the Table.  
        /// </summary>
        /// 
        public string tableSequence;

        /// <summary>
        /// Any user object that can be differentiated from each other based 
        /// on the unique value of this variable.
        /// </summary>
        public object userObj;

        /// <summary>
        /// Variable decribes units.
        /// </summary>
        public string units;

        /// <summary>
        /// This refers to the subidentifier at the end of the object identifier
        /// </summary>
        public int subid;

        /// <summary>
        /// Descriptions of the revisions of this node.
        /// </summary>	
        public ArrayList revisionDescriptions;
        /// <summary>
        /// Revision description.
        /// </summary>
        public String revdescription;

        /// <summary>
        /// Node if the current node has been revised.
        /// </summary>
        public ArrayList revisions;
        /// <summary>
        /// Status of the node.
        /// </summary>
        public string status;

        /// <summary>
        ///  Name for the Row if the node is a table (only for version 1)
        /// </summary>
        public string rowName;

        /// <summary>
        /// This variable holds the next child of the parent node if a node has multiple children.
        /// </summary>	
        public MibNode nextNode;

        /// <summary>
        /// string of node objectIdentifier.
        /// </summary>
        public string defOIDStr;

        /// <summary>
        /// Contact info for this MIB
        /// </summary>
        public string contactinfo;
        /// <summary>
        /// This variable might contain the comments that were intended for this node.
        /// </summary>
        public CommentClass commentObj;
        /// <summary>
        /// This variable holds the two nodes that follow the IMPLIED in the INDEX clause of 
        /// this nodes INDEX clause. This would be the same as the indexList if the IMplied keyword
        /// was the first keyword in the INDEX clause.
        /// </summary>
        public string impliedNode;
        /// <summary>
        /// This variable holds the description of this node.
        /// </summary>
        public string description;

        /// <summary>
        /// This variable holds the default value of this node if it has one.
        /// </summary>
        public string defval;

        /// <summary>
        /// This variable holds the list of nodes (associated with agent capabilities nodes)
        /// associated with this node as it's child. 
        /// </summary>
        public ArrayList agentCap;

        /// <summary>
        /// This is not used. It was added initially as we supported 'noparent'(as a terminal node for a
        /// node not defined in the mib file ) option but now we dont.
        /// </summary>
        public bool addedForResolving;
        /// <summary>
        /// This variable holds the access specified for this node if any is 
        /// defined in the MIB.
        /// </summary>
        public Int32 access;

        /// <summary>
        /// This variable holds the list of nodes that are underneath this node.
        /// </summary>
        public ArrayList childList;

        /// <summary>
        /// This variable holds the node name of the node that was augmented. In the case of an augmentation
        /// this variable is populated.
        /// </summary>
        public String augmentStr;

        /// <summary>
        /// This variable holds the node that was augmented. In the case of an augmentation
        /// this variable is populated.
        /// </summary>
        public MibNode augmentNode;

        /// <summary>
        /// In case the node has been imported this variable holds the module from where it 
        /// was imported.
        /// For eg. this node was imported from X-MODULE A then this variable name will 
        /// be 'A'.
        /// </summary>	
        public String importFromModule;

        /// <summary>
        /// The type of node (see the constants defined at the top of this class under node_type).
        /// </summary>
        public int m_type = ST_NORMALNODE;

        /// <summary>
        /// This variable holds the data when the node was last updated.mostly used in version 2 
        /// mib files.This variable is populated with the date when the current module definition 
        /// was last modified
        /// </summary>
        public string lastupdated;

        /// <summary>
        /// This is the label part of the header of the module. This name is the same as that 
        /// is stored in name of this node.
        /// </summary>
        public string label;

        /// <summary>
        /// Name of the module this Mibnode belongs to.
        /// </summary>
        public string moduleName;

        /// <summary>
        /// This is a list of MibModuleCompliance classes that hold details about mib module compliances.
        /// </summary>
        /// <seealso cref="MibModuleCompliance" />
        public ArrayList moduleCompliance;

        /// <summary>
        /// Type of macro if this node was defined using a macro.
        /// </summary>
        public String macroType;

        /// <summary>
        /// Tells whether this node has an augments or not.
        /// </summary>
        public Boolean bisAugments = false;

        /// <summary>
        /// Comma separted string of all the names of the nodes that appeared list in this 
        /// node's INDEX clause.
        /// </summary>	
        public ArrayList indexNames;

        /// <summary>
        /// Tells whether this node is declared in that particular module or was imported
        /// from some other module.
        /// If this node was imported this variable will be set to true.
        /// </summary>
        public Boolean isImported = false;

        /// <summary>
        /// This variable ties whether this node is present in the .txt file along 
        /// with implied or not
        /// </summary>	
        public Boolean bisImplied = false;

        /// <summary>
        /// Holds only the comma, so splitting with it breaks a comma separated list apart but keeps
        /// surrounding spaces: "ifIndex, ifDescr".Split(CommaChars) yields "ifIndex" and "
        /// ifDescr". Being static readonly fixes the array reference but not its elements. One
        /// array serves every caller in the assembly, so its contents must be left unchanged.
        /// </summary>
        internal static readonly char[] CommaChars = new char[] { ',' };

        /// <summary>
        /// Splits text on whitespace and on braces, comma and semicolon. With String.Split and
        /// StringSplitOptions.RemoveEmptyEntries, "{ mib-2 1 }" yields "mib-2" and "1"; without
        /// that option, the brace and the space beside it produce empty strings between them.
        /// Parentheses and hyphens are not in the set, so "org(3)" or "mib-2" stays a single token.
        /// As with CommaChars, the shared array's elements must not be altered.
        /// </summary>
        internal static readonly char[] SeparatorChars = new char[]
        {
'\t', '\n', '\f', '\r', '\n', ' ', '{', '}', ',', ';'
        };
    }
}
