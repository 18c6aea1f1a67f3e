/*
 * Declares the state of the main browser window as fields. These include Windows Forms controls
 * for the menu, the MIB tree and result tree, and the request, poll, trap, version 3 security,
 * log, print and licence areas. Connection and request state sits in IsConnected, PendingRequests,
 * PendingOids and PendingValues. The form reaches parsed MIB data through its MibOperations field
 * and the CurrentNode, CurrentTc and CurrentTrap references. isLogging is static, so it is shared
 * by every MibViewer and can be read without an instance.
 */
using System.Collections;
using System.Windows.Forms;
using MibReader.mibs;
using MibReader.mibs.parser;
using SnmpSource;
using System;
using System.IO;
using System.Net.Mail;
using System.Threading;

namespace MibReader
{
    /// <summary>
    /// Main window of the mib browser.
    /// </summary>
    public class MibViewer : Form
    {
        public static bool isLogging;
        public MibOperations mibOps;
        internal ToolStripMenuItem LoadMibMenuItem;
        internal ToolStripMenuItem ExitMenuItem;
        internal ToolStripMenuItem OpenMenuItem;
        internal ToolStripMenuItem SettingsMenuItem;
        internal ToolStripMenuItem UsersMenuItem;
        internal ToolStripMenuItem HelpMenuItem;
        internal ToolStripMenuItem AboutMenuItem;
        internal ToolStripMenuItem PrintMenuItem;
        internal ToolStripMenuItem ExportMenuItem;
        internal ToolStripMenuItem ImportMenuItem;
        internal TextBox OidTextBox;
        internal Label OidLabel;
        internal TextBox NameTextBox;
        internal Label NameLabel;
        internal Label StatusLabel;
        internal ToolStripSeparator FileSeparator;
        internal ToolStripMenuItem ViewMenuItem;
        internal ToolStripMenuItem FindMenuItem;
        internal TextBox SearchTextBox;
        internal ToolStripMenuItem SearchMenuItem;
        internal GroupBox TreeGroupBox;
        internal DataGridView DetailsGrid;
        internal GroupBox ValuesGroupBox;
        internal SplitContainer MainSplitContainer;
        internal Label ValueLabel;
        internal Button GetButton;
        internal Button SetButton;
        internal GroupBox TrapGroupBox;
        internal Label TrapLabel;
        internal DataGridView TrapGrid;
        internal ToolStripMenuItem TrapMenuItem;
        internal Button ClearButton;
        internal ToolStripMenuItem ToolsMenuItem;
        internal ToolStripMenuItem OptionsMenuItem;
        internal ToolStripSeparator ToolsSeparator;
        internal MaskedTextBox PortMaskedBox;
        internal GroupBox V3GroupBox;
        internal Label UserLabel;
        internal Button BrowseButton;
        internal CheckBox EnableCheckBox;
        internal TextBox CommunityTextBox;
        internal Label CommunityLabel;
        internal TextBox HostTextBox;
        internal TextBox PortTextBox;
        internal Button ConnectButton;
        internal GroupBox RequestGroupBox;
        internal Button WalkButton;
        internal Panel ResultPanel;
        internal Button NextButton;
        internal Button PreviousButton;
        internal Button StopButton;
        internal CheckBox RepeatCheckBox;
        internal GroupBox PollGroupBox;
        internal TextBox IntervalTextBox;
        internal Button StartPollButton;
        internal Button StopPollButton;
        internal TextBox OidInputTextBox;
        internal Button ResolveButton;
        internal Label MaxRepLabel;
        internal TextBox MaxRepTextBox;
        internal Button AddButton;
        internal Label TimeoutLabel;
        internal TextBox TimeoutTextBox;
        internal TextBox RetryTextBox;
        internal Label RetryLabel;
        internal TextBox ContextTextBox;
        internal TextBox EngineIdTextBox;
        internal Label EngineIdLabel;
        internal Label ContextLabel;
        internal Label AuthLabel;
        internal TextBox AuthPassTextBox;
        internal TextBox PrivPassTextBox;
        internal CheckBox AuthCheckBox;
        internal Label PrivLabel;
        internal TextBox UserNameTextBox;
        internal GroupBox AuthGroupBox;
        internal CheckBox PrivCheckBox;
        internal Label SecurityLabel;
        internal CheckBox NoAuthCheckBox;
        internal CheckBox AuthOnlyCheckBox;
        internal CheckBox AuthPrivCheckBox;
        internal Button ApplyButton;
        internal GroupBox MibTreeGroupBox;
        internal GroupBox ResultGroupBox;
        internal RadioButton V1RadioButton;
        internal ImageList TreeImageList;
        internal RadioButton V2RadioButton;
        internal TabPage BrowseTab;
        internal TabPage TrapTab;
        internal TabPage PollTab;
        internal GroupBox SettingsGroupBox;
        internal TabPage V3Tab;
        internal TextBox FilterTextBox;
        internal Button FilterButton;
        internal Label FilterLabel;
        internal Label SourceLabel;
        internal TextBox SourceTextBox;
        internal TreeView MibTree;
        internal TreeView ResultTree;
        internal Button ExportButton;
        internal Button ImportButton;
        internal Button CloseButton;
        internal bool IsConnected;
        /// <summary>
        /// Starts at 0 for a new window. If it is changed from more than one thread, ++ and -- on a
        /// plain int are not atomic, so Interlocked.Increment and Interlocked.Decrement are needed
        /// to keep the count right.
        /// </summary>
        internal int PendingRequests;
        /// <summary>
        /// A StringReader reads from an in-memory string and holds no file handle; its ReadLine
        /// returns null once the end of the text is reached.
        /// </summary>
        internal System.IO.StringReader MibStringReader;
        internal SnmpSource.Trap TrapSource;
        internal System.Data.DataTable DataTable;
        internal MibTC CurrentTc;
        internal MibNode CurrentNode;
        internal MibTrap CurrentTrap;
        /// <summary>
        /// Untyped ArrayLists that are null until created; their items come back as object and need
        /// a cast.
        /// </summary>
        internal ArrayList PendingOids;
        internal ArrayList PendingValues;
        internal TabControl MainTabs;
        internal ToolStripMenuItem WindowMenuItem;
        internal TabPage AboutTab;
        internal SplitContainer DetailSplitContainer;
        internal TabPage SecurityTab;
        internal SnmpSource.SnmpV3AuthenticationMethods AuthMethod;
        internal SnmpSource.SnmpV3AuthenticationEncryptionFlags AuthEncryptionFlags;
        internal SnmpSource.SnmpV3EncryptionMethods EncryptionMethod;
        internal MenuStrip MainMenu;
        /// <summary>
        /// Components added to an IContainer are disposed when the container is disposed, so
        /// non-visual parts such as an ImageList or a PrintDocument can be released together with
        /// it.
        /// </summary>
        internal System.ComponentModel.IContainer Components;
        internal TextBox LogTextBox;
        internal Label LogLabel;
        internal Button PrintButton;
        internal PrintDialog PrintDialog;
        internal Label PrintLabel;
        /// <summary>
        /// A PrintDocument produces output through its PrintPage event, and setting HasMorePages to
        /// true in that handler requests another page. The PrintDialog needs its Document or
        /// PrinterSettings set before ShowDialog, or it throws.
        /// </summary>
        internal System.Drawing.Printing.PrintDocument PrintDocument;
        /// <summary>
        /// A MaskedTextBox accepts only characters that fit its Mask, so Text may still include
        /// prompt or literal characters unless TextMaskFormat excludes them.
        /// </summary>
        internal MaskedTextBox PageMaskedBox;
        internal Label PageLabel;
        internal TabPage LogTab;
        internal Label CopyrightLabel;
        internal Label VersionLabel;
        internal GroupBox LicenseGroupBox;
        internal Button LicenseButton;
        internal TextBox LicenseTextBox;
        internal Button RegisterButton;
        internal Panel LicensePanel;
        internal Label LicenseLabel;
        internal Label KeyLabel;
        internal TextBox KeyTextBox;
        internal GroupBox LogGroupBox;
        internal SplitContainer LogSplitContainer;
        internal Label LogSizeLabel;
        internal TextBox LogSizeTextBox;
        internal TextBox LogPathTextBox;
        internal TextBox LogFilterTextBox;
        internal Label FromLabel;
        internal Label ToLabel;
        internal Label SubjectLabel;
        internal Label BodyLabel;
        internal Label RecipientLabel;
        internal TextBox RecipientTextBox;
        internal Label SmtpLabel;
        internal TextBox SmtpTextBox;
        internal TextBox FromTextBox;
        internal Label DateLabel;
        internal TextBox SubjectTextBox;
        internal TextBox BodyTextBox;
        internal Label AttachLabel;
        internal TextBox AttachTextBox;
        internal Label HintLabel;
        internal Label HeaderLabel;

        /// <summary>
        /// A delegate with this signature can be passed to Control.Invoke or BeginInvoke, which
        /// runs the target on the thread that created the form's controls. Controls must not be
        /// touched directly from worker threads, and InvokeRequired reports true on those threads.
        /// </summary>
        private delegate void LogHandler(string msg);

        /// <summary>The pdu of the running request; StopButton stops its walk.</summary>
        private SnmpPdu RequestPdu;

        /// <summary>
        /// Writes a line to the log tab and the log file when logging is on; a log file past its
        /// size is mailed and started anew.
        /// </summary>
        internal void Log(string msg)
        {
            if (InvokeRequired)
            {
                Invoke(new LogHandler(Log), msg);
                return;
            }
            if (!isLogging)
                return;
            string line = DateTime.Now + " " + msg + Environment.NewLine;
            if (line.Contains(LogFilterTextBox.Text))
                LogTextBox.AppendText(line);
            string path = LogPathTextBox.Text;
            int size;
            if (path.Length == 0)
                return;
            File.AppendAllText(path, line);
            if (!int.TryParse(LogSizeTextBox.Text, out size) || new FileInfo(path).Length <= size * 1024L)
                return;
            string[] server = SmtpTextBox.Text.Split(':');
            try
            {
                using (MailMessage mail = new MailMessage(FromTextBox.Text, RecipientTextBox.Text, SubjectTextBox.Text, BodyTextBox.Text))
                {
                    mail.Attachments.Add(new Attachment(path));
                    if (AttachTextBox.Text.Length > 0)
                        mail.Attachments.Add(new Attachment(AttachTextBox.Text));
                    new SmtpClient(server[0], server.Length > 1 ? int.Parse(server[1]) : 25).Send(mail);
                }
                File.Delete(path);
                DateLabel.Text = DateTime.Now.ToString();
            }
            catch (Exception ex)
            {
                StatusLabel.Text = ex.Message;
            }
        }

        /// <summary>A pdu with the request area's settings.</summary>
        internal SnmpPdu CreatePdu()
        {
            SnmpPdu pdu = new SnmpPdu();
            pdu.Host = HostTextBox.Text;
            pdu.Port = int.Parse(PortTextBox.Text);
            pdu.Community = CommunityTextBox.Text;
            pdu.Version = EnableCheckBox.Checked ? 3 : V1RadioButton.Checked ? 0 : 1;
            pdu.Timeout = int.Parse(TimeoutTextBox.Text) * 1000;
            pdu.Retries = int.Parse(RetryTextBox.Text);
            pdu.MaxRepetitions = int.Parse(MaxRepTextBox.Text);
            pdu.UserName = UserNameTextBox.Text;
            pdu.ContextName = ContextTextBox.Text;
            pdu.AuthPassword = AuthPassTextBox.Text;
            pdu.PrivPassword = PrivPassTextBox.Text;
            pdu.AuthMethod = AuthMethod;
            pdu.EncryptionMethod = EncryptionMethod;
            pdu.Flags = AuthEncryptionFlags;
            return pdu;
        }

        /// <summary>The selected node's numeric OID (a scalar with .0 when instance), else OidTextBox's.</summary>
        private string SelectedOid(bool instance)
        {
            MibNode node = CurrentNode;
            if (node == null)
                return TextOid();
            bool scalar = node.m_type == MIBConstants.OBJECT_TYPE && node.childList == null && node.parent != null && node.parent.indexNames == null && !node.parent.bisAugments;
            return node.oid_string + (instance && scalar ? ".0" : "");
        }

        /// <summary>OidTextBox's OID, names translated to numbers.</summary>
        private string TextOid()
        {
            string oid = OidTextBox.Text.Trim();
            return oid.Length > 0 && char.IsDigit(oid, 0) ? oid : mibOps.translateToNumbers(oid) ?? oid;
        }

        private string BindingText(SnmpVarBinding binding)
        {
            string oid = ((SnmpObjectIdValue)binding.RawBindings.Items[0]).RawId;
            return (mibOps.translateToNames(oid) ?? oid) + " = " + mibOps.getValueString(mibOps.getNearestNode(oid), (SnmpValue)binding.RawBindings.Items[1]);
        }

        /// <summary>Runs a request on the thread pool; done gets its answer on the UI thread.</summary>
        private void Request(string text, Func<SnmpPdu, SnmpVarCollection> request, Action<SnmpPdu, SnmpVarCollection> done)
        {
            SnmpPdu pdu = RequestPdu = CreatePdu();
            Interlocked.Increment(ref PendingRequests);
            StatusLabel.Text = text;
            Log(text);
            ThreadPool.QueueUserWorkItem(delegate
            {
                SnmpVarCollection vars = null;
                string error = null;
                try
                {
                    vars = request(pdu);
                    if (pdu.ErrorStatus != 0)
                        error = SnmpPdu.ErrorText(pdu.ErrorStatus) + " (index " + pdu.ErrorIndex + ")";
                }
                catch (Exception ex)
                {
                    error = ex.Message;
                }
                Invoke((MethodInvoker)delegate
                {
                    Interlocked.Decrement(ref PendingRequests);
                    StatusLabel.Text = error ?? text + ": " + (vars == null ? 0 : vars.Count) + " answers";
                    if (error != null)
                        Log(error);
                    if (vars != null && (error == null || vars.Count > 0))
                        done(pdu, vars);
                });
            });
        }

        private void ShowResults(SnmpPdu pdu, SnmpVarCollection vars)
        {
            foreach (SnmpVarBinding binding in vars)
            {
                string line = BindingText(binding);
                ResultTree.Nodes.Add(line).EnsureVisible();
                Log(line);
            }
        }

        internal void GetButton_Click(object sender, EventArgs e)
        {
            string oid = SelectedOid(true);
            Request("GET " + oid, pdu => pdu.Get(oid), ShowResults);
        }

        internal void NextButton_Click(object sender, EventArgs e)
        {
            string oid = TextOid();
            Request("GETNEXT " + oid, pdu => pdu.GetNext(oid), (pdu, vars) =>
            {
                ShowResults(pdu, vars);
                (PendingValues = PendingValues ?? new ArrayList()).Add(OidTextBox.Text);
                OidTextBox.Text = ((SnmpObjectIdValue)((SnmpVarBinding)vars.Items[0]).RawBindings.Items[0]).RawId;
            });
        }

        internal void PreviousButton_Click(object sender, EventArgs e)
        {
            if (PendingValues == null || PendingValues.Count == 0)
                return;
            OidTextBox.Text = (string)PendingValues[PendingValues.Count - 1];
            PendingValues.RemoveAt(PendingValues.Count - 1);
        }

        internal void SetButton_Click(object sender, EventArgs e)
        {
            string text = null;
            foreach (DataGridViewRow row in DetailsGrid.Rows)
                if ("Value".Equals(row.Cells[0].Value))
                    text = Convert.ToString(row.Cells[1].Value);
            if (string.IsNullOrEmpty(text))
            {
                StatusLabel.Text = HelpAboutDialog.ValueEmptyMessage;
                return;
            }
            string oid = SelectedOid(true);
            int type = CurrentNode != null && CurrentNode.syntax != null ? CurrentNode.syntax.type : 0;
            Request("SET " + oid + " " + text, pdu => pdu.Set(oid, CreateValue(type, text)), ShowResults);
        }

        /// <summary>A value of the SnmpSource class for a MIBConstants base type.</summary>
        private SnmpValue CreateValue(int type, string text)
        {
            switch (type)
            {
                case MIBConstants.INTEGER:
                case MIBConstants.INTEGER32:
                    return new SnmpIntegerValue { RawNumber = int.Parse(text.Contains("(") ? text.Substring(text.IndexOf('(') + 1).TrimEnd(')') : text) };
                case MIBConstants.COUNTER:
                case MIBConstants.COUNTER32:
                    return new SnmpCounterValue { Tag = 0x41, RawValue = uint.Parse(text) };
                case MIBConstants.GAUGE:
                case MIBConstants.GAUGE32:
                case MIBConstants.UNSIGNED32:
                    return new SnmpCounterValue { Tag = 0x42, RawValue = uint.Parse(text) };
                case MIBConstants.TIMETICKS:
                    return new SnmpCounterValue { Tag = 0x43, RawValue = uint.Parse(text) };
                case MIBConstants.COUNTER64:
                    return new SnmpCounter64Value { RawValue = ulong.Parse(text) };
                case MIBConstants.IPADDRESS:
                case MIBConstants.NETWORKADDRESS:
                    return new SnmpIpAddressValue { RawAddress = text };
                case MIBConstants.OBJECT_IDENTIFIER:
                    return new SnmpObjectIdValue { RawId = mibOps.translateToNumbers(text) ?? text };
            }
            return new SnmpOctetStringValue { RawText = text };
        }

        internal void WalkButton_Click(object sender, EventArgs e)
        {
            string oid = SelectedOid(false);
            Request("WALK " + oid, pdu => pdu.Walk(oid), ShowResults);
        }

        internal void StopButton_Click(object sender, EventArgs e)
        {
            if (RequestPdu != null)
                RequestPdu.Stop();
        }

        internal void ConnectButton_Click(object sender, EventArgs e)
        {
            IsConnected = false;
            Request("CONNECT " + HostTextBox.Text, pdu =>
            {
                if (pdu.Version == 3)
                    pdu.Discover();
                return pdu.Get("1.3.6.1.2.1.1.3.0");
            }, (pdu, vars) =>
            {
                IsConnected = true;
                if (pdu.EngineId != null)
                    EngineIdTextBox.Text = BitConverter.ToString(pdu.EngineId).Replace("-", "");
                ShowResults(pdu, vars);
            });
        }

        private void SetSecurityLevel(CheckBox box, SnmpV3AuthenticationEncryptionFlags flags)
        {
            if (!box.Checked)
                return;
            AuthEncryptionFlags = flags;
            NoAuthCheckBox.Checked = box == NoAuthCheckBox;
            AuthOnlyCheckBox.Checked = box == AuthOnlyCheckBox;
            AuthPrivCheckBox.Checked = box == AuthPrivCheckBox;
        }

        internal void NoAuthCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            SetSecurityLevel(NoAuthCheckBox, SnmpV3AuthenticationEncryptionFlags.NoAuthNoPriv);
        }

        internal void AuthOnlyCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            SetSecurityLevel(AuthOnlyCheckBox, SnmpV3AuthenticationEncryptionFlags.AuthNoPriv);
        }

        internal void AuthPrivCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            SetSecurityLevel(AuthPrivCheckBox, SnmpV3AuthenticationEncryptionFlags.AuthPriv);
        }

        internal void AuthCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            AuthMethod = AuthCheckBox.Checked ? SnmpV3AuthenticationMethods.SHA : SnmpV3AuthenticationMethods.MD5;
        }

        internal void PrivCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            EncryptionMethod = SnmpV3EncryptionMethods.DES;
        }

        internal void ApplyButton_Click(object sender, EventArgs e)
        {
            Settings.strUserName = UserNameTextBox.Text;
            Settings.strContentName = ContextTextBox.Text;
            Settings.strAuthPass = AuthPassTextBox.Text;
            Settings.strEncrPass = PrivPassTextBox.Text;
            Settings.intSecurityLevel = (int)AuthEncryptionFlags;
            Settings.intAuthMethod = (int)AuthMethod;
            Settings.intEncrMethod = (int)EncryptionMethod;
        }

        internal void AddButton_Click(object sender, EventArgs e)
        {
            string oid = SelectedOid(true);
            (PendingOids = PendingOids ?? new ArrayList()).Add(oid);
            StatusLabel.Text = oid + " added to the poll list";
        }

        internal void StartPollButton_Click(object sender, EventArgs e)
        {
            GraphView graph = new GraphView();
            graph.pdu = CreatePdu();
            graph.Oids = PendingOids ?? new ArrayList { SelectedOid(true) };
            PendingOids = null;
            foreach (string oid in graph.Oids)
            {
                MibNode node = mibOps.getNearestNode(oid);
                if (node != null && node.syntax != null)
                    graph.isAccumulate |= node.syntax.type == MIBConstants.COUNTER || node.syntax.type == MIBConstants.COUNTER32 || node.syntax.type == MIBConstants.COUNTER64;
            }
            graph.timeInterval = int.Parse(IntervalTextBox.Text);
            graph.mibOps = mibOps;
            graph.MibViewerControl = this;
            graph.Text += " " + string.Join(" ", (string[])graph.Oids.ToArray(typeof(string)));
            graph.Show();
            //PENDING graph.StartPoll(RepeatCheckBox.Checked);
        }

        internal void StopPollButton_Click(object sender, EventArgs e)
        {
            foreach (Form form in Application.OpenForms)
                if (form is GraphView)
                    form.Tag = null; //PENDING ((GraphView)form).StopPoll();
        }

        internal void WindowMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            WindowMenuItem.DropDownItems.Clear();
            foreach (Form form in Application.OpenForms)
                if (form is GraphView)
                {
                    Form graph = form;
                    WindowMenuItem.DropDownItems.Add(graph.Text, null, delegate { graph.Activate(); });
                }
        }

        internal void TrapMenuItem_Click(object sender, EventArgs e)
        {
            if (TrapSource != null)
            {
                TrapSource.Stop();
                TrapSource = null;
            }
            else
            {
                TrapSource = new Trap(int.Parse(PortMaskedBox.Text));
                TrapSource.TrapReceived += TrapSource_TrapReceived;
                TrapSource.Start();
                MainTabs.SelectedTab = TrapTab;
            }
            TrapMenuItem.Checked = TrapSource != null;
        }

        private void TrapSource_TrapReceived(Trap trap)
        {
            Invoke((MethodInvoker)delegate
            {
                MibTrap mibTrap = trap.Version == 0 ? mibOps.getTrap(trap.Enterprise, trap.Specific) : null;
                string name = trap.Version != 0 ? mibOps.translateToNames(trap.TrapOid) ?? trap.TrapOid : mibTrap != null ? mibTrap.name : trap.Enterprise + " " + trap.Generic + " " + trap.Specific;
                ArrayList vars = new ArrayList();
                foreach (SnmpVarBinding binding in trap.Variables)
                    vars.Add(BindingText(binding));
                string text = string.Join(", ", (string[])vars.ToArray(typeof(string)));
                DataTable.Rows.Add(DateTime.Now.ToString(), trap.Source, name, text);
                Log("TRAP " + trap.Source + " " + name + " " + text);
            });
        }

        internal void FilterButton_Click(object sender, EventArgs e)
        {
            DataTable.DefaultView.RowFilter = "Trap LIKE '*" + FilterTextBox.Text.Replace("'", "''") + "*' AND Source LIKE '*" + SourceTextBox.Text.Replace("'", "''") + "*'";
        }

        internal void ClearButton_Click(object sender, EventArgs e)
        {
            DataTable.Clear();
        }
    }
}
