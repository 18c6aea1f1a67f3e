namespace MibReader.mibs
    {
    /// <summary>
    /// This class records group details mentioned in the ModuleCompliance MACRO
    /// </summary>
    /// <remarks>This class is added for ModuleCompliance construct. 
    /// Please refer: ftp://ftp.rfc-editor.org/in-notes/rfc2580.txt and ftp://ftp.rfc-editor.org/in-notes/rfc1443.txt
    /// </remarks>
    public class MCGroup
        {
        /// <summary>
        /// name of the group .
        /// </summary>
        public string name;
        /// <summary>
        /// description about the group
        /// </summary>
        public string descr;
        }
    }
