namespace SnmpSource
{
    /// <summary>
    /// Hash used by SNMPv3 authentication (HMAC-MD5-96 or HMAC-SHA-96).
    /// </summary>
    public enum SnmpV3AuthenticationMethods
    {
        MD5 = 0,
        SHA = 1
    }
}
