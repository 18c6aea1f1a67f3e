using System.Collections;
using System.Linq;

namespace MibReader.mibs
    {
    /// <summary>
    /// This class arranges Vectors of Variation, accessModifications of objects 
    /// supplies default value and object Syntax and Write Syntax in case of Modifications to the object Syntax.
    /// </summary>
    /// <remarks>This class is added for new constructs ModuleCompliance and Agent Capabilities.
    /// Please refer: RFC 2580 </remarks>
    public class AgentCapabilitiesModule
        {                
        /// <summary>
        /// contains names of all products optional conditionals that could be fulfilled for this mib
        /// </summary>
        public string supports;
        /// <summary>
        /// contains names of infrequently used objects that are supported.
        /// </summary>
        public ArrayList variation;
        /// <summary>
        /// contains all variation details
        /// </summary>
        public ArrayList acVariation;
        /// <summary>
        /// contains descripiton from all objects
        /// </summary>
        public ArrayList variationDescription;
        /// <summary>
        /// Vector of all access (different) details of all objects.
        /// </summary>
        public ArrayList acAccess;
        /// <summary>
        /// Vector of all default vals from variation satatements.
        /// </summary>
        public ArrayList acDefval;
        /// <summary>
        /// Vector of all syntax's from variation for all objects
        /// </summary>
        public ArrayList acSyntax;
        /// <summary>
        /// Vector if Write Syntaxes from variation for all objects.
        /// </summary>
        public ArrayList acWriteSyntax;
        /// <summary>
        /// contains all optional objects names.
        /// </summary>
        public ArrayList creationRequires;
        /// <summary>
        /// contains groups names.
        /// </summary>
        public ArrayList groups;
        }
    }
