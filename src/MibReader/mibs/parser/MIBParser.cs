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
        public static MibOperations mibOps;
        public static System.Collections.ArrayList minAccessVect;
        public static System.Collections.ArrayList minVect;
        public static long min;
        public static System.Collections.Hashtable minAccessTable;
        public static System.Collections.ArrayList labelVector;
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
        internal static System.Collections.ArrayList ExpectedEntries;
        internal static int[] CurrentExpansion;
        internal static readonly MIBParser.JJCalls[] LookaheadCalls;
        internal static int LookaheadDepth;
        internal static bool LookaheadRescan;
        internal static int GenerationIndex;
        internal static int LastGenIndex;
        internal static int ScanPosition;

        public void setRange(RangeList b)
        {
            throw new System.NotImplementedException();
        }

        public RangeList getRange()
        {
            throw new System.NotImplementedException();
        }

        public string getName()
        {
            throw new System.NotImplementedException();
        }

        public int getType()
        {
            throw new System.NotImplementedException();
        }

        public BaseSyntax getSyntax()
        {
            throw new System.NotImplementedException();
        }

        public void writeElements(System.IO.BinaryWriter a, System.IO.BinaryWriter b)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Parses every module of a MIB file. Returns the MibModules parsed without error; a
        /// syntax error adds an ErrorObject to errors and stops that module.
        /// </summary>
        public static System.Collections.ArrayList parseMibFile(string fileName, MibOperations ops, System.Collections.ArrayList errors)
        {
            throw new System.NotImplementedException();
        }

        public sealed class JJCalls
        {
            public int arg;
            public Token first;
            public int gen;
            public MIBParser.JJCalls next;
        }
    }
}
