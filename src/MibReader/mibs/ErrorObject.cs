namespace MibReader.mibs
{
    /// <summary>
    /// This class stores an error message and the position in the mib file where it occurred.
    /// </summary>
    public class ErrorObject
    {
        /// <summary>
        /// Column number of the error.
        /// </summary>
        public int colNo;

        /// <summary>
        /// Description of the error.
        /// </summary>
        public string error;

        /// <summary>
        /// Line number of the error.
        /// </summary>
        public int lineNo;
    }
}
