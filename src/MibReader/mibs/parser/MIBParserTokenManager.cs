namespace MibReader.mibs.parser
{
    /// <summary>
    /// Splits the characters of a MIB file into tokens.
    /// </summary>
    public class MIBParserTokenManager : MIBParserConstants
    {
    }
}
