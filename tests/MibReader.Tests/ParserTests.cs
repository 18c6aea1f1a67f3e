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

        static MibNode Node(MibModule m, string label)
        {
            return (MibNode)m.nodeList[label];
        }

        [Fact]
        public void V2ModuleParsesIntoTree()
        {
            ArrayList errors = new ArrayList();
            MibModule m = (MibModule)Parse("TEST-V2-MIB.mib", errors)[0];
            Assert.Empty(errors);
            Assert.True(m.isVersion2Mib);
            Assert.Equal("-- SMIv2 module for the tests", m.preModuleComments);
            Assert.Equal("SNMPv2-SMI, SNMPv2-TC, SNMPv2-CONF", m.importedModules);
            Assert.Same(Node(m, "testMIB"), Assert.Single(m.rootNodes));
            MibNode entry = Node(m, "testEntry");
            Assert.Same(Node(m, "testTable"), entry.parent);
            Assert.Equal("TestEntry", entry.parent.tableSequence);
            Assert.Equal(MIBConstants.SEQUENCE, entry.syntax.type);
            Assert.Equal(new object[] { "testIndex", "testName" }, entry.indexNames.ToArray());
            Assert.Equal("testName", entry.impliedNode);
            Assert.Equal("-- a row", entry.commentObj.commentStr);
            Assert.Equal(3, entry.childList.Count);
            MibNode state = Node(m, "testState");
            Assert.Equal("{ testEntry 3 }", state.defOIDStr);
            Assert.Equal(MIBConstants.INTEGER, state.syntax.type);
            Assert.Equal("TestState", state.syntax.name);
            Assert.Equal(MIBConstants.ACCESS_READ_WRITE, state.node_access);
            Assert.Equal("up", state.defval);
            Assert.Equal(new[] { "up", "down" }, ((MibTC)m.tcList["TestState"]).range.labels);
            RangeList size = Node(m, "testName").syntax.range;
            Assert.True(size.addSizeTag);
            Assert.Equal(32, size.max[0]);
            Assert.Equal("{ testMIB 3 }", Node(m, "conf").defOIDStr);
            Assert.Equal("conf", Node(m, "testGroups").parent.label);
            Assert.Equal(new object[] { "testState" }, ((NotificationType)m.notificationTypeList["testEvent"]).objects.ToArray());
            Assert.Equal("testEvent", Node(m, "testEvents").notificationsNames);
            ModuleComplianceModule cm = (ModuleComplianceModule)((ModuleCompliance)m.moduleCompliance[0]).mcModules[0];
            Assert.Equal("testGroup", cm.mandatoryGroups);
            Assert.Equal("testEvents", ((MCGroup)cm.groups[0]).name);
            Assert.Equal("read-only", ((MCObject)cm.objectTable["testState"]).minAccess);
            Assert.Equal("First.", Node(m, "testMIB").revisionDescriptions[0]);
            Assert.Equal(MIBConstants.MODULE_COMPLIANCE, Node(m, "testCompliance").m_type);
        }

        [Fact]
        public void V1FileWithTrapAndTwoModules()
        {
            ArrayList errors = new ArrayList();
            ArrayList modules = Parse("TEST-V1-MIB.mib", errors);
            Assert.Empty(errors);
            Assert.Equal(2, modules.Count);
            MibModule m = (MibModule)modules[0];
            Assert.False(m.isVersion2Mib);
            MibTrap trap = (MibTrap)m.trapList["testV1Trap"];
            Assert.Equal("testV1", trap.enterpriseString);
            Assert.Equal(3, trap.value);
            Assert.Equal("testV1Count", trap.variables[0]);
            Assert.StartsWith("A trap --", trap.description);
            MibNode count = Node(m, "testV1Count");
            Assert.Equal(MIBConstants.COUNTER, count.syntax.type);
            Assert.Equal(MIBConstants.STATUS_MANDATORY, count.node_status);
            Assert.Equal("testV1Extra", ((MibNode)((MibModule)modules[1]).rootNodes[0]).label);
        }

        [Fact]
        public void SyntaxErrorGivesPlaceAndNextParseIsWhole()
        {
            ArrayList errors = new ArrayList();
            Assert.Empty(Parse("BAD-MIB.mib", errors));
            ErrorObject e = (ErrorObject)Assert.Single(errors);
            Assert.Equal(6, e.lineNo);
            Assert.Equal(5, e.colNo);
            Assert.Contains("\"STATUS\"", e.error);
            errors.Clear();
            Assert.Equal(13, ((MibModule)Parse("TEST-V2-MIB.mib", errors)[0]).oidVector.Count);
            Assert.Empty(errors);
        }
    }
}
