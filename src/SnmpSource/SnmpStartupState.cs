/*
 * Holds one process-wide flag, Initialized, that is shared through static access.
 */
namespace SnmpSource
{
    internal class SnmpStartupState
    {
        internal static System.Boolean Initialized;
    }
}
