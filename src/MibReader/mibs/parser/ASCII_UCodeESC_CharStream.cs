/*
 * Serves the token manager characters from a MIB file held entirely in memory, along with the line
 * and column of each character. The constructor reads the reader to the end, appends a '\0' end
 * mark and fills BufferLines and BufferColumns. readChar, BeginToken and backup then move bufpos
 * through CharBuffer, and GetImage and setPosition report the token between tokenBegin and bufpos.
 * All state and methods are static, so a new instance replaces the state of any earlier one.
 */
using System.IO;


namespace MibReader.mibs.parser
{
	public sealed class ASCII_UCodeESC_CharStream
	{
		public static int bufpos;
		public static int bufsize;
		public static int tokenBegin;
		public static int available;
        public const bool staticFlag = true;

        internal static int MaxNextCharIndex;
		internal static char[] CharBuffer;
		internal static int LineCounter;
		internal static char[] BackupBuffer;
		internal static bool PrevCharIsCR;
		internal static bool PrevCharIsLF;
		internal static int InputCharCount;
		internal static int[] BufferColumns;
		internal static int[] BufferLines;
		internal static int ReadPosition;
		internal static System.IO.StreamReader InputReader;
		internal static int MaxBufferSize;

		/// <summary>Reads the whole input into CharBuffer (with a '\0' end mark) and notes the
		/// line and column of every character.</summary>
		public ASCII_UCodeESC_CharStream(System.IO.StreamReader reader)
		{
			InputReader = reader;
			CharBuffer = (reader.ReadToEnd() + "\0").ToCharArray();
			bufsize = available = MaxNextCharIndex = InputCharCount = CharBuffer.Length;
			BufferLines = new int[bufsize];
			BufferColumns = new int[bufsize];
			LineCounter = 1;
			PrevCharIsCR = PrevCharIsLF = false;
			for (int i = 0, column = 0; i < bufsize; i++)
			{
				if (PrevCharIsLF || PrevCharIsCR && CharBuffer[i] != '\n')
				{
					LineCounter++;
					column = 0;
				}
				PrevCharIsCR = CharBuffer[i] == '\r';
				PrevCharIsLF = CharBuffer[i] == '\n';
				BufferLines[i] = LineCounter;
				BufferColumns[i] = ++column;
			}
			bufpos = -1;
			tokenBegin = 0;
		}

		/// <summary>The next character; '\0' at the end of the input.</summary>
		public static char readChar()
		{
			// bufpos starts at -1, so the first call returns index 0. It keeps growing past the
			// end, which keeps backup exact; GetImage and setPosition clamp it to bufsize - 1.
			return ++bufpos < bufsize ? CharBuffer[bufpos] : '\0';
		}

		public static char BeginToken()
		{
			tokenBegin = bufpos + 1;
			return readChar();
		}

		public static void backup(int amount)
		{
			bufpos -= amount;
		}

		public static string GetImage()
		{
			return new string(CharBuffer, tokenBegin, System.Math.Min(bufpos, bufsize - 1) - tokenBegin + 1);
		}

		/// <summary>Sets the begin and end line and column of t from the current token's characters.</summary>
		public static void setPosition(Token t)
		{
			int begin = System.Math.Min(tokenBegin, bufsize - 1), end = System.Math.Min(System.Math.Max(bufpos, tokenBegin), bufsize - 1);
			t.beginLine = BufferLines[begin];
			t.beginColumn = BufferColumns[begin];
			t.endLine = BufferLines[end];
			t.endColumn = BufferColumns[end];
		}
    }
}
