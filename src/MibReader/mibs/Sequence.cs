/*
 * A SEQUENCE type: parallel lists of element names and their syntaxes.
 */
using MibReader.mibs.parser;

namespace MibReader.mibs
{
	public class Sequence
	{
		internal System.Collections.ArrayList elementNames, elementSyntaxes;
        internal string sequenceName;
    }
}
