using MibReader.mibs;

namespace MibReader.mibs
{
    /// <summary>
    /// This class resolves imported mibs.
    /// </summary>

    public class ImportResolver
    {
        /// <summary>
        /// Instance variable of mibOperations class.
        /// </summary>
        /// <seealso cref="MibOperations"/>
        public MibOperations mibOps;
    }
}
