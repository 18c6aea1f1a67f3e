namespace SnmpSource
{
    internal class SnmpSequenceValue : SnmpValue
    {
        internal SnmpValueCollection Entries;
    }
}
