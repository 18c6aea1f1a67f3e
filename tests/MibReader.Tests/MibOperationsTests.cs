/*
 * Loads MIB files from Mibs/ops in the test output folder through MibOperations.loadMibModules.
 * The tests check imports across files and within one file, name and OID translation, value
 * formatting by syntax, and partial loading when an import cannot be found. Load problems are
 * gathered in the errors list rather than thrown.
 */
using System;
using System.Collections;
using System.IO;
using MibReader.mibs;
using MibReader.mibs.parser;
using SnmpSource;
using Xunit;

namespace MibReader.Tests
{
    public class MibOperationsTests
    {
        static MibOperations Load(string file, ArrayList errors)
        {
            MibOperations ops = new MibOperations();
            ops.loadMibModules(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Mibs", "ops", file), errors);
            return ops;
        }

        [Fact]
        public void ImportedModuleFileLinksAndTranslates()
        {
            ArrayList errors = new ArrayList();
            MibOperations ops = Load("TEST-A-MIB.mib", errors);
            Assert.Empty(errors);
            // The imported TEST-B-MIB is found and loaded after the module that imports it, and
            // both names are recorded in that order.
            Assert.Equal(new object[] { "TEST-A-MIB", "TEST-B-MIB" }, ops.moduleNameVector.ToArray());
            MibNode laLoad = ops.getMibNode("TEST-A-MIB::laLoad");
            Assert.Equal("1.3.6.1.4.1.2021.10.1.3", laLoad.oid_string);
            Assert.Equal(MIBConstants.OCTETSTRING, laLoad.syntax.type);
            Assert.Equal("DisplayString", laLoad.syntax.name);
            // The parent link crosses module boundaries, so the table hangs under the node that
            // TEST-B-MIB defines.
            Assert.Same(ops.getMibNode("ucdavis"), ops.getMibNode("laTable").parent);
            // The instance suffix after the known node is carried through unchanged in both
            // directions.
            Assert.Equal("laLoad.1", ops.translateToNames("1.3.6.1.4.1.2021.10.1.3.1"));
            Assert.Equal("1.3.6.1.4.1.2021.10.1.3.1", ops.translateToNumbers("laLoad.1"));
        }

        [Fact]
        public void ModuleImportsALaterModuleOfItsFile()
        {
            ArrayList errors = new ArrayList();
            MibOperations ops = Load("TWO-MODULES.mib", errors);
            Assert.Empty(errors);
            Assert.Equal("1.3.6.1.4.1.4444.0.1", ops.translateToNumbers("aObj"));
            // Both names come from a module that imports a module appearing later in the same
            // file, so resolution must wait until the whole file is read.
            Assert.Equal("1.3.6.1.4.1.5555.9", ops.translateToNumbers("aDeep"));
        }

        [Fact]
        public void ValuesShowAsTextBySyntax()
        {
            MibOperations ops = Load("TEST-A-MIB.mib", new ArrayList());
            Assert.Equal("false(2)", ops.getValueString(ops.getMibNode("laErrorFlag"), new SnmpIntegerValue { RawNumber = 2 }));
            // DateAndTime octets are traced in order: 07 EA gives 2026, then 0C gives month 12, 12
            // gives day 18, then 0A, 05 and 1E give 10:05:30, and 00 gives the tenths. The sign
            // '+' is followed by 01 and 00, the hours and minutes from UTC.
            Assert.Equal("2026-12-18,10:05:30.0,+1:0", ops.getValueString(ops.getMibNode("laTime"),
                new SnmpOctetStringValue { RawText = "\x07\xEA\x0C\x12\x0A\x05\x1E\x00+\x01\x00" }));
            // Octets that are not printable text show as space-separated hex bytes.
            Assert.Equal("00 1A", ops.getValueString(ops.getMibNode("laLoad"), new SnmpOctetStringValue { RawText = "\0\x1A" }));
        }

        [Fact]
        public void MissingImportLeavesTheRestLoaded()
        {
            ArrayList errors = new ArrayList();
            MibOperations ops = Load("TEST-C-MIB.mib", errors);
            // Exactly one error is recorded, and it names the missing module.
            Assert.Contains("MISSING-MIB", ((ErrorObject)Assert.Single(errors)).error);
            // The node whose parent lives in the missing module is kept as unresolved, mapped to
            // that module's name.
            Assert.Equal("MISSING-MIB", ops.getMibModule("TEST-C-MIB").unResolvedNodes["lostRoot"]);
            Assert.Equal("1.3.6.1.4.1.99999", ops.translateToNumbers("cRoot"));
            // A node below the unresolved root still exists by name but gets no OID.
            Assert.Null(ops.getMibNode("cLost").oid_string);
            // Traps are looked up by enterprise OID and specific trap number.
            Assert.Equal("cTrap", ops.getTrap("1.3.6.1.4.1.99999", 3).name);
        }
    }
}
