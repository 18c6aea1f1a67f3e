namespace SnmpSource
{
    internal class SnmpIpAddressValue : SnmpValue
    {
        internal System.String RawAddress;
    }
}
