namespace MibReader.mibs.parser
{
    /// <summary>
    /// One token of a MIB file, with its place in the file.
    /// </summary>
    public class Token
    {
        public int kind;
        public int beginLine, beginColumn, endLine, endColumn;
        public string image;
        public Token next;
        public Token specialToken;
    }
}
