/*
 * A textual convention: a LeafSyntax that adds the TC's clauses and underlying syntax.
 */
using System;
using MibReader.mibs.parser;

namespace MibReader.mibs
{
	public class MibTC:LeafSyntax, ICloneable
	{
		public CommentClass commentObj;
		public string description;
		public string displayHint;
		public string reference;
		public string status;
		public LeafSyntax syntax;
	}
}
