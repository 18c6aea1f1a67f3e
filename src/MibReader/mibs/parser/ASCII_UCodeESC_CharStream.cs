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
    }
}
