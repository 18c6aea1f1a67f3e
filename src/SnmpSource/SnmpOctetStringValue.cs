namespace SnmpSource
{
    internal class SnmpOctetStringValue : SnmpValue
    {
        internal System.String RawText;
    }
}
