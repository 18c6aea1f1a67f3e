using System.Collections;

namespace MibReader.mibs
    {
    /// <summary>
    /// Variation class describes Agent Capabilities Variation 
    /// </summary>
    /// <remarks>This Variation class is added for Agent Capabilities. 
    /// Please refer: RFC 2580
    /// </remarks>
    public class ACVariation
        {
        /// <summary>
        /// Name that identifies this Variation.
        /// </summary>
        public string name;
        /// <summary>
        /// description of Variation
        /// </summary>
        public string description;
        /// <summary>
        /// access of variation if available , else -1
        /// </summary>
        public int access;
        /// <summary>
        /// Text that indicates the default value that 
        /// a compliant implementation uses for the 
        /// 'subject' objectType when instantiating a row in which a registered instance of this notationally 
        /// specified objectType was unable to perform Set operation
        /// </summary>
        public string defVal;
        /// <summary>
        /// contains syntax of the object
        /// </summary>
        public LeafSyntax syntax;
        /// <summary>
        /// contains write syntax of the object
        /// </summary>
        public LeafSyntax writeSyntax;
        /// <summary>
        /// contains name of the objects if creation required glause is present or else, null
        /// </summary>
        public ArrayList creationObjects;
        }
    }
