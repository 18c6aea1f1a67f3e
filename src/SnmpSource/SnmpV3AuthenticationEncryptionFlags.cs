namespace SnmpSource
{
    /// <summary>
    /// Security level of an SNMPv3 message, as the bits of its msgFlags octet.
    /// </summary>
    [System.Flags]
    public enum SnmpV3AuthenticationEncryptionFlags
    {
        NoAuthNoPriv = 0,
        AuthNoPriv = 1,
        AuthPriv = 3,
        Reportable = 4
    }
}
