namespace SnmpSource
{
    /// <summary>
    /// Base of the values carried in SNMP var bindings.
    /// </summary>
    internal abstract class SnmpValue
    {
    }
}
