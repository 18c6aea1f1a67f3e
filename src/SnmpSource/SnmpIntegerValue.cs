namespace SnmpSource
{
    internal class SnmpIntegerValue : SnmpValue
    {
        internal System.Int32 RawNumber;
    }
}
