/*
 * Collects ASN.1 BER tag constants: class values for the top two bits of an identifier octet, the
 * constructed bit, and universal tag numbers, which are combined by OR to form a full identifier
 * byte.
 */
namespace MibReader.mibs
{
    /// <summary>
    /// This class holds the ASN.1 type constants.
    /// </summary>
    public class ASNTypes
    {
        public const byte ASN_APPLICATION = 64;
        public const byte ASN_BIT_STR = 3;
        public const byte ASN_BIT8 = 128;
        public const byte ASN_BOOLEAN = 1;
        public const byte ASN_CONSTRUCTOR = 32;
        public const byte ASN_CONTEXT = 128;
        public const int ASN_EXCEPTION = 128;
        public const byte ASN_EXTENSION_ID = 31;
        public const byte ASN_INTEGER = 2;
        public const byte ASN_LONG_LEN = 128;
        public const byte ASN_NULL = 5;
        public const byte ASN_OBJECT_ID = 6;
        public const byte ASN_OCTET_STR = 4;
        public const byte ASN_PRIMITIVE = 0;
        public const byte ASN_PRIVATE = 192;
        /// <summary>
        /// For example, ASN_UNIVERSAL | ASN_CONSTRUCTOR | ASN_SEQUENCE gives 0 + 32 + 16 = 48, the
        /// identifier byte of a universal constructed SEQUENCE.
        /// </summary>
        public const byte ASN_SEQUENCE = 16;
        public const byte ASN_SET = 17;
        public const byte ASN_UNIVERSAL = 0;

        /// <summary>
        /// Maximum length of an object identifier.
        /// </summary>
        public static int MAX_OID_LEN = 128;

        /// <summary>
        /// Maximum value of a subidentifier.
        /// </summary>
        public static int MAX_SUBID = int.MaxValue;
    }
}
