/*
 * Xunit tests drive the Settings and Users dialogs and a GraphView window through their controls.
 * They check that settings and v3 users persist into an XML store in a fresh temporary folder,
 * that an invalid port is refused, and that polled graph points arrive. The graph tests need an
 * SNMP agent answering on port 16100. Message pumping with DoEvents stands in for a running
 * application loop.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace MibReader.Tests
{
    public class DialogTests
    {
        private static string TempDir()
        {
            // A GUID per call gives each test its own settings folder, so tests never read each
            // other's files.
            return Path.Combine(Path.GetTempPath(), "mibreader-" + Guid.NewGuid().ToString("N"));
        }

        [Fact]
        public void SettingsSurviveSaveAndLoadAndBadPortIsRefused()
        {
            string dir = TempDir();
            // Loading from an empty folder sets the static Settings values to their defaults. The
            // refused-port check below relies on that, since intPort must still read "161".
            new XMLSettings { SettingsPath = dir }.Load();
            Settings dialog = new Settings();
            dialog.SettingsStore.SettingsPath = dir;
            dialog.PortBox.Text = "x1";
            // A non-null result from Store means the input was rejected. The port "x1" is not
            // numeric, and nothing is written.
            Assert.NotNull(dialog.Store());
            Assert.Equal("161", Settings.intPort);
            dialog.PortBox.Text = "16100";
            dialog.TimeoutBox.Text = "7";
            dialog.CommunityBox.Text = "private";
            dialog.V3Radio.Checked = true;
            dialog.ShaRadio.Checked = true;
            dialog.DesEncrRadio.Checked = true;
            // Null from Store means the values passed validation and were saved to the folder.
            Assert.Null(dialog.Store());
            // Clearing the statics ensures the asserted values come from the file written by
            // Store, not from what the dialog left in memory.
            Settings.intPort = null;
            Settings.intTimeOut = 0;
            new XMLSettings { SettingsPath = dir }.Load();
            Assert.Equal("16100", Settings.intPort);
            Assert.Equal(7, Settings.intTimeOut);
            Assert.Equal("private", Settings.strCommunity);
            // The v3, DES and SHA choices are stored as numbers: version 3, security level 3 and
            // auth method 1.
            Assert.Equal(3, Settings.intVersion);
            Assert.Equal(3, Settings.intSecurityLevel);
            Assert.Equal(1, Settings.intAuthMethod);
            Directory.Delete(dir, true);
        }

        [Fact]
        public void UserAddedThenDeletedIsGoneFromFile()
        {
            string dir = TempDir();
            Users users = new Users();
            users.SettingsStore.SettingsPath = dir;
            users.Show();
            users.UserNameBox.Text = "mibuser";
            users.AuthPassBox.Text = "mibauthpass";
            users.AuthPrivRadio.Checked = true;
            users.AddUserButton.PerformClick();
            // Each check uses a new XMLSettings instance, so the user data is read back from the
            // file rather than from the dialog's store.
            Assert.Equal(3, new XMLSettings { SettingsPath = dir }.GetUser("mibuser")["SecurityLevel"]);
            users.DeleteUserButton.PerformClick();
            Assert.Null(new XMLSettings { SettingsPath = dir }.GetUser("mibuser"));
            users.Close();
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Polls the given OID against a local agent on a timer and pumps messages until the first
        /// curve has the requested number of points or 20 seconds pass. On timeout it returns
        /// quietly, and the caller's assertions report the shortfall.
        /// </summary>
        private static GraphView Poll(string oid, bool accumulate, int polls)
        {
            GraphView graph = new GraphView();
            graph.pdu = new SnmpSource.SnmpPdu { Port = 16100, Version = 1 };
            graph.Oids = new ArrayList { oid };
            graph.isAccumulate = accumulate;
            graph.timeInterval = 1;
            graph.Show();
            graph.StartPoll(true);
            DateTime end = DateTime.Now.AddSeconds(20);
            while (graph.ChartControl.GraphPane.CurveList[0].Points.Count < polls && DateTime.Now < end)
            {
                Application.DoEvents();
            }
            return graph;
        }

        [Fact]
        public void GraphGetsPointsAndCounterDifferences()
        {
            GraphView graph = Poll("1.3.6.1.2.1.1.3.0", false, 2);
            var points = graph.ChartControl.GraphPane.CurveList[0].Points;
            // The status label text is the failure message, so an SNMP error shown by the graph
            // appears in the test output. sysUpTime must rise between the two polls.
            Assert.True(points.Count == 2 && points[1].Y > points[0].Y, graph.StatusLabel.Text);
            graph.Close();
            // With accumulate on, each point is the increase since the previous reading rather
            // than the counter's value.
            graph = Poll("1.3.6.1.2.1.11.1.0", true, 2);
            points = graph.ChartControl.GraphPane.CurveList[0].Points;
            // snmpInPkts.0 grows with every request: the points are increases, not the total
            Assert.InRange(points[0].Y, 1, (double)graph.Results[0] - 1);
            Assert.InRange(points[1].Y, 1, (double)graph.Results[0] - 1);
            graph.Close();
        }
    }
}
