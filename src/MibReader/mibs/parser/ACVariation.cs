/*
 * One VARIATION of agent capabilities: refined syntax, write syntax, access, default value and
 * creation objects.
 */
namespace MibReader.mibs.parser
{
	public class ACVariation
	{
        public string name;
		public string description;
        public int access;
		public string defVal;

		public BaseSyntax syntax;
		public BaseSyntax writeSyntax;
		public System.Collections.ArrayList creationObjects;
    }
}
