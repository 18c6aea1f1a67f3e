/*
 * Runs MIBParser.parseMibFile on files from the Mibs folder in the test output. It returns one
 * MibModule per module found and adds syntax problems to the errors list. The tests check what
 * each module keeps: tree links, table indexes, textual conventions, ranges, notifications,
 * compliance, v1 traps and error positions.
 */
using System;
using System.Collections;
using System.IO;
using MibReader.mibs;
using MibReader.mibs.parser;
using Xunit;

namespace MibReader.Tests
{
    public class ParserTests
    {
        static ArrayList Parse(string file, ArrayList errors)
        {
            return MIBParser.parseMibFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Mibs", file), new MibOperations(), errors);
        }

        [Fact]
        public void V2ModuleParsesIntoTree()
        {
            ArrayList errors = new ArrayList();
            // A file can hold several modules, and the first module is taken here.
            MibModule m = (MibModule)Parse("TEST-V2-MIB.mib", errors)[0];
            Hashtable n = m.nodeList;
            Assert.Empty(errors);
            Assert.True(m.isVersion2Mib);
            // Comment text before the module header is kept verbatim on the module.
            Assert.Equal("-- SMIv2 module for the tests", m.preModuleComments);
            Assert.Equal("SNMPv2-SMI, SNMPv2-TC, SNMPv2-CONF", m.importedModules);
            Assert.Same(n["testMIB"], Assert.Single(m.rootNodes));
            MibNode entry = (MibNode)n["testEntry"];
            Assert.Equal("TestEntry", entry.parent.tableSequence);
            // Index names keep their declared order. impliedNode holds the index marked IMPLIED.
            Assert.Equal(new object[] { "testIndex", "testName" }, entry.indexNames.ToArray());
            Assert.Equal("testName", entry.impliedNode);
            Assert.Equal("-- a row", entry.commentObj.commentStr);
            MibNode state = (MibNode)n["testState"];
            Assert.Equal(MIBConstants.INTEGER, state.syntax.type);
            Assert.Equal("up", state.defval);
            Assert.Equal(new[] { "up", "down" }, ((MibTC)m.tcList["TestState"]).range.labels);
            // The upper SIZE bound is stored in the max array of the syntax range.
            Assert.Equal(32, ((MibNode)n["testName"]).syntax.range.max[0]);
            // The OID assignment is kept as written, in addition to the parent link checked next.
            Assert.Equal("{ testMIB 3 }", ((MibNode)n["conf"]).defOIDStr);
            Assert.Equal("conf", ((MibNode)n["testGroup"]).parent.label);
            Assert.Equal("testState", ((NotificationType)m.notificationTypeList["testEvent"]).objects[0]);
            ModuleComplianceModule c = (ModuleComplianceModule)((ModuleCompliance)m.moduleCompliance[0]).mcModules[0];
            Assert.Equal("testGroup", c.mandatoryGroups);
            Assert.Equal("read-only", ((MCObject)c.objectTable["testState"]).minAccess);
        }

        [Fact]
        public void V1FileWithTrapAndTwoModules()
        {
            ArrayList errors = new ArrayList();
            ArrayList modules = Parse("TEST-V1-MIB.mib", errors);
            MibModule m = (MibModule)modules[0];
            Assert.Empty(errors);
            Assert.Equal(2, modules.Count);
            MibTrap trap = (MibTrap)m.trapList["testV1Trap"];
            // For a v1 trap, value is the specific trap number given after the "::=".
            Assert.Equal(3, trap.value);
            Assert.Equal("testV1Count", trap.variables[0]);
            Assert.StartsWith("A trap --", trap.description);
            // SMIv1 "mandatory" status is kept as its own constant rather than mapped to a v2
            // status.
            Assert.Equal(MIBConstants.STATUS_MANDATORY, ((MibNode)m.nodeList["testV1Count"]).node_status);
        }

        [Fact]
        public void SyntaxErrorGivesPlaceAndNextParseIsWhole()
        {
            ArrayList errors = new ArrayList();
            // The module with the syntax error is dropped, but parsing continues with the next
            // module in the file.
            Assert.Equal("NEXT-MIB", ((MibModule)Assert.Single(Parse("BAD-MIB.mib", errors))).name);
            ErrorObject e = (ErrorObject)Assert.Single(errors);
            // The error position points at the offending token, and the message quotes the STATUS
            // keyword.
            Assert.Equal(6, e.lineNo);
            Assert.Equal(5, e.colNo);
            Assert.Contains("\"STATUS\"", e.error);
            errors.Clear();
            // A clean parse right after the failure yields all 10 OIDs and no errors, so no parser
            // state leaks from the failed run.
            Assert.Equal(10, ((MibModule)Parse("TEST-V2-MIB.mib", errors)[0]).oidVector.Count);
            Assert.Empty(errors);
        }
    }
}
