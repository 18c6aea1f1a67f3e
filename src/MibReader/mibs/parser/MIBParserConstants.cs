/*
 * Numbers the token kinds of the MIB grammar and keeps, in the same order, the text each kind
 * shows in syntax error messages. The token manager derives from this class and uses the kinds
 * directly. It also builds its keyword table from the images of kind DEFINITIONS onward, so one
 * array serves both error messages and reserved-word lookup.
 */
namespace MibReader.mibs.parser
{
    /// <summary>
    /// Token kinds of the MIB grammar and their images.
    /// </summary>
    public class MIBParserConstants
    {
        /// <summary>
        /// Each kind is also the index of its image in tokenImage, so adding or moving a kind means
        /// adding or moving its image at the same place. Kinds 0 to 18 are token classes and
        /// punctuation, and 19 to 70 are reserved words. LBRACE through RBRACKET follow the order
        /// of the token manager's punctuation string "{}(),;|[]", which maps a character to its
        /// kind by adding its position to LBRACE.
        /// </summary>
        public const int EOF = 0, NAME = 1, NUMBER = 2, QUOTED = 3, HEX_STRING = 4, BIN_STRING = 5,
            COMMENT = 6, OTHER = 7, ASSIGN = 8, DOTDOT = 9, LBRACE = 10, RBRACE = 11, LPAREN = 12,
            RPAREN = 13, COMMA = 14, SEMICOLON = 15, BAR = 16, LBRACKET = 17, RBRACKET = 18,
            DEFINITIONS = 19, BEGIN = 20, END = 21, IMPORTS = 22, EXPORTS = 23, FROM = 24,
            MACRO = 25, OBJECT = 26, IDENTIFIER = 27, SEQUENCE = 28, OF = 29, SIZE = 30,
            TEXTUAL_CONVENTION = 31, DISPLAY_HINT = 32, STATUS = 33, DESCRIPTION = 34,
            REFERENCE = 35, SYNTAX = 36, WRITE_SYNTAX = 37, UNITS = 38, ACCESS = 39,
            MAX_ACCESS = 40, MIN_ACCESS = 41, INDEX = 42, IMPLIED = 43, AUGMENTS = 44, DEFVAL = 45,
            LAST_UPDATED = 46, ORGANIZATION = 47, CONTACT_INFO = 48, REVISION = 49, OBJECTS = 50,
            NOTIFICATIONS = 51, ENTERPRISE = 52, VARIABLES = 53, MODULE = 54,
            MANDATORY_GROUPS = 55, GROUP = 56, PRODUCT_RELEASE = 57, SUPPORTS = 58, INCLUDES = 59,
            VARIATION = 60, CREATION_REQUIRES = 61, TRAP_TYPE = 62, OBJECT_TYPE = 63,
            AGENT_CAPABILITIES = 64, MODULE_IDENTITY = 65, OBJECT_IDENTITY = 66,
            NOTIFICATION_TYPE = 67, OBJECT_GROUP = 68, MODULE_COMPLIANCE = 69,
            NOTIFICATION_GROUP = 70;

        /// <summary>Token images by kind, as shown in syntax error messages.</summary>
        public static readonly string[] tokenImage =
        {
            "<EOF>", "<IDENTIFIER>", "<NUMBER>", "<STRING>", "<HEX_STRING>", "<BIN_STRING>",
            "<COMMENT>", "<OTHER>", "\"::=\"", "\"..\"", "\"{\"", "\"}\"", "\"(\"", "\")\"",
            "\",\"", "\";\"", "\"|\"", "\"[\"", "\"]\"", "\"DEFINITIONS\"", "\"BEGIN\"", "\"END\"",
            "\"IMPORTS\"", "\"EXPORTS\"", "\"FROM\"", "\"MACRO\"", "\"OBJECT\"", "\"IDENTIFIER\"",
            "\"SEQUENCE\"", "\"OF\"", "\"SIZE\"", "\"TEXTUAL-CONVENTION\"", "\"DISPLAY-HINT\"",
            "\"STATUS\"", "\"DESCRIPTION\"", "\"REFERENCE\"", "\"SYNTAX\"", "\"WRITE-SYNTAX\"",
            "\"UNITS\"", "\"ACCESS\"", "\"MAX-ACCESS\"", "\"MIN-ACCESS\"", "\"INDEX\"",
            "\"IMPLIED\"", "\"AUGMENTS\"", "\"DEFVAL\"", "\"LAST-UPDATED\"", "\"ORGANIZATION\"",
            "\"CONTACT-INFO\"", "\"REVISION\"", "\"OBJECTS\"", "\"NOTIFICATIONS\"",
            "\"ENTERPRISE\"", "\"VARIABLES\"", "\"MODULE\"", "\"MANDATORY-GROUPS\"", "\"GROUP\"",
            "\"PRODUCT-RELEASE\"", "\"SUPPORTS\"", "\"INCLUDES\"", "\"VARIATION\"",
            "\"CREATION-REQUIRES\"", "\"TRAP-TYPE\"", "\"OBJECT-TYPE\"", "\"AGENT-CAPABILITIES\"",
            "\"MODULE-IDENTITY\"", "\"OBJECT-IDENTITY\"", "\"NOTIFICATION-TYPE\"",
            "\"OBJECT-GROUP\"", "\"MODULE-COMPLIANCE\"", "\"NOTIFICATION-GROUP\""
        };
    }
}
