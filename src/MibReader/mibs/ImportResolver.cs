using System.Collections;
using System.IO;
using System.Text.RegularExpressions;
using MibReader.mibs;
using MibReader.mibs.parser;

namespace MibReader.mibs
{
    /// <summary>
    /// This class resolves imported mibs.
    /// </summary>

    public class ImportResolver
    {
        /// <summary>
        /// Instance variable of mibOperations class.
        /// </summary>
        /// <seealso cref="MibOperations"/>
        public MibOperations mibOps;

        internal const string StdModules = " SNMPv2-SMI SNMPv2-TC SNMPv2-CONF RFC1155-SMI RFC-1212 RFC-1215 ";

        /// <summary>Fills the built-in tables: MIBParser.stdNodeOID / standardNodes (standard
        /// nodes) and MIBParser.wellKnownTCs (SMI types and standard textual conventions).</summary>
        static ImportResolver()
        {
            MIBParser.stdNodeOID = new Hashtable();
            MIBParser.standardNodes = new ArrayList();
            string[] p = ("iso 1 org 1.3 dod 1.3.6 internet 1.3.6.1 directory 1.3.6.1.1 mgmt 1.3.6.1.2 mib-2 1.3.6.1.2.1 transmission 1.3.6.1.2.1.10"
                + " experimental 1.3.6.1.3 private 1.3.6.1.4 enterprises 1.3.6.1.4.1 security 1.3.6.1.5 snmpV2 1.3.6.1.6 snmpDomains 1.3.6.1.6.1"
                + " snmpProxys 1.3.6.1.6.2 snmpModules 1.3.6.1.6.3 zeroDotZero 0.0").Split(' ');
            for (int i = 0; i < p.Length; i += 2)
            {
                MIBParser.stdNodeOID[p[i]] = p[i + 1];
                MIBParser.standardNodes.Add(p[i]);
            }
            MIBParser.wellKnownTCs = new Hashtable();
            foreach (string def in ("DisplayString 96 0..255;PhysAddress 96;MacAddress 96 6..6;TruthValue 64 true(1) false(2);TestAndIncr 64 0..2147483647;AutonomousType 1;InstancePointer 1;VariablePointer 1;RowPointer 1;"
                + "RowStatus 64 active(1) notInService(2) notReady(3) createAndGo(4) createAndWait(5) destroy(6);TimeStamp 71;TimeInterval 64 0..2147483647;"
                + "DateAndTime 96 8..8 11..11;StorageType 64 other(1) volatile(2) nonVolatile(3) permanent(4) readOnly(5);TDomain 1;TAddress 96 1..255").Split(';'))
            {
                string[] f = def.Split(' ');
                MibTC tc = new MibTC();
                tc.name = f[0];
                tc.type = byte.Parse(f[1]);
                int n = f.Length - 2;
                if (n > 0)
                {
                    RangeList r = tc.range = new RangeList();
                    if (f[2].IndexOf('(') > 0)
                    {
                        r.labels = new string[r.labelcount = n];
                        r.values = new long[n];
                    }
                    else
                    {
                        r.min = new long[r.rangecount = n];
                        r.max = new long[n];
                        r.bisRanged = true;
                        r.addSizeTag = tc.type == MIBConstants.OCTETSTRING;
                    }
                    for (int i = 0; i < n; i++)
                    {
                        string[] v = f[i + 2].Split('(', ')', '.');
                        if (r.labels != null)
                        {
                            r.labels[i] = v[0];
                            r.values[i] = long.Parse(v[1]);
                        }
                        else
                        {
                            r.min[i] = long.Parse(v[0]);
                            r.max[i] = long.Parse(v[2]);
                        }
                    }
                }
                MIBParser.wellKnownTCs[tc.name] = tc;
            }
        }

        /// <summary>Loads the modules m imports: built-in ones first, then files. A module not found
        /// leaves its names in m.unResolvedNodes and a warning in errors.</summary>
        internal void resolveImports(MibModule m, ArrayList errors, int level)
        {
            foreach (string name in m.importsVector == null ? new ArrayList() : m.importsVector)
            {
                ArrayList names = (ArrayList)m.imports[name] ?? new ArrayList();
                if (StdModules.Contains(" " + name + " ") || isBuiltIn(names) || mibOps.getMibModule(name) != null
                    || (level < MibOperations.allowedLevel && findModule(name, m, errors, level)))
                {
                    continue;
                }
                if (m.unResolvedNodes == null)
                {
                    m.unResolvedNodes = new Hashtable();
                }
                foreach (string n in names)
                {
                    m.unResolvedNodes[n] = name;
                }
                ErrorObject e = new ErrorObject();
                e.error = "Warning: module " + name + " imported by " + m.name + " not found";
                errors.Add(e);
            }
        }

        private bool isBuiltIn(ArrayList names)
        {
            foreach (string n in names)
            {
                if (mibOps.stdNodes[n] == null && mibOps.genericTcList[n] == null)
                {
                    return false;
                }
            }
            return true;
        }

        private bool findModule(string name, MibModule m, ArrayList errors, int level)
        {
            ArrayList dirs = new ArrayList();
            dirs.Add(Path.GetDirectoryName(Path.GetFullPath(m.filename)));
            dirs.Add(mibOps.mibFileDir);
            dirs.AddRange(mibOps.searchPathDir);
            Regex fileName = new Regex("^" + Regex.Escape(name) + "(\\.(txt|mib|my))?$", RegexOptions.IgnoreCase);
            Regex defs = new Regex("(^|\\s)" + Regex.Escape(name) + "\\s+DEFINITIONS\\s");
            foreach (string dir in dirs)
            {
                if (dir == null || !Directory.Exists(dir))
                {
                    continue;
                }
                foreach (string f in Directory.GetFiles(dir))
                {
                    if (fileName.IsMatch(Path.GetFileName(f)) || defs.IsMatch(File.ReadAllText(f)))
                    {
                        mibOps.loadMibModules(f, errors, level + 1);
                        if (mibOps.getMibModule(name) != null)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
    }
}
