using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace MibReader.Tests
{
    public class ViewerSnmpTests
    {
        /// <summary>
        /// Starts every test as v2c with the public community and a 2-second timeout. The v3
        /// controls are off until a test enables them.
        /// </summary>
        static MibViewer Viewer()
        {
            MibViewer viewer = new MibViewer();
            Assert.NotEqual(IntPtr.Zero, viewer.Handle); // Invoke needs the window
            viewer.mibOps.loadMibModules(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Mibs", "SNMPUI-TEST-MIB.mib"), new ArrayList());
            viewer.HostTextBox.Text = "127.0.0.1";
            viewer.PortTextBox.Text = "16100";
            viewer.CommunityTextBox.Text = "public";
            viewer.TimeoutTextBox.Text = "2";
            viewer.MaxRepTextBox.Text = "5";
            viewer.EnableCheckBox.Checked = false;
            viewer.V2RadioButton.Checked = true;
            return viewer;
        }

        static void Wait(Func<bool> done)
        {
            // Checks every 10 ms for up to 10 seconds, and DoEvents lets results posted through
            // Invoke reach the controls. On timeout it returns without failing, so the following
            // assertions report.
            for (DateTime end = DateTime.Now.AddSeconds(10); !done() && DateTime.Now < end; Thread.Sleep(10))
            {
                Application.DoEvents();
            }
        }

        [Fact]
        public void GetWalkAndEmptySet()
        {
            MibViewer viewer = Viewer();
            viewer.CurrentNode = viewer.mibOps.getMibNode("uiDescr");
            viewer.GetButton_Click(null, null);
            Wait(() => viewer.PendingRequests == 0);
            viewer.CurrentNode = viewer.mibOps.getMibNode("uiSystem");
            viewer.WalkButton_Click(null, null);
            Wait(() => viewer.PendingRequests == 0);
            Assert.Equal("uiDescr.0 = MibReader test agent", viewer.ResultTree.Nodes[0].Text);
            Assert.Equal("uiSystem.4.0 = test@localhost", viewer.ResultTree.Nodes[4].Text);
            viewer.DetailsGrid.Rows.Add("Value", "");
            // The empty value is refused before any request is sent, and the same message is shown
            // in the status label.
            viewer.SetButton_Click(null, null);
            Assert.Equal(HelpAboutDialog.ValueEmptyMessage, viewer.StatusLabel.Text);
            viewer.DetailsGrid.Rows[0].Cells[1].Value = "Zürich";
            viewer.CommunityTextBox.Text = "private";
            // With no node selected, the OID comes from OidTextBox. "private" is the community
            // that allows writing.
            viewer.CurrentNode = null;
            viewer.OidTextBox.Text = "1.3.6.1.2.1.1.6.0";
            viewer.SetButton_Click(null, null);
            Wait(() => viewer.PendingRequests == 0);
            // The result of the set is appended as the last node of the result tree, shown by name
            // through the loaded MIB.
            Assert.Equal("uiSystem.6.0 = Zürich", viewer.ResultTree.Nodes[viewer.ResultTree.Nodes.Count - 1].Text);
        }

        [Fact]
        public void V3ConnectFindsTheEngineAndReportsAWrongPassword()
        {
            MibViewer viewer = Viewer();
            viewer.EnableCheckBox.Checked = true;
            viewer.UserNameTextBox.Text = "mibuser";
            viewer.AuthPassTextBox.Text = "mibauthpass";
            viewer.PrivPassTextBox.Text = "mibprivpass";
            viewer.AuthPrivCheckBox.Checked = true;
            viewer.AuthCheckBox.Checked = false;
            // Connect runs the v3 discovery, which fills EngineIdTextBox and sets IsConnected.
            viewer.ConnectButton_Click(null, null);
            Wait(() => viewer.PendingRequests == 0);
            Assert.True(viewer.IsConnected);
            Assert.NotEqual("", viewer.EngineIdTextBox.Text);
            viewer.AuthPassTextBox.Text = "wrongpass";
            // A second Connect with a bad auth password reports the agent's usmStatsWrongDigests
            // counter in the status label.
            viewer.ConnectButton_Click(null, null);
            Wait(() => viewer.PendingRequests == 0);
            Assert.Contains("usmStatsWrongDigests", viewer.StatusLabel.Text);
        }

        [Fact]
        public void FullLogIsMailed()
        {
            // Port 0 lets the system pick the SMTP port, which is read back from LocalEndpoint.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            string mail = "";
            Thread server = new Thread(() =>
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    StreamReader reader = new StreamReader(client.GetStream());
                    StreamWriter writer = new StreamWriter(client.GetStream()) { AutoFlush = true };
                    writer.Write("220 test\r\n");
                    bool data = false;
                    // Reads lines until QUIT or the end of the stream, and every other line is
                    // added to mail. For example, EHLO gets 250, DATA gets 354, body lines get no
                    // reply, and the closing "." gets 250 again.
                    for (string line; (line = reader.ReadLine() ?? "QUIT") != "QUIT"; mail += line + "\n")
                    {
                        if (!data || line == ".")
                        {
                            // Assigns data here. The comparison turns DATA mode on, and the "."
                            // line resets it to false because it is not "DATA".
                            writer.Write((data = line == "DATA") ? "354 go\r\n" : "250 ok\r\n");
                        }
                    }
                    writer.Write("221 bye\r\n");
                }
            });
            server.Start();
            MibViewer viewer = Viewer();
            string path = Path.GetTempFileName();
            viewer.LogPathTextBox.Text = path;
            // The log size limit is set to 1, so the 1100-character entry pushes the log past it.
            // The log is then mailed and deleted, which is why the file must be gone.
            viewer.LogSizeTextBox.Text = "1";
            viewer.SmtpTextBox.Text = "127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
            viewer.FromTextBox.Text = "log@localhost";
            viewer.RecipientTextBox.Text = "admin@localhost";
            viewer.SubjectTextBox.Text = "MibReader log";
            viewer.Log("first");
            viewer.Log(new string('x', 1100));
            // Waits up to 10 seconds for the client's QUIT to end the server thread before reading
            // mail.
            server.Join(10000);
            listener.Stop();
            Assert.False(File.Exists(path));
            Assert.Contains("Subject: MibReader log", mail);
            Assert.Contains(Path.GetFileName(path), mail);
        }

        [Fact]
        public void TrapsShowAsFilteredRows()
        {
            MibViewer viewer = Viewer();
            // Reserves and releases a port so the viewer's trap listener can bind it.
            UdpClient probe = new UdpClient(0);
            int port = ((IPEndPoint)probe.Client.LocalEndPoint).Port;
            probe.Close();
            viewer.PortMaskedBox.Text = port.ToString();
            // The first click starts listening for traps, and the click after the wait stops it.
            viewer.TrapMenuItem_Click(null, null);
            foreach (string trap in new[] { "1", "2" })
            {
                // Sends two v2c traps whose trap OIDs end in .1 and .2, each carrying sysDescr.0
                // set to "hello".
                Process.Start(new ProcessStartInfo("snmptrap", "-v 2c -c public 127.0.0.1:" + port + " 0 1.3.6.1.4.1.99999." + trap + " 1.3.6.1.2.1.1.1.0 s hello") { UseShellExecute = false }).WaitForExit();
            }
            Wait(() => viewer.DataTable.Rows.Count == 2);
            viewer.TrapMenuItem_Click(null, null);
            // The trap OID ending in .1 resolves through the loaded MIB to uiAlarm, and its
            // bindings are shown by name.
            Assert.Equal("uiAlarm", viewer.DataTable.Rows[0]["Trap"]);
            Assert.Contains("uiDescr.0 = hello", (string)viewer.DataTable.Rows[0]["Variables"]);
            viewer.FilterTextBox.Text = "Alarm";
            viewer.FilterButton_Click(null, null);
            // Filtering acts on the table's DefaultView. Only one of the two rows matches "Alarm",
            // while the table itself keeps both rows.
            Assert.Equal(1, viewer.DataTable.DefaultView.Count);
        }
    }
}
