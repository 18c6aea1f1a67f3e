/*
 * Turns the characters of a MIB module into tokens, one token per call. It reads through the
 * static members of ASCII_UCodeESC_CharStream and takes each token's text and position from there.
 * Comments are not returned as tokens; instead they are chained onto the next real token's
 * specialToken. A name is a reserved word when it is found in a keyword table built from
 * MIBParserConstants.tokenImage.
 */
namespace MibReader.mibs.parser
{
    /// <summary>
    /// Splits the characters of a MIB file into tokens.
    /// </summary>
    public class MIBParserTokenManager : MIBParserConstants
    {
        /// <summary>
        /// Shared by all instances: reserved-word text mapped to its boxed kind, filled by the
        /// first constructor call.
        /// </summary>
        internal static System.Collections.Hashtable Keywords;

        public MIBParserTokenManager(ASCII_UCodeESC_CharStream stream)
        {
            if (Keywords == null)
            {
                Keywords = new System.Collections.Hashtable();
                // The image "OBJECT-TYPE", with its quotes stripped, becomes the key for kind 63.
                for (int kind = DEFINITIONS; kind < tokenImage.Length; kind++)
                {
                    Keywords[tokenImage[kind].Trim('"')] = kind;
                }
            }
        }

        /// <summary>
        /// The next token; the comments before it hang on its specialToken chain.
        /// </summary>
        public Token getNextToken()
        {
            // Comments found before the token, newest first: each comment's specialToken points to
            // the one before it.
            Token special = null;
            char c;
            while (true)
            {
                c = ASCII_UCodeESC_CharStream.BeginToken();
                if (c == '-' && peek() == '-')
                {
                    ASCII_UCodeESC_CharStream.readChar();
                    // "--" ends the comment unless more dashes follow: a line of dashes is one comment
                    while ((c = ASCII_UCodeESC_CharStream.readChar()) != '\0' && c != '\n' && c != '\r')
                    {
                        // After the second dash is read, a peek decides the end. In "-- a -- b"
                        // the comment ends after "a --", but in a row of dashes every pair is
                        // followed by another dash, so the whole line is one comment.
                        if (c == '-' && peek() == '-' && ASCII_UCodeESC_CharStream.readChar() == '-' && peek() != '-')
                        {
                            break;
                        }
                    }
                    // When the comment ends at a line break or at end of input, stepping back one
                    // leaves that character out of the image; a closing "--" is kept.
                    if (c != '-')
                    {
                        ASCII_UCodeESC_CharStream.backup(1);
                    }
                    Token comment = make(COMMENT);
                    comment.specialToken = special;
                    special = comment;
                }
                else if (!char.IsWhiteSpace(c))
                {
                    break;
                }
            }
            int kind = OTHER;
            if (c == '\0')
            {
                kind = EOF;
            }
            else if (char.IsLetter(c))
            {
                // A name may hold letters, digits, underscores and single hyphens. A hyphen
                // followed by another one ends the name before a comment, so "ifIndex--x" yields
                // ifIndex.
                while (char.IsLetterOrDigit(c = ASCII_UCodeESC_CharStream.readChar()) || c == '_' || c == '-' && peek() != '-')
                {
                }
                ASCII_UCodeESC_CharStream.backup(1);
                object keyword = Keywords[ASCII_UCodeESC_CharStream.GetImage()];
                kind = keyword == null ? NAME : (int)keyword;
            }
            else if (char.IsDigit(c) || c == '-' && char.IsDigit(peek()))
            {
                // A leading minus counts only when a digit follows, so "-5" is one NUMBER.
                while (char.IsDigit(ASCII_UCodeESC_CharStream.readChar()))
                {
                }
                ASCII_UCodeESC_CharStream.backup(1);
                kind = NUMBER;
            }
            else if (c == '"' || c == '\'')
            {
                char quote = c;
                // Inside double quotes, a doubled quote is part of the text. An unterminated
                // string stops at end of input, steps back so EOF is read again, and stays OTHER.
                while (((c = ASCII_UCodeESC_CharStream.readChar()) != quote || quote == '"' && peek() == '"' && ASCII_UCodeESC_CharStream.readChar() == '"') && c != '\0')
                {
                }
                if (c == '\0')
                {
                    ASCII_UCodeESC_CharStream.backup(1);
                }
                else if (quote == '"')
                {
                    kind = QUOTED;
                }
                else if ("HhBb".IndexOf(peek()) >= 0)
                {
                    // A single-quoted string is HEX_STRING when H or h follows, BIN_STRING when B
                    // or b follows, and OTHER otherwise.
                    kind = char.ToUpper(ASCII_UCodeESC_CharStream.readChar()) == 'H' ? HEX_STRING : BIN_STRING;
                }
            }
            else if (c == ':' && peek() == ':')
            {
                ASCII_UCodeESC_CharStream.readChar();
                // "::" without "=" stays OTHER, with image "::".
                if (peek() == '=')
                {
                    ASCII_UCodeESC_CharStream.readChar();
                    kind = ASSIGN;
                }
            }
            else if (c == '.' && peek() == '.')
            {
                ASCII_UCodeESC_CharStream.readChar();
                kind = DOTDOT;
            }
            else if ("{}(),;|[]".IndexOf(c) >= 0)
            {
                // For example ']' is at position 8, which gives 18, RBRACKET; any other single
                // character stays OTHER.
                kind = LBRACE + "{}(),;|[]".IndexOf(c);
            }
            Token t = make(kind);
            t.specialToken = special;
            return t;
        }

        static char peek()
        {
            char c = ASCII_UCodeESC_CharStream.readChar();
            ASCII_UCodeESC_CharStream.backup(1);
            return c;
        }

        static Token make(int kind)
        {
            Token t = new Token();
            t.kind = kind;
            t.image = kind == EOF ? tokenImage[EOF] : ASCII_UCodeESC_CharStream.GetImage();
            ASCII_UCodeESC_CharStream.setPosition(t);
            return t;
        }
    }
}
