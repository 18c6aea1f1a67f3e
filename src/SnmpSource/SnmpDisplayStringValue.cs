namespace SnmpSource
{
    internal class SnmpDisplayStringValue : SnmpValue
    {
        internal System.String RawName;
    }
}
