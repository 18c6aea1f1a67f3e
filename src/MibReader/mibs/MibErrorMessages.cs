using System.Collections;

namespace MibReader.mibs
{ 
    /// <summary>
    /// DO NOT MODIFY THIS CLASS STRUCTURE.This class stores the error 
    /// number and the description when a fatal error is encountered.
    /// </summary>

    public class MibErrorMessages
    {
        /// <summary>
        /// Error number.
        /// </summary>
        public byte errorNo;

        /// <summary>
        /// Description of the error that had occurred.
        /// </summary>
        public string errorMessage;

        /// <summary>
        /// Vector of MibErrorMessages
        /// </summary>
        public ArrayList errMsgVect;
    }
}
