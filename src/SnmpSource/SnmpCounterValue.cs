namespace SnmpSource
{
    internal class SnmpCounterValue : SnmpValue
    {
        internal System.Byte Tag;
        internal System.UInt32 RawValue;
    }
}
