namespace MibReader.mibs
    {
    /// <summary>
    /// This class records object details mentioned in the ModuleCompliance MACRO
    /// </summary>
    /// <remarks>This class is added for ModuleCompliance construct. 
    /// Please refer: ftp://ftp.rfc-editor.org/in-notes/rfc2580.txt and ftp://ftp.rfc-editor.org/in-notes/rfc1443.txt
    /// </remarks>
    public class MCObject
        {
        /// <summary>
        /// name of the object
        /// </summary>
        public string name;
        /// <summary>
        /// minimum access required for this object i.e minimal access
        /// </summary>
        public string minAccess;
        /// <summary>
        /// description about its semantics and minimal access
        /// </summary>
        public string descr;
        /// <summary>
        ///  Syntax's that a compliant implementation must be capable of supporting. 
        ///  If the value of this field is not specified (i.e., '--'), 
        ///  then the syntax of the object type being refined is used. 
        /// </summary>
        public string syntax;
        /// <summary>
        ///  Syntax's that a compliant implementation must be capable of supporting as 
        ///  MIN-ACCESS is read-write or read-create and SYNTAX is not specified. 
        /// </summary>
        public string writeSyntax;
        }
    }
