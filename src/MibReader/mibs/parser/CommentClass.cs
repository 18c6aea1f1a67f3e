/*
 * Holds comment text for a definition in string fields. MIBParser.commentObj fills only
 * commentStr, with the comments read before the definition's name, and creates an instance only
 * when such comments exist.
 */
namespace MibReader.mibs.parser
{
    /// <summary> This class holds the comments for textual conventions
    /// and row status.
    /// </summary>
    public class CommentClass
	{
        public string org;
        public string prodRel;
        public string objects;
        public string objType;
        public string syntax;
        public string units;
        public string reference;
        public string status;
        public string node;
        public string conInfo;
        public string defval;
        public string access;
        public string commentStr;
        public string description;
        public string lastUpd;
        public string index;
        public string dispHint;
        internal static readonly string EmptyValue;
    }
}
