/*
 * Parses MIB text into MibModule objects by recursive descent over tokens from
 * MIBParserTokenManager, keeping every piece of parser state in static fields. parseMibFile resets
 * that state, builds the character stream and token manager, and calls module() for each module
 * until EOF. module() reads the header, EXPORTS and IMPORTS, then calls assignment() for each
 * definition. assignment() sends OID values to node() and define(), type definitions to
 * typeAssignment(), TRAP-TYPE to trapType() and the other macros to macro(), each storing its
 * record in CurrentModule's tables. After END, link() joins nodes to their parents and resolves
 * named syntaxes to base types. A syntax error is a FormatException, which parseMibFile records
 * before skipping to the next module; because the state is static, calls must not overlap.
 */
using System.Collections;

namespace MibReader.mibs.parser
{
    public class MIBParser : MIBParserConstants, BaseSyntax
    {
        public static System.Collections.Hashtable newIndexTable;
        public static bool nextFlag;
        public static Token negativeTok;
        public static string networkAddrStr;
        public static string ngString;
        public static System.Collections.ArrayList nodeTokVector;
        public static System.Collections.ArrayList nodeWithHyphen;
        public static string nodeName;
        public static Token nodeToken;
        public static string moduleIdentityString;
        /// <summary>
        /// Name of the module being parsed; node() and trapType() copy it into each record, and
        /// moduleCompliance() uses it when a MODULE clause names no module.
        /// </summary>
        public static string moduleName;
        public static string modIdtyName;
        public static string modToBeLoaded;
        public static System.Collections.ArrayList modulesToBeParsed;
        public static System.Collections.ArrayList negativeSizeVect;
        public static string negativeString;
        public static System.Collections.ArrayList moreThan20Objects;
        public static bool multipleModules;
        public static System.Collections.Hashtable ogObjectsTable;
        public static System.Collections.ArrayList ogObjectsVector;
        public static System.Collections.ArrayList octetStrTokVect;
        public static bool ogObjectsFlag;
        public static string ogString;
        public static int[] oidNums;
        public static string oidString;
        public static System.Collections.Hashtable oidList;
        public static System.Collections.Hashtable oidNumList;
        public static System.Collections.ArrayList ntObjectsVector;
        public static string ntString;
        public static bool ntObjectsFlag;
        public static System.Collections.Hashtable ntObjectsTable;
        public static string nullStr;
        public static System.Collections.ArrayList objIdfyDefvalVect;
        public static System.Collections.Hashtable octetStrTable;
        public static bool objectIdentifierFlag;
        public static System.Collections.Hashtable objIdfyDefvalTable;
        public static int modIdentifierCount;
        public static System.Collections.ArrayList indexVector;
        public static System.Collections.ArrayList indOrAug;
        public static System.Collections.ArrayList indexSynVect;
        public static System.Collections.Hashtable indexTable;
        public static System.Collections.Hashtable invalidOidList;
        public static bool isMultiLevelTC;
        /// <summary>
        /// Character source of token_source, built fresh by each parseMibFile call.
        /// </summary>
        public static ASCII_UCodeESC_CharStream jj_input_stream;
        public static System.Collections.Hashtable invalidSequenceList;
        public static System.Collections.Hashtable invalidTCList;
        public static int importsCount;
        public static System.Collections.Hashtable importSequences;
        public static System.Collections.Hashtable importModules;
        public static System.Collections.ArrayList vimports;
        public static System.Collections.Hashtable importsOids;
        public static System.Collections.ArrayList indexAccessVector;
        public static System.Collections.ArrayList indexSyntaxVector;
        public static System.Text.StringBuilder importsString;
        public static System.Collections.Hashtable importsTCs;
        public static string mcModuleString;
        public static string mcString;
        public static string mcModuleName;
        public static string mcModuleStr;
        /// <summary>
        /// Set by parseMibFile and copied into each MibModule that module() creates.
        /// </summary>
        public static MibOperations mibOps;
        public static System.Collections.ArrayList minAccessVect;
        public static System.Collections.ArrayList minVect;
        public static long min;
        public static System.Collections.Hashtable minAccessTable;
        public static System.Collections.ArrayList labelVector;
        /// <summary>
        /// Position of the last syntax error: fail() sets lineNo and colNo from the offending
        /// token, and parseMibFile copies them into the ErrorObject.
        /// </summary>
        public static int lineNo;
        public static Token jj_nt;
        public static System.Collections.ArrayList labelList;
        public static bool lookingAhead;
        public static long max;
        public static System.Collections.ArrayList maxVect;
        public static string macroCode;
        public static string macroType;
        public static string oidtyString;
        public static System.Collections.Hashtable tabSeqTable;
        public static System.Collections.Hashtable tcList;
        public static string syntaxName;
        public static System.Collections.Hashtable tableAndSequence;
        public static string tcStr;
        public static System.Collections.Hashtable thisTableAndSequence;
        /// <summary>
        /// The last token consumed; its next links hold tokens already read ahead by peek(), so
        /// lookahead never fetches a token twice.
        /// </summary>
        public static Token token;
        public static string tcString;
        public static System.Collections.ArrayList thisModuleObjects;
        public static bool smiVersion;
        public static System.Collections.ArrayList standardNodes;
        public static bool sizeFlag;
        public static bool smiv2TcFlag;
        public static string statusName;
        public static string stdTCs;
        public static string strOID;
        public static System.Collections.Hashtable statusTable;
        public static System.Collections.Hashtable stdNodeOID;
        public static System.Collections.Hashtable usedStdTCs;
        public static string v1ModuleInImportsStr;
        public static bool ucFlag;
        public static string unitString;
        public static System.Collections.Hashtable variationTable;
        public static bool writeinTMPdir;
        public static bool wrongUTCFormat;
        public static byte[] veryCriticalChecks;
        public static System.Collections.Hashtable wellKnownTCs;
        public static System.Collections.ArrayList vtokObjects;
        public static System.Collections.ArrayList tokV;
        public static MIBParserTokenManager token_source;
        public static System.Collections.ArrayList tokGroups;
        public static System.Collections.Hashtable trapList;
        public static System.Collections.ArrayList trapVector;
        public static System.Collections.ArrayList twoValueRange;
        public static string trapStr;
        public static string trapString;
        public static System.Collections.ArrayList singleValueRange;
        /// <summary>
        /// Comment text found before the name of the module parsed last, or null.
        /// </summary>
        public static string preModuleComments;
        public static System.Collections.Hashtable properAccessTable;
        public static System.Collections.Hashtable phantomSequenceList;
        public static System.Collections.Hashtable phantomTCList;
        public static string rangeErrStr;
        public static System.Collections.ArrayList rangeVector;
        public static System.Collections.Hashtable recAugTable;
        public static string rangeString;
        public static Token rangeToken;
        public static string otString;
        public static string ottString;
        public static string otherRootNodes;
        public static string otrString;
        public static string[] parentNodes;
        public static string path;
        public static System.Collections.Hashtable phantomOidList;
        /// <summary>
        /// The same list that parseMibFile returns, shared while it is being filled.
        /// </summary>
        public static System.Collections.ArrayList parsedModules;
        public static byte parsingLevel;
        public static System.Collections.ArrayList rowStatusVector;
        public static string seqStr;
        public static System.Collections.ArrayList rowStatusAccessVector;
        public static bool rowStatusFlag;
        public static string seqString;
        public static Token sequenceToken;
        public static bool setname;
        public static bool sequenceFlag;
        public static System.Collections.Hashtable sequenceList;
        public static byte[] removeChecks;
        public static string[] reservedWords;
        public static System.Collections.ArrayList recAugVector;
        public static string refer;
        public static bool resolved;
        public static bool rootFlag;
        public static string rootNode;
        public static string revItemStr;
        public static bool rootflag;
        public static System.Collections.Hashtable dispHintTable;
        public static System.Collections.ArrayList dispHintVect;
        public static string descrip;
        public static System.Collections.Hashtable defValTable;
        public static string dependancyString;
        public static System.Collections.Hashtable entryAndSequence;
        public static System.Collections.Hashtable entryTable;
        public static string emptyDefvalStr;
        public static bool doRevChroCheck;
        public static bool dottedDefVal;
        public static bool defValFlag;
        public static System.Collections.ArrayList columnWoRowStatus;
        public static int count;
        public static System.Collections.Hashtable columnarTable;
        public static int colNo;
        public static System.Collections.ArrayList columnarNodes;
        public static System.Collections.Hashtable creationTable;
        public static string defStr;
        public static bool creationRequiresFlag;
        public static System.Collections.ArrayList counterDefvalVect;
        public static bool counterFlag;
        public static System.Collections.ArrayList errCounterAccessVect;
        public static string errDefValBraceStr;
        public static string errCommentsInStr;
        public static string errChar64EnumLabel;
        public static string errCode;
        public static string errEnterpriseStr;
        public static string errEnumLabelStr;
        public static string errDuplicateRangeStr;
        public static System.Collections.ArrayList errDefValVect;
        public static System.Collections.ArrayList errDispHintIsPresentVect;
        public static string errChar32EnumLabel;
        public static bool enumIntegerFlag;
        public static System.Collections.ArrayList enumVector;
        public static System.Collections.ArrayList enumInteger32Vect;
        public static System.Collections.Hashtable entValueTable;
        public static System.Collections.ArrayList entValueVect;
        public static string errBitsValueStr;
        public static System.Collections.ArrayList errBitsValueVect;
        public static System.Collections.ArrayList errBinDefVal;
        public static string ERR;
        public static System.Collections.ArrayList errAllUpperCaseTCs;
        public static long ASN_BITSTR;
        public static long ASN_COUNT32;
        public static long ASN_AGENTCAP;
        public static System.Collections.ArrayList allNtObjects;
        public static System.Collections.Stack argStack;
        public static long ASN_GAUGE32;
        public static long ASN_INT32;
        public static long ASN_GAUGE;
        public static long ASN_COUNT64;
        public static long ASN_COUNTER;
        public static string acVariationString;
        public static string acModuleStr;
        public static string acModuleString;
        public static System.Collections.Hashtable accessTable;
        public static System.Collections.ArrayList accessForV2Vector;
        public static string accessName;
        public static string acVariationName;
        public static string acVariationStr;
        public static string acSyntaxName;
        public static string acStr;
        public static string acString;
        public static string[] asnMacros;
        public static long asnType;
        public static long ASN_UNSND32;
        public static long ASN_TRAP;
        public static long ASN_TT;
        public static System.Collections.ArrayList char64Identifiers;
        public static byte[] checks;
        public static System.Collections.ArrayList char32Identifiers;
        public static System.Collections.Hashtable augmentsTable;
        public static System.Collections.ArrayList augmentsVector;
        public static long ASN_TC;
        public static long ASN_NA;
        public static long ASN_NOTIGRP;
        public static long ASN_MODIDEN;
        public static long ASN_IP;
        public static long ASN_MODCOM;
        public static long ASN_OPAQUE;
        public static long ASN_OT;
        public static long ASN_OBJIDENTITY;
        public static long ASN_NOTITYPE;
        public static long ASN_OBJGRP;
        public static string errStatusStr;
        public static System.Collections.ArrayList errStatusV1Vect;
        public static string errSingleOidStr;
        public static System.Collections.ArrayList errSMIv2TCs;
        public static System.Collections.ArrayList errTableAccessVect;
        public static string errTCName;
        public static System.Collections.ArrayList errStatusVect;
        public static System.Collections.ArrayList errSubTypedSyntVect;
        public static string errRowObjStr;
        public static System.Collections.ArrayList errSameRevVect;
        public static string errReservedWords;
        public static System.Collections.ArrayList errRevVect;
        public static System.Collections.ArrayList errSeqWithSubTypeVect;
        public static string errSingleOidDefval;
        public static System.Collections.ArrayList errSecondItemStrVect;
        public static string errSeqName;
        public static bool flg;
        public static System.Collections.Hashtable groupsTable;
        /// <summary>
        /// Path of the file being parsed, copied into each MibModule.
        /// </summary>
        public static string filename;
        public static bool firstTime;
        public static System.Collections.ArrayList impliedVector;
        public static string importedNodeString;
        public static string grpObjString;
        public static System.Collections.Hashtable impliedIndexTable;
        public static System.Collections.ArrayList errTrapNumberVect;
        public static string errUpperCaseStr;
        public static string errTrapNumber;
        public static System.Collections.Hashtable errTrapNumberTable;
        public static string errWrongTableObjStr;
        public static string errZeroEnumStr;
        public static string errUTCStr;
        public static System.Collections.ArrayList errVariationVect;
        public static string errInvalidV2Syntax;
        public static string errLabelStr;
        public static string errInvalidImportsStr;
        public static string errInvalidObjStr;
        public static System.Collections.ArrayList errLargerBitsVect;
        public static System.Collections.Hashtable errMinAccessTable;
        public static string errModStr;
        public static string errLongSubOIDStr;
        public static string errLupdatedStr;
        public static string errFirstOIDStr;
        public static string errGreaterStart;
        public static System.Collections.ArrayList errEnumLabelVect;
        public static string errExportsStr;
        public static System.Collections.ArrayList errHexDefVal;
        public static System.Collections.ArrayList errInvalidAccessVect;
        public static string errInvalidConstr;
        public static string errImpliedStr;
        public static string errInteger32WithSize;
        public static System.Collections.Hashtable errMsgTable;
        public static string errObjIdStr;
        public static string errObjNotInThisModule;
        public static string errNotInImportsStr;
        public static System.Collections.ArrayList errMsgVect;
        public static string errMultipleIndexStr;
        public static System.Collections.ArrayList errNegBitsValueVect;
        public static System.Collections.ArrayList errPrevDefnTCs;
        public static System.Collections.ArrayList errRepeatedIden;
        public static string errRepeatedIdenStr;
        public static string errOctetStringWoSize;
        public static string errOnlyAuxEntryStr;
        public static string errOpaqueSyntax;
        internal static Token ScanToken;
        internal static bool LookaheadPending;
        internal static object ScanResult;
        internal static bool ScanDone;
        internal static int ScanKind;
        internal static readonly int[] ExpectedMaskA;
        internal static readonly int[] ExpectedMaskB;
        internal static int ExpectedCount;
        internal static readonly int[] ExpectedMaskC;
        internal static Token PreviousToken;
        internal static int[] ExpectedTokens;
        internal static readonly int[] FirstSetMask;
        internal static readonly int[] FollowSetMask;
        /// <summary>
        /// Token kinds that opt() tried without a match since the last token was consumed. next()
        /// clears it, and fail() names every kind in it, so the message lists every alternative
        /// tried at the error position.
        /// </summary>
        internal static System.Collections.ArrayList ExpectedEntries;
        internal static int[] CurrentExpansion;
        internal static readonly MIBParser.JJCalls[] LookaheadCalls;
        internal static int LookaheadDepth;
        internal static bool LookaheadRescan;
        internal static int GenerationIndex;
        internal static int LastGenIndex;
        internal static int ScanPosition;

        /// <summary>
        /// The BaseSyntax members report the static LastSyntax, whichever instance is used.
        /// setRange and writeElements need a SYNTAX to have been parsed first; before that, the
        /// getters give null or 0.
        /// </summary>
        public void setRange(RangeList range)
        {
            LastSyntax.range = range;
        }

        public RangeList getRange()
        {
            return LastSyntax == null ? null : LastSyntax.range;
        }

        public string getName()
        {
            return LastSyntax == null ? null : LastSyntax.name;
        }

        public int getType()
        {
            return LastSyntax == null ? 0 : LastSyntax.type;
        }

        public BaseSyntax getSyntax()
        {
            return LastSyntax;
        }

        public void writeElements(System.IO.BinaryWriter a, System.IO.BinaryWriter b)
        {
            LastSyntax.writeElements(a, b);
        }

        /// <summary>
        /// Parses every module of a MIB file. Returns the MibModules parsed without error; a
        /// syntax error adds an ErrorObject to errors and stops that module.
        /// </summary>
        public static System.Collections.ArrayList parseMibFile(string fileName, MibOperations ops, System.Collections.ArrayList errors)
        {
            // modules and parsedModules are one list, so results already added stay in it when a
            // later module fails.
            ArrayList modules = parsedModules = new ArrayList();
            mibOps = ops;
            filename = fileName;
            moduleName = preModuleComments = null;
            CurrentModule = null;
            LastSyntax = null;
            ExpectedEntries = new ArrayList();
            lineNo = colNo = 0;
            try
            {
                // Disposing the reader right away is fine, because the character stream's
                // constructor has already read it to the end.
                using (System.IO.StreamReader reader = new System.IO.StreamReader(fileName))
                {
                    jj_input_stream = new ASCII_UCodeESC_CharStream(reader);
                }
                token_source = new MIBParserTokenManager(jj_input_stream);
                // A blank start token: peek() fills its next link with the first real token, so
                // peek(1) works before anything is consumed.
                token = new Token();
                // opt(EOF) consumes nothing unless the input is done, so each pass starts module()
                // at the next module's name.
                while (!opt(EOF))
                {
                    try
                    {
                        modules.Add(module());
                    }
                    catch (System.FormatException e)
                    {
                        errors.Add(new ErrorObject { lineNo = lineNo, colNo = colNo, error = e.Message });
                        // Recovery skips tokens until EOF, or until a NAME directly followed by
                        // DEFINITIONS, which starts another module header, so later modules in the
                        // same file can still be parsed.
                        while (!at(EOF) && !(at(NAME) && peek(2).kind == DEFINITIONS))
                        {
                            next();
                        }
                    }
                }
            }
            catch (System.IO.IOException e)
            {
                // An IOException, including FileNotFoundException, which derives from it, is
                // recorded as one error with no line or column.
                errors.Add(new ErrorObject { error = e.Message });
            }
            return modules;
        }

        public sealed class JJCalls
        {
            public int arg;
            public Token first;
            public int gen;
            public MIBParser.JJCalls next;
        }

        /// <summary>The module being parsed.</summary>
        internal static MibModule CurrentModule;

        /// <summary>The SYNTAX parsed last; the BaseSyntax members report it.</summary>
        internal static LeafSyntax LastSyntax;

        /// <summary>
        /// Returns the token k places past token, with peek(0) giving token itself. Tokens are
        /// fetched from token_source only while the next link is still null, and they stay linked,
        /// so repeating the same lookahead costs nothing.
        /// </summary>
        static Token peek(int k)
        {
            Token t = token;
            for (; k > 0; k--)
            {
                t = t.next ?? (t.next = token_source.getNextToken());
            }
            return t;
        }

        static bool at(int kind)
        {
            return peek(1).kind == kind;
        }

        static Token next()
        {
            // Consuming a token moves the parse position, so the kinds noted as expected at the
            // old position no longer apply.
            ExpectedEntries.Clear();
            return token = peek(1);
        }

        /// <summary>Takes the next token if it is of the kind, else notes the kind as expected.</summary>
        static bool opt(int kind)
        {
            if (at(kind))
            {
                next();
                return true;
            }
            if (!ExpectedEntries.Contains(kind))
            {
                ExpectedEntries.Add(kind);
            }
            return false;
        }

        static Token expect(int kind)
        {
            // Returns the consumed token; otherwise fail() throws, with kind already added to the
            // expected kinds by opt().
            if (!opt(kind))
            {
                fail();
            }
            return token;
        }

        /// <summary>Throws the syntax error at the next token, naming the kinds expected there.</summary>
        static void fail()
        {
            Token t = peek(1);
            lineNo = t.beginLine;
            colNo = t.beginColumn;
            string expected = "";
            // For example, after a definition name, assignment() tries MACRO, OBJECT, ASSIGN,
            // TRAP_TYPE and each macro keyword, so a stray token there yields "one of:" followed
            // by the tokenImage text of each.
            foreach (int kind in ExpectedEntries)
            {
                expected += (expected.Length == 0 ? "" : ", ") + tokenImage[kind];
            }
            throw new System.FormatException("Encountered \"" + t.image + "\" at line " + lineNo + ", column " + colNo + ". Was expecting " + (ExpectedEntries.Count > 1 ? "one of: " : "") + expected);
        }

        /// <summary>An identifier, or a keyword used as a name (imports, lists).</summary>
        static Token name()
        {
            // Token kinds numbered from DEFINITIONS upward count as keywords and are taken as
            // names here, so imported or listed keywords parse; any lower kind other than NAME
            // fails.
            return peek(1).kind >= DEFINITIONS ? next() : expect(NAME);
        }

        static long number()
        {
            string s = expect(NUMBER).image;
            // Non-negative numbers go through ulong, so values up to 18446744073709551615 parse.
            // Above long.MaxValue the bit pattern is kept, which turns that largest value into -1.
            return s[0] == '-' ? long.Parse(s) : (long)ulong.Parse(s);
        }

        static string str()
        {
            string s = expect(QUOTED).image;
            // Drops the first and last characters, the quotes of the QUOTED image.
            return s.Substring(1, s.Length - 2);
        }

        /// <summary>The text of a clause such as DESCRIPTION "..."; null when an optional clause is absent.</summary>
        static string text(int kind, bool required)
        {
            if (required)
            {
                expect(kind);
            }
            else if (!opt(kind))
            {
                return null;
            }
            return str();
        }

        static string join(ArrayList list)
        {
            return string.Join(", ", (string[])list.ToArray(typeof(string)));
        }

        /// <summary>
        /// Rebuilds source text from the token chain between first and last, where last must follow
        /// first. No space goes after '(' or '..', and none before ',', '(', ')' or '..'. Example:
        /// Integer32 ( 1 .. 10 ) becomes "Integer32(1..10)", and a , b becomes "a, b".
        /// </summary>
        static string images(Token first, Token last)
        {
            string s = first.image;
            while (first != last)
            {
                bool tight = first.kind == LPAREN || first.kind == DOTDOT;
                first = first.next;
                tight |= first.kind == COMMA || first.kind == LPAREN || first.kind == RPAREN || first.kind == DOTDOT;
                s += (tight ? "" : " ") + first.image;
            }
            return s;
        }

        static void skipTo(int kind)
        {
            // Consumes tokens up to and including the first token of the kind. Reaching EOF first
            // fails with that kind as expected, since opt() has just noted it.
            while (!opt(kind))
            {
                if (at(EOF))
                {
                    fail();
                }
                next();
            }
        }

        /// <summary>Skips a { ... } group and returns the text inside it.</summary>
        static string braces()
        {
            Token open = expect(LBRACE), last = open;
            // depth counts open braces, and the condition decrements it only on a '}'. Inner
            // closing braces are therefore consumed by the loop, while the outermost is left for
            // the next() below. Example: { { 1 } } returns "{ 1 }", and {} returns "".
            for (int depth = 1; !at(RBRACE) || --depth > 0; last = next())
            {
                if (at(LBRACE))
                {
                    depth++;
                }
                else if (at(EOF))
                {
                    // At EOF inside the braces this expect always fails, reporting the missing
                    // '}'.
                    expect(RBRACE);
                }
            }
            next();
            return last == open ? "" : images(open.next, last);
        }

        static string comments(Token t)
        {
            string s = null;
            // Walks the specialToken chain before t, putting each later link before the earlier
            // ones with newlines between, so the link reached first ends up last; returns null
            // when t has none.
            for (Token c = t.specialToken; c != null; c = c.specialToken)
            {
                s = c.image + (s == null ? "" : "\n" + s);
            }
            return s;
        }

        static CommentClass commentObj(Token t)
        {
            string s = comments(t);
            return s == null ? null : new CommentClass { commentStr = s };
        }

        static MibModule module()
        {
            Token n = expect(NAME);
            // CurrentModule is set before any clause is read, because define(), typeAssignment()
            // and the macro readers all store into it.
            MibModule m = CurrentModule = new MibModule();
            m.name = moduleName = n.image;
            m.filename = filename;
            m.mibOps = mibOps;
            m.preModuleComments = preModuleComments = comments(n);
            m.imports = new Hashtable();
            m.importsVector = new ArrayList();
            m.nodeList = new Hashtable();
            m.oidVector = new ArrayList();
            m.rootNodes = new ArrayList();
            m.tcList = new Hashtable();
            m.seqList = new Hashtable();
            m.trapList = new Hashtable();
            m.notificationTypeList = new Hashtable();
            m.objectGroupList = new Hashtable();
            m.notificationGroupList = new Hashtable();
            m.moduleIdentityList = new Hashtable();
            m.moduleCompliance = new ArrayList();
            m.agentCapVect = new ArrayList();
            // An optional { ... } after the module name is read and dropped.
            if (at(LBRACE))
            {
                braces();
            }
            expect(DEFINITIONS);
            expect(ASSIGN);
            expect(BEGIN);
            if (opt(EXPORTS))
            {
                // The EXPORTS list is skipped up to its ';'.
                skipTo(SEMICOLON);
            }
            if (opt(IMPORTS))
            {
                while (!opt(SEMICOLON))
                {
                    imports(m);
                }
            }
            // Definitions run until END. link() needs every node of the module, so it runs only
            // after the whole body is read.
            while (!opt(END))
            {
                assignment();
            }
            link(m);
            return m;
        }

        static void imports(MibModule m)
        {
            // Reads one "names FROM Module" group. Groups from the same module merge into one
            // list, importsVector keeps the modules in first-seen order, and importedModules is
            // rebuilt from it. Example: a, b FROM X c FROM Y d FROM X gives imports[X] = a, b, d
            // and importedModules "X, Y".
            ArrayList names = new ArrayList();
            do
            {
                names.Add(name().image);
            }
            while (opt(COMMA));
            expect(FROM);
            string from = expect(NAME).image;
            if (at(LBRACE))
            {
                braces();
            }
            if (m.imports[from] == null)
            {
                m.imports[from] = new ArrayList();
                m.importsVector.Add(from);
            }
            ((ArrayList)m.imports[from]).AddRange(names);
            m.importedModules = join(m.importsVector);
            // Any import from a module whose name starts with "SNMPv2-" marks the module as
            // version 2.
            m.isVersion2Mib |= from.StartsWith("SNMPv2-");
        }

        static void assignment()
        {
            // Every definition starts with a name, keywords included; the token after it picks the
            // form, and opt() tries each form in turn.
            Token n = name();
            if (opt(MACRO))
            {
                // A MACRO definition is skipped through its END and produces nothing.
                skipTo(END);
            }
            else if (opt(OBJECT))
            {
                expect(IDENTIFIER);
                define(node(n, null));
            }
            else if (opt(ASSIGN))
            {
                typeAssignment(n);
            }
            else if (opt(TRAP_TYPE))
            {
                trapType(n);
            }
            else
            {
                // Tries each macro keyword kind from OBJECT_TYPE through NOTIFICATION_GROUP in
                // turn, so these token kinds must be consecutive; if none matches, fail() lists
                // them all.
                for (int kind = OBJECT_TYPE; !opt(kind); kind++)
                {
                    if (kind == NOTIFICATION_GROUP)
                    {
                        fail();
                    }
                }
                macro(node(n, token), token.kind);
            }
        }

        static MibNode node(Token n, Token macroToken)
        {
            MibNode x = new MibNode();
            x.label = n.image;
            x.moduleName = moduleName;
            x.commentObj = commentObj(n);
            // With no macro the node is an OBJECT IDENTIFIER. Otherwise the macro's offset from
            // the OBJECT_TYPE token kind is added to MIBConstants.OBJECT_TYPE (32), which holds
            // only while these token kinds keep the order of MIBConstants 32 to 39. Example: kind
            // OBJECT_TYPE + 2 gives 34, MODULE_IDENTITY.
            x.m_type = macroToken == null ? MIBConstants.OBJECT_IDENTIFIER : MIBConstants.OBJECT_TYPE + macroToken.kind - OBJECT_TYPE;
            if (macroToken != null)
            {
                x.macroType = macroToken.image;
                // OBJECT-TYPE is the only one of these macros shared with SMIv1, so any other
                // macro marks the module as version 2.
                CurrentModule.isVersion2Mib |= macroToken.kind != OBJECT_TYPE;
            }
            return x;
        }

        static void add(MibNode x)
        {
            // oidVector gains a label only the first time, so it holds each name once in order of
            // first definition, while nodeList keeps the latest node for that name.
            if (CurrentModule.nodeList[x.label] == null)
            {
                CurrentModule.oidVector.Add(x.label);
            }
            CurrentModule.nodeList[x.label] = x;
        }

        /// <summary>
        /// Reads "::= { ... }" as x's value and adds x; a name(n) part adds a node of its own.
        /// </summary>
        static void define(MibNode x)
        {
            expect(ASSIGN);
            expect(LBRACE);
            // parent is the name part read last, and it becomes the parent in the value of the
            // next name(n) node created.
            string text = "{", parent = null;
            while (!opt(RBRACE))
            {
                if (opt(NUMBER))
                {
                    // Each number overwrites subid, so the last numeric part of the value becomes
                    // x's subid.
                    x.subid = (int)long.Parse(token.image);
                    text += " " + token.image;
                    continue;
                }
                Token t = expect(NAME);
                text += " " + t.image;
                if (opt(LPAREN))
                {
                    x.subid = (int)number();
                    expect(RPAREN);
                    text += "(" + x.subid + ")";
                    // A name(n) part not yet in the module becomes a node of its own, valued "{
                    // parent n }", or "{ n }" when it comes first. Example: { iso(1) org(3) 6 }
                    // adds iso as "{ 1 }" and org as "{ iso 3 }", both before x, whose subid ends
                    // as 6.
                    if (CurrentModule.nodeList[t.image] == null)
                    {
                        MibNode between = node(t, null);
                        between.subid = x.subid;
                        between.defOIDStr = "{ " + (parent == null ? "" : parent + " ") + x.subid + " }";
                        add(between);
                    }
                }
                parent = t.image;
            }
            x.defOIDStr = text + " }";
            add(x);
        }

        /// <summary>
        /// Links each node to its parent when that is in the module, else lists it in rootNodes,
        /// and gives named syntaxes the base type of the module's own TCs and sequences.
        /// </summary>
        static void link(MibModule m)
        {
            // oidVector order puts each name(n) node made by define() before the node whose value
            // named it.
            foreach (string label in m.oidVector)
            {
                MibNode x = (MibNode)m.nodeList[label];
                string[] parts = x.defOIDStr.Split(MibNode.SeparatorChars, System.StringSplitOptions.RemoveEmptyEntries);
                // up is the second-to-last part of the value as split by MibNode.SeparatorChars.
                // With exactly two parts, up is looked up whole. With any count, an up written as
                // name(n), such as org(3), is looked up by the name before the '('.
                string up = parts.Length > 1 ? parts[parts.Length - 2] : "";
                int i = up.IndexOf('(');
                MibNode parent = parts.Length == 2 || i > 0 ? (MibNode)m.nodeList[i > 0 ? up.Substring(0, i) : up] : null;
                if (parent == null)
                {
                    // A node with no parent in this module is a root when its value splits into
                    // fewer than three parts, or when its first part is not a node of this module.
                    if (parts.Length < 3 || m.nodeList[parts[0]] == null)
                    {
                        m.rootNodes.Add(x);
                    }
                }
                else
                {
                    x.parent = parent;
                    MibOperations.addChild(parent, x);
                }
                if (x.syntax != null)
                {
                    baseType(x.syntax);
                }
            }
            foreach (MibNode x in m.nodeList.Values)
            {
                // For a table node with children, tableItems is the child list of its first child,
                // which is taken to be the entry.
                if (x.tableSequence != null && x.childList != null)
                {
                    x.tableItems = ((MibNode)x.childList[0]).childList;
                }
            }
            foreach (MibTC tc in m.tcList.Values)
            {
                // TC types are resolved after all node syntaxes, so TCs that no node uses still
                // get a base type.
                tc.type = baseType(tc.syntax);
            }
            foreach (Sequence q in m.seqList.Values)
            {
                foreach (LeafSyntax s in q.elementSyntaxes)
                {
                    baseType(s);
                }
            }
        }

        static byte baseType(LeafSyntax s)
        {
            // Only a type still 0, which syntax() gives to a name found in neither numericStr nor
            // alphaStr, is resolved: to SEQUENCE for a sequence of this module, or recursively to
            // the base type of a TC of this module, which the TC also takes. Example: a TC with
            // SYNTAX Integer32 has 65, so a column using that TC becomes 65. Names not defined in
            // this module stay 0.
            MibTC tc = (MibTC)CurrentModule.tcList[s.name];
            if (s.type == 0 && CurrentModule.seqList[s.name] != null)
            {
                s.type = MIBConstants.SEQUENCE;
            }
            else if (s.type == 0 && tc != null)
            {
                s.type = tc.type = baseType(tc.syntax);
            }
            return s.type;
        }

        /// <summary>A SYNTAX: base type, named type or SEQUENCE OF, with enumerations or ranges.</summary>
        static LeafSyntax syntax()
        {
            LeafSyntax s = new LeafSyntax();
            // A "[ ... ]" tag is skipped, along with an IMPLICIT after it, which is matched by its
            // image.
            if (opt(LBRACKET))
            {
                skipTo(RBRACKET);
                if (peek(1).image == "IMPLICIT")
                {
                    next();
                }
            }
            // SEQUENCE OF keeps the entry type's name, which objectType() stores as tableSequence.
            if (opt(SEQUENCE))
            {
                expect(OF);
                s.name = expect(NAME).image;
                s.type = MIBConstants.SEQUENCE;
            }
            else if (opt(OBJECT))
            {
                expect(IDENTIFIER);
                s.name = "OBJECT IDENTIFIER";
                s.type = MIBConstants.OBJECT_IDENTIFIER;
            }
            else
            {
                s.name = expect(NAME).image;
                // OCTET joins the next name into one, as "OCTET STRING", and CHOICE skips its
                // alternatives.
                if (s.name == "OCTET")
                {
                    s.name += " " + expect(NAME).image;
                }
                else if (s.name == "CHOICE")
                {
                    braces();
                }
                int i = System.Array.IndexOf(MIBConstants.numericStr, s.name), j = System.Array.IndexOf(MIBConstants.alphaStr, s.name);
                // Known names map by list position: Counter32 is numericStr[6], giving 64 + 6 =
                // 70, COUNTER32; IpAddress is alphaStr[1], giving 97, IPADDRESS. Any other name
                // gets 0 until baseType() resolves it.
                s.type = (byte)(i >= 0 ? MIBConstants.INTEGER + i : j >= 0 ? MIBConstants.OCTETSTRING + j : 0);
            }
            // A following '{' is an enumeration and a '(' a range; the '(' is consumed here, so
            // range() starts inside it.
            if (at(LBRACE))
            {
                enumeration(s);
            }
            else if (opt(LPAREN))
            {
                range(s);
            }
            return LastSyntax = s;
        }

        static void enumeration(LeafSyntax s)
        {
            // Labels and values are parallel arrays. Example: { up(1), down(2) } gives labels up,
            // down, values 1, 2 and labelcount 2, and leaves min and max null.
            ArrayList labels = new ArrayList(), values = new ArrayList();
            expect(LBRACE);
            do
            {
                labels.Add(expect(NAME).image);
                expect(LPAREN);
                values.Add(number());
                expect(RPAREN);
            }
            while (opt(COMMA));
            expect(RBRACE);
            s.range = new RangeList { labels = (string[])labels.ToArray(typeof(string)), values = (long[])values.ToArray(typeof(long)), labelcount = labels.Count };
        }

        /// <summary>The rest of "(a..b | c)" or "(SIZE (a..b | c))".</summary>
        static void range(LeafSyntax s)
        {
            // Each alternative gives one min and one max, and a single value is both. Example:
            // (1..10 | 20) gives min 1, 20, max 10, 20 and rangecount 2; (SIZE (0..255)) gives min
            // 0 and max 255 with addSizeTag set, and needs both closing parentheses.
            bool size = opt(SIZE);
            if (size)
            {
                expect(LPAREN);
            }
            ArrayList min = new ArrayList(), max = new ArrayList();
            do
            {
                min.Add(number());
                max.Add(opt(DOTDOT) ? number() : min[min.Count - 1]);
            }
            while (opt(BAR));
            expect(RPAREN);
            if (size)
            {
                expect(RPAREN);
            }
            s.range = new RangeList { min = (long[])min.ToArray(typeof(long)), max = (long[])max.ToArray(typeof(long)), rangecount = min.Count, bisRanged = true, addSizeTag = size };
        }

        /// <summary>"Name ::= ...": a TEXTUAL-CONVENTION, a SEQUENCE or another type.</summary>
        static void typeAssignment(Token n)
        {
            // Only SEQUENCE followed by '{' is a sequence definition; "SEQUENCE OF" falls through
            // to syntax().
            if (at(SEQUENCE) && peek(2).kind == LBRACE)
            {
                sequence(n.image);
                return;
            }
            MibTC tc = new MibTC();
            tc.name = n.image;
            tc.commentObj = commentObj(n);
            // TEXTUAL-CONVENTION clauses must come in this order, with STATUS and DESCRIPTION
            // required. Any other right side, such as OCTET STRING (SIZE (4)), is still kept as a
            // MibTC holding only its syntax.
            if (opt(TEXTUAL_CONVENTION))
            {
                CurrentModule.isVersion2Mib = true;
                tc.displayHint = text(DISPLAY_HINT, false);
                tc.status = status();
                tc.description = text(DESCRIPTION, true);
                tc.reference = text(REFERENCE, false);
                expect(SYNTAX);
            }
            tc.syntax = syntax();
            // type is 0 here for a named syntax and is set later by link(); range is the syntax's
            // own RangeList object, not a copy.
            tc.type = tc.syntax.type;
            tc.range = tc.syntax.range;
            // A later definition of the same name replaces the earlier one.
            CurrentModule.tcList[tc.name] = tc;
        }

        static void sequence(string name)
        {
            Sequence q = new Sequence { sequenceName = name, elementNames = new ArrayList(), elementSyntaxes = new ArrayList() };
            // Consumes the SEQUENCE token that typeAssignment() checked.
            next();
            expect(LBRACE);
            // Element names and syntaxes are parallel lists, one pair per comma-separated element.
            do
            {
                q.elementNames.Add(expect(NAME).image);
                q.elementSyntaxes.Add(syntax());
            }
            while (opt(COMMA));
            expect(RBRACE);
            CurrentModule.seqList[name] = q;
        }

        static string status()
        {
            expect(STATUS);
            // The status word is kept as written; statusClauses() maps it to a number.
            return expect(NAME).image;
        }

        static int access()
        {
            // Returns the position in accessStr, so "read-create" gives 4 (ACCESS_READ_CREATE) and
            // an unknown word gives -1.
            return System.Array.IndexOf(MIBConstants.accessStr, expect(NAME).image);
        }

        /// <summary>STATUS, DESCRIPTION and REFERENCE of a node.</summary>
        static void statusClauses(MibNode x, bool descriptionRequired)
        {
            x.status = status();
            // node_status is the position in statusStr: "deprecated" gives 3, STATUS_DEPRECATED,
            // and an unknown word gives -1. The three clauses must come in this order.
            x.node_status = System.Array.IndexOf(MIBConstants.statusStr, x.status);
            x.description = text(DESCRIPTION, descriptionRequired);
            x.reference = text(REFERENCE, false);
        }

        /// <summary>A "{ a, b }" list of names; with x, an INDEX list that may hold IMPLIED.</summary>
        static ArrayList list(MibNode x)
        {
            ArrayList names = new ArrayList();
            expect(LBRACE);
            do
            {
                // peek(1) is read before name() consumes it, so impliedNode is the name after
                // IMPLIED; with several, the last one wins.
                if (x != null && opt(IMPLIED))
                {
                    x.bisImplied = true;
                    x.impliedNode = peek(1).image;
                }
                names.Add(name().image);
            }
            while (opt(COMMA));
            expect(RBRACE);
            return names;
        }

        static void objects(MibNode x, int kind)
        {
            // The clause is optional; without it, objects and objectNames are left unset.
            if (opt(kind))
            {
                x.objects = list(null);
                x.objectNames = join(x.objects);
            }
        }

        /// <summary>The clauses and value of a macro node, and the record its macro keeps.</summary>
        static void macro(MibNode x, int kind)
        {
            MibModule m = CurrentModule;
            // OBJECT-TYPE, MODULE-IDENTITY, MODULE-COMPLIANCE and AGENT-CAPABILITIES have readers
            // of their own. OBJECT-IDENTITY, NOTIFICATION-TYPE, OBJECT-GROUP and
            // NOTIFICATION-GROUP share the steps below, which accept an optional OBJECTS list, or
            // NOTIFICATIONS for a notification group, before a required DESCRIPTION.
            switch (kind)
            {
                case OBJECT_TYPE:
                    objectType(x);
                    return;
                case MODULE_IDENTITY:
                    moduleIdentity(x);
                    return;
                case MODULE_COMPLIANCE:
                    moduleCompliance(x);
                    return;
                case AGENT_CAPABILITIES:
                    agentCapabilities(x);
                    return;
            }
            objects(x, kind == NOTIFICATION_GROUP ? NOTIFICATIONS : OBJECTS);
            statusClauses(x, true);
            define(x);
            // OBJECT-IDENTITY keeps only the node; the other three also get a record keyed by
            // label in their module list.
            if (kind == NOTIFICATION_TYPE)
            {
                m.notificationTypeList[x.label] = new NotificationType { name = x.label, OIDString = x.defOIDStr, objects = x.objects, description = x.description, reference = x.reference, status = x.status };
            }
            else if (kind == OBJECT_GROUP)
            {
                m.objectGroupList[x.label] = new ObjectGroup { name = x.label, OIDString = x.defOIDStr, objects = x.objects, description = x.description, reference = x.reference, status = x.status };
            }
            else if (kind == NOTIFICATION_GROUP)
            {
                x.notificationsNames = x.objectNames;
                m.notificationGroupList[x.label] = new NotificationGroup { name = x.label, OIDString = x.defOIDStr, notifications = x.objects, description = x.description, reference = x.reference, status = x.status };
            }
        }

        static void objectType(MibNode x)
        {
            expect(SYNTAX);
            // Checked before syntax() consumes the token: SYNTAX SEQUENCE OF marks a table, whose
            // tableSequence is the entry type name.
            bool table = at(SEQUENCE);
            x.syntax = syntax();
            if (table)
            {
                x.tableSequence = x.syntax.name;
            }
            x.units = text(UNITS, false);
            // Both MAX-ACCESS and ACCESS are accepted.
            if (!opt(MAX_ACCESS))
            {
                expect(ACCESS);
            }
            x.access = x.node_access = access();
            // DESCRIPTION is optional here, unlike in the other macros.
            statusClauses(x, false);
            if (opt(INDEX))
            {
                x.indexNames = list(x);
            }
            else if (opt(AUGMENTS))
            {
                // Only the first name of an AUGMENTS list is kept.
                x.augmentStr = (string)list(null)[0];
                x.bisAugments = true;
            }
            if (opt(DEFVAL))
            {
                // DEFVAL keeps the text inside its braces, so DEFVAL { 0 } stores "0".
                x.defval = braces();
            }
            define(x);
        }

        static void moduleIdentity(MibNode x)
        {
            // These four clauses are required, in this order.
            x.lastupdated = text(LAST_UPDATED, true);
            x.organization = text(ORGANIZATION, true);
            x.contactinfo = text(CONTACT_INFO, true);
            x.description = text(DESCRIPTION, true);
            x.revisions = new ArrayList();
            x.revisionDescriptions = new ArrayList();
            // revisions[i] and revisionDescriptions[i] describe the same REVISION: each REVISION
            // string with the DESCRIPTION that follows it.
            while (opt(REVISION))
            {
                x.revisions.Add(str());
                x.revisionDescriptions.Add(text(DESCRIPTION, true));
            }
            define(x);
            // With several MODULE-IDENTITY macros, moduleIdentity holds the last, while
            // moduleIdentityList keeps all of them by label.
            CurrentModule.moduleIdentity = x;
            CurrentModule.moduleIdentityList[x.label] = new ModuleIdentity { name = x.label, OIDString = x.defOIDStr, lastupdated = x.lastupdated, organization = x.organization, contactinfo = x.contactinfo, description = x.description, revisions = x.revisions, revisionDescriptions = x.revisionDescriptions };
        }

        /// <summary>The text of a SYNTAX or WRITE-SYNTAX refinement.</summary>
        static string syntaxText()
        {
            // Remembers the first token so the text can be rebuilt from it through the last token
            // syntax() consumed; syntax() still replaces LastSyntax. Example: Integer32 (1..10)
            // gives "Integer32(1..10)".
            Token first = peek(1);
            syntax();
            return images(first, token);
        }

        static void moduleCompliance(MibNode x)
        {
            statusClauses(x, true);
            ModuleCompliance c = new ModuleCompliance { mcName = x.label, status = x.status, descr = x.description, @ref = x.reference, mcModules = new ArrayList() };
            while (opt(MODULE))
            {
                // A MODULE clause with no name refers to the module being parsed, so modName
                // defaults to moduleName. A named module may carry an OID in braces, which is
                // dropped.
                ModuleComplianceModule cm = new ModuleComplianceModule { modName = moduleName, groups = new ArrayList(), groupTable = new Hashtable(), objects = new ArrayList(), objectTable = new Hashtable() };
                if (at(NAME))
                {
                    cm.modName = next().image;
                    if (at(LBRACE))
                    {
                        braces();
                    }
                }
                if (opt(MANDATORY_GROUPS))
                {
                    cm.mandatoryGroups = join(list(null));
                }
                // GROUP and OBJECT refinements may come in any order, and each needs a
                // DESCRIPTION; the loop ends at the first other token. A repeated name appears
                // twice in the list but once, the latest, in its table.
                while (true)
                {
                    if (opt(GROUP))
                    {
                        MCGroup g = new MCGroup { name = expect(NAME).image, descr = text(DESCRIPTION, true) };
                        cm.groups.Add(g);
                        cm.groupTable[g.name] = g;
                    }
                    else if (opt(OBJECT))
                    {
                        MCObject o = new MCObject { name = expect(NAME).image };
                        o.syntax = opt(SYNTAX) ? syntaxText() : null;
                        o.writeSyntax = opt(WRITE_SYNTAX) ? syntaxText() : null;
                        // MIN-ACCESS is kept as its word, not mapped through accessStr.
                        o.minAccess = opt(MIN_ACCESS) ? expect(NAME).image : null;
                        o.descr = text(DESCRIPTION, true);
                        cm.objects.Add(o);
                        cm.objectTable[o.name] = o;
                    }
                    else
                    {
                        break;
                    }
                }
                c.mcModules.Add(cm);
            }
            define(x);
            // OIDString can be set only after define() has read the value.
            c.OIDString = x.defOIDStr;
            CurrentModule.moduleCompliance.Add(c);
        }

        static void agentCapabilities(MibNode x)
        {
            // PRODUCT-RELEASE comes first, then the status clauses with a required DESCRIPTION.
            x.productrelease = text(PRODUCT_RELEASE, true);
            statusClauses(x, true);
            AgentCapabilities a = new AgentCapabilities { name = x.label, productrelease = x.productrelease, status = x.status, description = x.description, reference = x.reference, agentCap = new ArrayList() };
            while (opt(SUPPORTS))
            {
                AgentCapabilitiesModule am = new AgentCapabilitiesModule { supports = name().image, variation = new ArrayList(), acVariation = new ArrayList() };
                if (at(LBRACE))
                {
                    braces();
                }
                expect(INCLUDES);
                am.groups = list(null);
                while (opt(VARIATION))
                {
                    // access starts at -1, so a VARIATION without ACCESS is told apart from 0,
                    // not-accessible.
                    MibReader.mibs.ACVariation v = new MibReader.mibs.ACVariation { name = expect(NAME).image, access = -1 };
                    v.syntax = opt(SYNTAX) ? syntax() : null;
                    v.writeSyntax = opt(WRITE_SYNTAX) ? syntax() : null;
                    if (opt(ACCESS))
                    {
                        v.access = access();
                    }
                    v.creationObjects = opt(CREATION_REQUIRES) ? list(null) : null;
                    v.defVal = opt(DEFVAL) ? braces() : null;
                    v.description = text(DESCRIPTION, true);
                    // variation holds the names and acVariation the full records, in the same
                    // order.
                    am.variation.Add(v.name);
                    am.acVariation.Add(v);
                }
                a.agentCap.Add(am);
            }
            define(x);
            CurrentModule.agentCapVect.Add(a);
        }

        static void trapType(Token n)
        {
            // A trap gets no MibNode and no OID value. It is kept only in trapList, keyed by name,
            // replacing any earlier trap of that name.
            MibTrap t = new MibTrap { name = n.image, moduleName = moduleName, module = CurrentModule, commentObj = commentObj(n) };
            expect(ENTERPRISE);
            // The enterprise is kept as written; keywords are accepted as names.
            t.enterpriseString = name().image;
            t.variables = opt(VARIABLES) ? list(null) : null;
            t.description = text(DESCRIPTION, false);
            t.reference = text(REFERENCE, false);
            expect(ASSIGN);
            // The trap number follows ::= as a bare number and is narrowed to int.
            t.value = (int)number();
            CurrentModule.trapList[n.image] = t;
        }
    }
}
