namespace SnmpSource
{
    internal class SnmpCounter64Value : SnmpValue
    {
        internal System.UInt64 RawValue;
    }
}
