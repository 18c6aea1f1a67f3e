namespace SnmpSource
{
    internal class SnmpObjectIdValue : SnmpValue
    {
        internal System.String RawId;
    }
}
