namespace MibReader.mibs.parser
{
    /// <summary>
    /// Token kinds of the MIB grammar and their images.
    /// </summary>
    public class MIBParserConstants
    {
    }
}
