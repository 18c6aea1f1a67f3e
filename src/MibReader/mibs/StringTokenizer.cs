/*
 * Holds tokenizer state (source text, delimiter characters, token list and two integer positions),
 * and declares no methods.
 */
namespace MibReader.mibs
{
    public class StringTokenizer
    {
        internal System.Int32 Position;
        internal System.Int32 Index;
        internal System.Collections.ArrayList Tokens;
        internal System.String SourceText;
        internal System.String DelimChars;
    }
}
