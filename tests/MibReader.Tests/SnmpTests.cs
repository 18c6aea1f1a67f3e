/*
 * Tests SnmpPdu against an SNMP agent on port 16100 that answers "public" for reading and
 * "private" for writing, plus v3 users with and without privacy. Also checked are a timeout when
 * nothing listens and the decoding of a v2c trap sent by the snmptrap command-line tool to a Trap
 * listener.
 */
using System;
using System.Linq;
using SnmpSource;
using Xunit;

namespace MibReader.Tests
{
    public class SnmpTests
    {
        const string SysDescr = "1.3.6.1.2.1.1.1.0", SysLocation = "1.3.6.1.2.1.1.6.0";

        /// <summary>
        /// The version number is the SNMP wire value, so 0 is v1 and 1 is v2c.
        /// </summary>
        static SnmpPdu Pdu(int version, string community = "public")
        {
            return new SnmpPdu { Port = 16100, Version = version, Community = community, Timeout = 2000 };
        }

        static string Value(SnmpVarCollection r, int i = 0)
        {
            // In each binding, item 0 is the OID and item 1 the value.
            return ((SnmpVarBinding)r.Items[i]).RawBindings.Items[1].ToString();
        }

        static int FreePort()
        {
            // Binding port 0 lets the system pick a free port, which is released again on dispose.
            // Nothing is expected to listen there afterwards.
            using (var u = new System.Net.Sockets.UdpClient(0))
            {
                return ((System.Net.IPEndPoint)u.Client.LocalEndPoint).Port;
            }
        }

        [Fact]
        public void GetAndWalkInV1AndV2c()
        {
            foreach (int version in new[] { 0, 1 })
            {
                Assert.Equal("MibReader test agent", Value(Pdu(version).Get(SysDescr)));
                var walk = Pdu(version).Walk("1.3.6.1.2.1.1");
                var oids = walk.Items.Cast<SnmpVarBinding>().Select(b => b.RawBindings.Items[0].ToString()).ToList();
                Assert.Contains(SysDescr, oids);
                Assert.Contains("1.3.6.1.2.1.1.3.0", oids);
                // The walk stops at the end of the subtree, so no OID from outside 1.3.6.1.2.1.1
                // appears.
                Assert.All(oids, o => Assert.StartsWith("1.3.6.1.2.1.1.", o));
                Assert.True(oids.Count > 7);
            }
        }

        [Fact]
        public void SetNeedsTheWriteCommunity()
        {
            // The tick count makes the value differ on every run, so a value left over from an
            // earlier run cannot pass.
            string text = "room " + DateTime.Now.Ticks;
            var value = new SnmpOctetStringValue { RawText = text };
            SnmpPdu rw = Pdu(1, "private"), ro = Pdu(1);
            rw.Set(SysLocation, value);
            Assert.Equal(0, rw.ErrorStatus);
            Assert.Equal(text, Value(ro.Get(SysLocation)));
            ro.Set(SysLocation, new SnmpOctetStringValue { RawText = "x" });
            // A set with the read-only community fails with noAccess. ErrorIndex 1 points at the
            // first and only binding, and the stored value stays unchanged.
            Assert.Equal("noAccess", SnmpPdu.ErrorText(ro.ErrorStatus));
            Assert.Equal(1, ro.ErrorIndex);
            Assert.Equal(text, Value(ro.Get(SysLocation)));
        }

        [Fact]
        public void NoAgentTimesOut()
        {
            // With Retries 1 the request is sent again once before TimeoutException is thrown.
            var pdu = new SnmpPdu { Port = FreePort(), Timeout = 300, Retries = 1 };
            Assert.Throws<TimeoutException>(() => pdu.Get(SysDescr));
        }

        [Fact]
        public void V2cTrapArrivesDecoded()
        {
            int port = FreePort();
            var trap = new Trap(port);
            Trap got = null;
            var done = new System.Threading.ManualResetEvent(false);
            trap.TrapReceived += t => { got = t; done.Set(); };
            trap.Start();
            var p = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("snmptrap",
                "-v 2c -c public 127.0.0.1:" + port + " 4242 1.3.6.1.4.1.2021.251.1 1.3.6.1.2.1.1.5.0 s hello") { UseShellExecute = false });
            p.WaitForExit();
            Assert.True(done.WaitOne(5000));
            trap.Stop();
            Assert.Equal("127.0.0.1", got.Source);
            Assert.Equal("public", got.Community);
            // A v2c message carries the version field 1.
            Assert.Equal(1, got.Version);
            Assert.Equal("1.3.6.1.4.1.2021.251.1", got.TrapOid);
            Assert.Equal(4242u, got.UpTime);
            Assert.Equal("hello", Value(got.Variables));
        }

        [Fact]
        public void V3GetAuthPrivAuthNoPrivAndWrongPassword()
        {
            var priv = new SnmpPdu { Port = 16100, Version = 3, UserName = "mibuser", AuthPassword = "mibauthpass", PrivPassword = "mibprivpass", Flags = SnmpV3AuthenticationEncryptionFlags.AuthPriv };
            Assert.Equal("MibReader test agent", Value(priv.Get(SysDescr)));
            var sha = new SnmpPdu { Port = 16100, Version = 3, UserName = "shauser", AuthPassword = "shaauthpass", AuthMethod = SnmpV3AuthenticationMethods.SHA, Flags = SnmpV3AuthenticationEncryptionFlags.AuthNoPriv };
            Assert.Equal("MibReader test agent", Value(sha.Get(SysDescr)));
            sha.AuthPassword = "wrongpassword";
            // A wrong auth password is reported through the exception message, which names the
            // agent's usmStatsWrongDigests counter.
            Assert.Contains("usmStatsWrongDigests", Assert.ThrowsAny<Exception>(() => sha.Get(SysDescr)).Message);
        }
    }
}
