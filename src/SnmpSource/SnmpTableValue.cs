namespace SnmpSource
{
    internal class SnmpTableValue : SnmpValue
    {
        internal SnmpValueCollection Entries;
    }
}
