namespace SnmpSource
{
    /// <summary>
    /// Cipher used by SNMPv3 privacy.
    /// </summary>
    public enum SnmpV3EncryptionMethods
    {
        DES = 0
    }
}
