/*
 * Declares the state of the main browser window as fields. These include Windows Forms controls
 * for the menu, the MIB tree and result tree, and the request, poll, trap, version 3 security,
 * log, print and licence areas. Connection and request state sits in IsConnected, PendingRequests,
 * PendingOids and PendingValues. The form reaches parsed MIB data through its MibOperations field
 * and the CurrentNode, CurrentTc and CurrentTrap references. isLogging is static, so it is shared
 * by every MibViewer and can be read without an instance.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using MibReader.mibs;
using MibReader.mibs.parser;
using SnmpSource;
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
        public static bool isLogging = true;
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

        public MibViewer()
        {
            InitializeComponent();
            License license;
            LicenseManager.IsValid(typeof(MibViewerLic), this, out license);
            ShowLicense(license);
            mibOps = new MibOperations();
            LoadRequestFields();
            DataTable = new System.Data.DataTable("Traps");
            foreach (string column in new string[] { "Time", "Source", "Trap", "Variables" })
            {
                DataTable.Columns.Add(column);
            }
            TrapGrid.DataSource = DataTable;
        }

        private void InitializeComponent()
        {
            this.Components = new System.ComponentModel.Container();
            this.ClientSize = new System.Drawing.Size(1000, 720);
            this.LoadMibMenuItem = Item("&Load MIB...", this.LoadMibMenuItem_Click);
            this.OpenMenuItem = Item("&Open folder...", this.OpenMenuItem_Click);
            this.FileSeparator = new ToolStripSeparator();
            this.PrintMenuItem = Item("&Print...", this.PrintButton_Click);
            this.ExportMenuItem = Item("&Export...", this.ExportButton_Click);
            this.ImportMenuItem = Item("&Import...", this.ImportButton_Click);
            this.ExitMenuItem = Item("E&xit", this.CloseButton_Click);
            this.FindMenuItem = Item("&Find next", this.FindMenuItem_Click);
            this.FindMenuItem.ShortcutKeys = Keys.F3;
            this.SearchMenuItem = Item("&Search", this.FindMenuItem_Click);
            this.SearchMenuItem.ShortcutKeys = Keys.Control | Keys.F;
            this.TrapMenuItem = Item("&Trap receiver", null);
            this.TrapMenuItem.Click += new System.EventHandler(this.TrapMenuItem_Click);
            this.ViewMenuItem = new ToolStripMenuItem("&View", null, this.FindMenuItem, this.SearchMenuItem, this.TrapMenuItem);
            this.SettingsMenuItem = Item("&Settings...", this.SettingsMenuItem_Click);
            this.OptionsMenuItem = Item("&Options...", this.SettingsMenuItem_Click);
            this.ToolsSeparator = new ToolStripSeparator();
            this.UsersMenuItem = Item("&Users...", this.UsersMenuItem_Click);
            this.ToolsMenuItem = new ToolStripMenuItem("&Tools", null, this.SettingsMenuItem, this.OptionsMenuItem, this.ToolsSeparator, this.UsersMenuItem);
            this.WindowMenuItem = Item("&Window", null);
            this.WindowMenuItem.DropDownOpening += new System.EventHandler(this.WindowMenuItem_DropDownOpening);
            this.WindowMenuItem_DropDownOpening(null, null);
            this.HelpMenuItem = Item("&Help", this.HelpMenuItem_Click);
            this.AboutMenuItem = Item("&About...", this.AboutMenuItem_Click);
            this.MainMenu = new MenuStrip();
            this.MainMenu.Items.AddRange(new ToolStripItem[] { new ToolStripMenuItem("&File", null, this.LoadMibMenuItem, this.OpenMenuItem, this.FileSeparator, this.PrintMenuItem, this.ExportMenuItem, this.ImportMenuItem, this.ExitMenuItem), this.ViewMenuItem, this.ToolsMenuItem, this.WindowMenuItem, new ToolStripMenuItem("&Help", null, this.HelpMenuItem, this.AboutMenuItem) });

            this.MainTabs = Settings.Fill(this, new TabControl(), DockStyle.Fill);
            this.StatusLabel = Settings.Fill(this, new Label(), DockStyle.Bottom, "Ready");
            this.Controls.Add(this.MainMenu);
            this.MainMenuStrip = this.MainMenu;
            this.BrowseTab = Tab("Browse");
            this.TrapTab = Tab("Traps");
            this.PollTab = Tab("Poll");
            this.V3Tab = Tab("SNMPv3");
            this.SecurityTab = Tab("Security");
            this.LogTab = Tab("Log");
            this.AboutTab = Tab("About");

            // Browse tab: request area on top, MIB tree left, node details and results right.
            this.MainSplitContainer = Settings.Fill(this.BrowseTab, new SplitContainer(), DockStyle.Fill);
            this.RequestGroupBox = Settings.Fill(this.BrowseTab, new GroupBox(), DockStyle.Top, "Agent (host, port)");
            this.RequestGroupBox.Height = 70;
            this.HostTextBox = Settings.Place(this.RequestGroupBox, new TextBox(), null, 10, 30, 140);
            this.PortTextBox = Settings.Place(this.RequestGroupBox, new TextBox(), null, 155, 30, 50);
            this.CommunityLabel = Settings.Place(this.RequestGroupBox, new Label(), "Community:", 215, 33, 75);
            this.CommunityTextBox = Settings.Place(this.RequestGroupBox, new TextBox(), null, 290, 30, 100);
            this.V1RadioButton = Settings.Place(this.RequestGroupBox, new RadioButton(), "v1", 400, 30, 45);
            this.V2RadioButton = Settings.Place(this.RequestGroupBox, new RadioButton(), "v2c", 445, 30, 50);
            this.EnableCheckBox = Settings.Place(this.RequestGroupBox, new CheckBox(), "v3", 500, 30, 45);
            this.ConnectButton = Settings.Place(this.RequestGroupBox, new Button(), "Connect", 550, 29, 80);
            this.ConnectButton.Click += new System.EventHandler(this.ConnectButton_Click);
            this.SettingsGroupBox = Settings.Fill(this.RequestGroupBox, new GroupBox(), DockStyle.Right, "Request");
            this.SettingsGroupBox.Width = 350;
            this.TimeoutLabel = Settings.Place(this.SettingsGroupBox, new Label(), "Timeout:", 8, 19, 58);
            this.TimeoutTextBox = Settings.Place(this.SettingsGroupBox, new TextBox(), null, 66, 16, 35);
            this.RetryLabel = Settings.Place(this.SettingsGroupBox, new Label(), "Retries:", 110, 19, 52);
            this.RetryTextBox = Settings.Place(this.SettingsGroupBox, new TextBox(), null, 162, 16, 35);
            this.MaxRepLabel = Settings.Place(this.SettingsGroupBox, new Label(), "Max repetitions:", 205, 19, 102);
            this.MaxRepTextBox = Settings.Place(this.SettingsGroupBox, new TextBox(), null, 307, 16, 35);
            this.MainSplitContainer.FixedPanel = FixedPanel.Panel1;
            this.MibTreeGroupBox = Settings.Fill(this.MainSplitContainer.Panel1, new GroupBox(), DockStyle.Fill, "MIB tree");
            this.TreeImageList = new ImageList(this.Components);
            this.MibTree = Settings.Fill(this.MibTreeGroupBox, new TreeView(), DockStyle.Fill);
            this.MibTree.HideSelection = false;
            this.MibTree.AfterSelect += new TreeViewEventHandler(this.MibTree_AfterSelect);
            this.TreeGroupBox = Settings.Fill(this.MainSplitContainer.Panel1, new GroupBox(), DockStyle.Top, "Search (View > Find) / Resolve");
            this.TreeGroupBox.Height = 80;
            this.SearchTextBox = Settings.Place(this.TreeGroupBox, new TextBox(), null, 8, 20, 210);
            this.OidInputTextBox = Settings.Place(this.TreeGroupBox, new TextBox(), null, 8, 48, 210);
            this.ResolveButton = Settings.Place(this.TreeGroupBox, new Button(), "Resolve", 224, 47, 80);
            this.ResolveButton.Click += new System.EventHandler(this.ResolveButton_Click);
            this.DetailSplitContainer = Settings.Fill(this.MainSplitContainer.Panel2, new SplitContainer(), DockStyle.Fill);
            this.DetailSplitContainer.Orientation = Orientation.Horizontal;
            this.DetailSplitContainer.FixedPanel = FixedPanel.Panel1;
            this.ValuesGroupBox = Settings.Fill(this.DetailSplitContainer.Panel1, new GroupBox(), DockStyle.Fill, "Node");
            this.ValuesGroupBox.Padding = new Padding(3, 48, 3, 3);
            this.DetailsGrid = Settings.Fill(this.ValuesGroupBox, new DataGridView(), DockStyle.Fill);
            this.DetailsGrid.Columns.Add("Name", "Name");
            this.DetailsGrid.Columns.Add("Value", "Value");
            this.DetailsGrid.Columns[0].ReadOnly = true;
            this.DetailsGrid.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.DetailsGrid.AllowUserToAddRows = false;
            this.DetailsGrid.RowHeadersVisible = false;
            this.OidLabel = Settings.Place(this.ValuesGroupBox, new Label(), "OID:", 8, 23, 35);
            this.OidTextBox = Settings.Place(this.ValuesGroupBox, new TextBox(), null, 43, 20, 210);
            this.NameLabel = Settings.Place(this.ValuesGroupBox, new Label(), "Name:", 260, 23, 45);
            this.NameTextBox = Settings.Place(this.ValuesGroupBox, new TextBox(), null, 305, 20, 150);
            this.ValueLabel = Settings.Place(this.ValuesGroupBox, new Label(), "Value: edit the last row; Set sends it", 465, 23, 200);
            this.ResultGroupBox = Settings.Fill(this.DetailSplitContainer.Panel2, new GroupBox(), DockStyle.Fill, "Results");
            this.ResultTree = Settings.Fill(this.ResultGroupBox, new TreeView(), DockStyle.Fill);
            this.ResultPanel = Settings.Fill(this.ResultGroupBox, new Panel(), DockStyle.Top);
            this.ResultPanel.Height = 62;
            this.GetButton = Settings.Place(this.ResultPanel, new Button(), "Get", 3, 3, 75);
            this.GetButton.Click += new System.EventHandler(this.GetButton_Click);
            this.NextButton = Settings.Place(this.ResultPanel, new Button(), "Next", 81, 3, 75);
            this.NextButton.Click += new System.EventHandler(this.NextButton_Click);
            this.PreviousButton = Settings.Place(this.ResultPanel, new Button(), "Previous", 159, 3, 75);
            this.PreviousButton.Click += new System.EventHandler(this.PreviousButton_Click);
            this.SetButton = Settings.Place(this.ResultPanel, new Button(), "Set", 237, 3, 75);
            this.SetButton.Click += new System.EventHandler(this.SetButton_Click);
            this.WalkButton = Settings.Place(this.ResultPanel, new Button(), "Walk", 315, 3, 75);
            this.WalkButton.Click += new System.EventHandler(this.WalkButton_Click);
            this.StopButton = Settings.Place(this.ResultPanel, new Button(), "Stop", 393, 3, 75);
            this.StopButton.Click += new System.EventHandler(this.StopButton_Click);
            this.PrintLabel = Settings.Place(this.ResultPanel, new Label(), "Print results:", 3, 36, 85);
            this.PageLabel = Settings.Place(this.ResultPanel, new Label(), "lines per page", 128, 36, 90);
            this.PageMaskedBox = Settings.Place(this.ResultPanel, new MaskedTextBox("000"), "50", 90, 33, 35);
            this.PageMaskedBox.TextMaskFormat = MaskFormat.ExcludePromptAndLiterals;
            this.PageMaskedBox.PromptChar = ' ';
            this.PrintButton = Settings.Place(this.ResultPanel, new Button(), "Print...", 220, 32, 75);
            this.PrintButton.Click += new System.EventHandler(this.PrintButton_Click);
            this.CloseButton = Settings.Place(this.ResultPanel, new Button(), "Close", 393, 32, 75);
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            this.PrintDocument = new System.Drawing.Printing.PrintDocument();
            this.PrintDocument.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.PrintDocument_BeginPrint);
            this.PrintDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.PrintDocument_PrintPage);
            this.PrintDialog = new PrintDialog();
            this.PrintDialog.Document = this.PrintDocument;

            // Trap tab
            this.TrapGroupBox = Settings.Fill(this.TrapTab, new GroupBox(), DockStyle.Fill, "Received traps");
            this.TrapGroupBox.Padding = new Padding(3, 50, 3, 3);
            this.TrapGrid = Settings.Fill(this.TrapGroupBox, new DataGridView(), DockStyle.Fill);
            this.TrapGrid.ReadOnly = true;
            this.TrapGrid.AllowUserToAddRows = false;
            this.TrapGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.TrapLabel = Settings.Place(this.TrapGroupBox, new Label(), "Port:", 8, 23, 38);
            this.PortMaskedBox = Settings.Place(this.TrapGroupBox, new MaskedTextBox("00000"), "162", 46, 20, 50);
            this.PortMaskedBox.TextMaskFormat = MaskFormat.ExcludePromptAndLiterals;
            this.PortMaskedBox.PromptChar = ' ';
            this.FilterLabel = Settings.Place(this.TrapGroupBox, new Label(), "Trap:", 110, 23, 38);
            this.FilterTextBox = Settings.Place(this.TrapGroupBox, new TextBox(), null, 148, 20, 140);
            this.SourceLabel = Settings.Place(this.TrapGroupBox, new Label(), "Source:", 298, 23, 50);
            this.SourceTextBox = Settings.Place(this.TrapGroupBox, new TextBox(), null, 348, 20, 110);
            this.FilterButton = Settings.Place(this.TrapGroupBox, new Button(), "Filter", 465, 19, 70);
            this.FilterButton.Click += new System.EventHandler(this.FilterButton_Click);
            this.ClearButton = Settings.Place(this.TrapGroupBox, new Button(), "Clear", 540, 19, 70);
            this.ClearButton.Click += new System.EventHandler(this.ClearButton_Click);
            this.ExportButton = Settings.Place(this.TrapGroupBox, new Button(), "Export...", 630, 19, 75);
            this.ExportButton.Click += new System.EventHandler(this.ExportButton_Click);
            this.ImportButton = Settings.Place(this.TrapGroupBox, new Button(), "Import...", 710, 19, 75);
            this.ImportButton.Click += new System.EventHandler(this.ImportButton_Click);

            // Poll tab
            this.PollGroupBox = Settings.Fill(this.PollTab, new GroupBox(), DockStyle.Fill, "Poll the current OID or the added ones into a graph");
            this.RepeatCheckBox = Settings.Place(this.PollGroupBox, new CheckBox(), "Repeat every (seconds):", 8, 25, 170);
            this.IntervalTextBox = Settings.Place(this.PollGroupBox, new TextBox(), "5", 180, 25, 45);
            this.AddButton = Settings.Place(this.PollGroupBox, new Button(), "Add OID", 240, 24, 80);
            this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
            this.StartPollButton = Settings.Place(this.PollGroupBox, new Button(), "Start", 325, 24, 80);
            this.StartPollButton.Click += new System.EventHandler(this.StartPollButton_Click);
            this.StopPollButton = Settings.Place(this.PollGroupBox, new Button(), "Stop", 410, 24, 80);
            this.StopPollButton.Click += new System.EventHandler(this.StopPollButton_Click);

            // SNMPv3 tab
            this.V3GroupBox = Settings.Fill(this.V3Tab, new GroupBox(), DockStyle.Fill, "SNMPv3 user");
            this.UserLabel = Settings.Place(this.V3GroupBox, new Label(), "User name:", 8, 28, 90);
            this.UserNameTextBox = Settings.Place(this.V3GroupBox, new TextBox(), null, 100, 25, 160);
            this.BrowseButton = Settings.Place(this.V3GroupBox, new Button(), "Users...", 270, 24, 80);
            this.BrowseButton.Click += new System.EventHandler(this.BrowseButton_Click);
            this.ContextLabel = Settings.Place(this.V3GroupBox, new Label(), "Context:", 8, 58, 90);
            this.ContextTextBox = Settings.Place(this.V3GroupBox, new TextBox(), null, 100, 55, 160);
            this.EngineIdLabel = Settings.Place(this.V3GroupBox, new Label(), "Engine ID:", 8, 88, 90);
            this.EngineIdTextBox = Settings.Place(this.V3GroupBox, new TextBox(), null, 100, 85, 250);
            this.ApplyButton = Settings.Place(this.V3GroupBox, new Button(), "Apply", 100, 120, 80);
            this.ApplyButton.Click += new System.EventHandler(this.ApplyButton_Click);

            // Security tab
            this.AuthGroupBox = Settings.Fill(this.SecurityTab, new GroupBox(), DockStyle.Fill, "Security");
            this.SecurityLabel = Settings.Place(this.AuthGroupBox, new Label(), "Level:", 8, 28, 110);
            this.NoAuthCheckBox = Settings.Place(this.AuthGroupBox, new CheckBox(), "noAuthNoPriv", 120, 25, 110);
            this.NoAuthCheckBox.CheckedChanged += new System.EventHandler(this.NoAuthCheckBox_CheckedChanged);
            this.AuthOnlyCheckBox = Settings.Place(this.AuthGroupBox, new CheckBox(), "authNoPriv", 235, 25, 100);
            this.AuthOnlyCheckBox.CheckedChanged += new System.EventHandler(this.AuthOnlyCheckBox_CheckedChanged);
            this.AuthPrivCheckBox = Settings.Place(this.AuthGroupBox, new CheckBox(), "authPriv", 340, 25, 100);
            this.AuthPrivCheckBox.CheckedChanged += new System.EventHandler(this.AuthPrivCheckBox_CheckedChanged);
            this.AuthLabel = Settings.Place(this.AuthGroupBox, new Label(), "Auth password:", 8, 58, 110);
            this.AuthPassTextBox = Settings.Place(this.AuthGroupBox, new TextBox(), null, 120, 55, 160);
            this.AuthPassTextBox.PasswordChar = '*';
            this.AuthCheckBox = Settings.Place(this.AuthGroupBox, new CheckBox(), "SHA (else MD5)", 290, 55, 130);
            this.AuthCheckBox.CheckedChanged += new System.EventHandler(this.AuthCheckBox_CheckedChanged);
            this.PrivLabel = Settings.Place(this.AuthGroupBox, new Label(), "Priv password:", 8, 88, 110);
            this.PrivPassTextBox = Settings.Place(this.AuthGroupBox, new TextBox(), null, 120, 85, 160);
            this.PrivPassTextBox.PasswordChar = '*';
            this.PrivCheckBox = Settings.Place(this.AuthGroupBox, new CheckBox(), "DES", 290, 85, 130);
            this.PrivCheckBox.CheckedChanged += new System.EventHandler(this.PrivCheckBox_CheckedChanged);

            // Log tab: settings and mail on top, the log below.
            this.LogSplitContainer = Settings.Fill(this.LogTab, new SplitContainer(), DockStyle.Fill);
            this.LogSplitContainer.Orientation = Orientation.Horizontal;
            this.LogSplitContainer.FixedPanel = FixedPanel.Panel1;
            this.LogGroupBox = Settings.Fill(this.LogSplitContainer.Panel1, new GroupBox(), DockStyle.Fill, "Log");
            this.LogLabel = Settings.Place(this.LogGroupBox, new Label(), "Filter:", 8, 23, 90);
            this.LogFilterTextBox = Settings.Place(this.LogGroupBox, new TextBox(), null, 100, 20, 160);
            this.ToLabel = Settings.Place(this.LogGroupBox, new Label(), "Log to file:", 270, 23, 85);
            this.LogPathTextBox = Settings.Place(this.LogGroupBox, new TextBox(), null, 355, 20, 250);
            this.LogSizeLabel = Settings.Place(this.LogGroupBox, new Label(), "Mail at KB:", 615, 23, 75);
            this.LogSizeTextBox = Settings.Place(this.LogGroupBox, new TextBox(), null, 690, 20, 60);
            this.SmtpLabel = Settings.Place(this.LogGroupBox, new Label(), "SMTP server:", 8, 53, 90);
            this.SmtpTextBox = Settings.Place(this.LogGroupBox, new TextBox(), null, 100, 50, 160);
            this.FromLabel = Settings.Place(this.LogGroupBox, new Label(), "From:", 270, 53, 85);
            this.FromTextBox = Settings.Place(this.LogGroupBox, new TextBox(), null, 355, 50, 250);
            this.DateLabel = Settings.Place(this.LogGroupBox, new Label(), "Not mailed yet", 615, 53, 200);
            this.RecipientLabel = Settings.Place(this.LogGroupBox, new Label(), "To:", 8, 83, 90);
            this.RecipientTextBox = Settings.Place(this.LogGroupBox, new TextBox(), null, 100, 80, 160);
            this.SubjectLabel = Settings.Place(this.LogGroupBox, new Label(), "Subject:", 270, 83, 85);
            this.SubjectTextBox = Settings.Place(this.LogGroupBox, new TextBox(), null, 355, 80, 250);
            this.AttachLabel = Settings.Place(this.LogGroupBox, new Label(), "Attach file:", 8, 113, 90);
            this.AttachTextBox = Settings.Place(this.LogGroupBox, new TextBox(), null, 100, 110, 160);
            this.BodyLabel = Settings.Place(this.LogGroupBox, new Label(), "Body:", 270, 113, 85);
            this.BodyTextBox = Settings.Place(this.LogGroupBox, new TextBox(), null, 355, 110, 395);
            this.LogTextBox = Settings.Fill(this.LogSplitContainer.Panel2, new TextBox(), DockStyle.Fill);
            this.LogTextBox.Multiline = true;
            this.LogTextBox.ReadOnly = true;
            this.LogTextBox.ScrollBars = ScrollBars.Both;

            // About tab with the licence area
            this.HeaderLabel = Settings.Place(this.AboutTab, new Label(), "MibReader - SNMP MIB browser", 20, 20, 600, 30);
            this.HeaderLabel.Font = new System.Drawing.Font(this.Font.FontFamily, 14, System.Drawing.FontStyle.Bold);
            this.VersionLabel = Settings.Place(this.AboutTab, new Label(), "Version " + GetType().Assembly.GetName().Version, 20, 55, 600);
            this.CopyrightLabel = Settings.Place(this.AboutTab, new Label(), HelpAboutDialog.CopyrightText, 20, 80, 600);
            this.HintLabel = Settings.Place(this.AboutTab, new Label(), "Without a licence only this tab works. Enter your key and press Register.", 20, 105, 600);
            this.LicenseGroupBox = Settings.Place(this.AboutTab, new GroupBox(), "Licence", 20, 135, 600, 170);
            this.LicensePanel = Settings.Fill(this.LicenseGroupBox, new Panel(), DockStyle.Fill);
            this.LicenseLabel = Settings.Place(this.LicensePanel, new Label(), "State:", 8, 8, 80);
            this.LicenseTextBox = Settings.Place(this.LicensePanel, new TextBox(), null, 90, 5, 490, 55);
            this.LicenseTextBox.Multiline = true;
            this.LicenseTextBox.ReadOnly = true;
            this.KeyLabel = Settings.Place(this.LicensePanel, new Label(), "Key:", 8, 73, 80);
            this.KeyTextBox = Settings.Place(this.LicensePanel, new TextBox(), null, 90, 70, 490);
            this.RegisterButton = Settings.Place(this.LicensePanel, new Button(), "Register", 90, 102, 90);
            this.RegisterButton.Click += new System.EventHandler(this.RegisterButton_Click);
            this.LicenseButton = Settings.Place(this.LicensePanel, new Button(), "Check key", 185, 102, 90);
            this.LicenseButton.Click += new System.EventHandler(this.RegisterButton_Click);

            this.Text = "MibReader";
            this.Load += new System.EventHandler(this.MibViewer_Load);
            this.FormClosed += new FormClosedEventHandler(this.MibViewer_FormClosed);
        }

        // The tab pages have their size only now.
        private void MibViewer_Load(object sender, EventArgs e)
        {
            MainSplitContainer.SplitterDistance = 320;
            DetailSplitContainer.SplitterDistance = 300;
            LogSplitContainer.SplitterDistance = 150;
        }

        private static ToolStripMenuItem Item(string text, System.EventHandler click)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(text);
            if (click != null)
            {
                item.Click += click;
            }
            return item;
        }

        private TabPage Tab(string text)
        {
            TabPage tab = new TabPage(text);
            MainTabs.TabPages.Add(tab);
            return tab;
        }

        private int PrintPage;
        private ArrayList PrintLines;

        private void ShowLicense(License license)
        {
            ProductLicense product = license as ProductLicense;
            LicenseTextBox.Text = product == null ? "Not licensed." : "Licensed to " + product.Holder + ", " + product.Product + " edition " + product.Edition + ".";
            foreach (TabPage tab in MainTabs.TabPages)
            {
                tab.Enabled = product != null || tab == AboutTab;
            }
            foreach (ToolStripItem item in new ToolStripItem[] { LoadMibMenuItem, OpenMenuItem, PrintMenuItem, ExportMenuItem, ImportMenuItem, ViewMenuItem, ToolsMenuItem, WindowMenuItem })
            {
                item.Enabled = product != null;
            }
            if (product == null)
            {
                MainTabs.SelectedTab = AboutTab;
            }
        }

        private void RegisterButton_Click(object sender, EventArgs e)
        {
            string refusal = Register(KeyTextBox.Text.Trim());
            if (refusal != null)
            {
                MessageBox.Show(this, refusal, Text);
            }
        }

        /// <summary>Stores and checks a licence key; returns the refusal (also in StatusLabel), or null when it is valid.</summary>
        internal string Register(string key)
        {
            if (key.Length == 0)
            {
                return Status(HelpAboutDialog.ValueEmptyMessage);
            }
            MibLicenseProvider.StoreKey(key);
            License license;
            LicenseManager.IsValid(typeof(MibViewerLic), this, out license);
            ShowLicense(license);
            return license == null ? Status("The licence key is not valid.") : null;
        }

        private string Status(string text)
        {
            StatusLabel.Text = text;
            return text;
        }

        internal void LoadRequestFields()
        {
            HostTextBox.Text = Settings.strIP;
            PortTextBox.Text = Settings.intPort;
            CommunityTextBox.Text = Settings.strCommunity;
            TimeoutTextBox.Text = Settings.intTimeOut.ToString();
            RetryTextBox.Text = Settings.intReTry.ToString();
            MaxRepTextBox.Text = Settings.intMaxRepetitions.ToString();
            V1RadioButton.Checked = Settings.intVersion == 0;
            V2RadioButton.Checked = Settings.intVersion != 0;
            EnableCheckBox.Checked = Settings.intVersion == 3;
            UserNameTextBox.Text = Settings.strUserName;
            ContextTextBox.Text = Settings.strContentName;
            AuthPassTextBox.Text = Settings.strAuthPass;
            PrivPassTextBox.Text = Settings.strEncrPass;
            ShowSecurity(Settings.intSecurityLevel, Settings.intAuthMethod);
            mibOps.mibFileDir = Settings.strMibFileDir;
        }

        private void LoadMibMenuItem_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.InitialDirectory = Settings.strMibFileDir;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    LoadMib(dialog.FileName);
                }
            }
        }

        private void OpenMenuItem_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.SelectedPath = Settings.strMibFileDir;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    ArrayList errors = new ArrayList();
                    ShowModules(mibOps.loadMibDirectory(dialog.SelectedPath, errors), errors);
                }
            }
        }

        internal bool LoadMib(string fileName)
        {
            ArrayList errors = new ArrayList();
            return ShowModules(mibOps.loadMibModules(fileName, errors), errors);
        }

        private bool ShowModules(ArrayList modules, ArrayList errors)
        {
            MibTree.BeginUpdate();
            foreach (MibModule module in modules)
            {
                MibTree.Nodes.RemoveByKey(module.name);
                TreeNode item = MibTree.Nodes.Add(module.name, module.name);
                foreach (MibNode root in module.rootNodes)
                {
                    AddNode(item.Nodes, root, module.name);
                }
                AddItems(item, "Textual conventions", module.tcList);
                AddItems(item, "Traps", module.trapList);
            }
            MibTree.EndUpdate();
            string text = modules.Count + " module(s) loaded.";
            foreach (ErrorObject error in errors)
            {
                text += " Line " + error.lineNo + ", column " + error.colNo + ": " + error.error;
            }
            Status(text);
            if (errors.Count > 0 && Visible)
            {
                MessageBox.Show(this, text, Text);
            }
            return modules.Count > 0;
        }

        private static void AddNode(TreeNodeCollection items, MibNode node, string moduleName)
        {
            TreeNode item = items.Add(node.label + "(" + node.subid + ")");
            item.Tag = node;
            foreach (MibNode child in node.childList ?? new ArrayList())
            {
                if (child.moduleName == moduleName)
                {
                    AddNode(item.Nodes, child, moduleName);
                }
            }
        }

        private static void AddItems(TreeNode module, string title, Hashtable items)
        {
            if (items == null || items.Count == 0)
            {
                return;
            }
            TreeNode group = module.Nodes.Add(title);
            ArrayList names = new ArrayList(items.Keys);
            names.Sort();
            foreach (string name in names)
            {
                group.Nodes.Add(name).Tag = items[name];
            }
        }

        private void MibTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            CurrentNode = e.Node.Tag as MibNode;
            CurrentTc = e.Node.Tag as MibTC;
            CurrentTrap = e.Node.Tag as MibTrap;
            DetailsGrid.Rows.Clear();
            OidTextBox.Text = CurrentNode == null ? "" : CurrentNode.oid_string;
            NameTextBox.Text = CurrentNode != null ? CurrentNode.label : CurrentTc != null ? CurrentTc.name : CurrentTrap != null ? CurrentTrap.name : "";
            if (CurrentNode != null)
            {
                MibNode node = CurrentNode;
                Details("Name", node.label, "OID", node.oid_string, "Module", node.moduleName, "Syntax", node.tableSequence != null ? "SEQUENCE OF " + node.tableSequence : SyntaxText(node.syntax),
                    "Access", node.syntax == null ? null : MIBConstants.accessStr[node.node_access], "Status", node.status == null ? null : MIBConstants.statusStr[node.node_status],
                    "Units", node.units, "Index", IndexText(node),
                    "Augments", node.augmentStr, "Defval", node.defval, "Description", node.description, "Reference", node.reference);
                DetailsGrid.Rows.Add("Value", "");
            }
            else if (CurrentTc != null)
            {
                Details("Name", CurrentTc.name, "Syntax", SyntaxText(CurrentTc.syntax ?? CurrentTc), "Display hint", CurrentTc.displayHint, "Status", CurrentTc.status, "Description", CurrentTc.description, "Reference", CurrentTc.reference);
            }
            else if (CurrentTrap != null)
            {
                Details("Name", CurrentTrap.name, "Module", CurrentTrap.moduleName, "Enterprise", CurrentTrap.enterpriseString, "Trap number", CurrentTrap.value.ToString(),
                    "Variables", CurrentTrap.variables == null ? null : string.Join(", ", (string[])CurrentTrap.variables.ToArray(typeof(string))), "Description", CurrentTrap.description, "Reference", CurrentTrap.reference);
            }
        }

        private void Details(params string[] pairs)
        {
            for (int i = 0; i < pairs.Length; i += 2)
            {
                if (!string.IsNullOrEmpty(pairs[i + 1]))
                {
                    DetailsGrid.Rows[DetailsGrid.Rows.Add(pairs[i], pairs[i + 1])].ReadOnly = true;
                }
            }
        }

        private static string IndexText(MibNode node)
        {
            if (node.indexNames == null)
            {
                return null;
            }
            string[] names = (string[])node.indexNames.ToArray(typeof(string));
            if (node.bisImplied)
            {
                names[names.Length - 1] = "IMPLIED " + names[names.Length - 1];
            }
            return string.Join(", ", names);
        }

        private static string SyntaxText(LeafSyntax syntax)
        {
            if (syntax == null)
            {
                return null;
            }
            int type = syntax.type;
            string text = type >= MIBConstants.INTEGER && type <= MIBConstants.COUNTER64 ? MIBConstants.numericStr[type - MIBConstants.INTEGER]
                : type >= MIBConstants.OCTETSTRING && type <= MIBConstants.NULL ? MIBConstants.alphaStr[type - MIBConstants.OCTETSTRING]
                : type == MIBConstants.OBJECT_IDENTIFIER ? "OBJECT IDENTIFIER" : "";
            text = syntax.name == null || syntax.name == text ? text : syntax.name + (text == "" ? "" : " (" + text + ")");
            RangeList range = syntax.range;
            if (range != null && range.labelcount > 0)
            {
                string[] labels = new string[range.labelcount];
                for (int i = 0; i < labels.Length; i++)
                {
                    labels[i] = range.labels[i] + "(" + range.values[i] + ")";
                }
                text += " { " + string.Join(", ", labels) + " }";
            }
            if (range != null && range.rangecount > 0)
            {
                string[] ranges = new string[range.rangecount];
                for (int i = 0; i < ranges.Length; i++)
                {
                    ranges[i] = range.min[i] == range.max[i] ? range.min[i].ToString() : range.min[i] + ".." + range.max[i];
                }
                text += range.addSizeTag ? " (SIZE (" + string.Join(" | ", ranges) + "))" : " (" + string.Join(" | ", ranges) + ")";
            }
            return text;
        }

        private void FindMenuItem_Click(object sender, EventArgs e)
        {
            Find(SearchTextBox.Text);
        }

        /// <summary>Selects the next node whose name contains the text; none: false and a status message.</summary>
        internal bool Find(string text)
        {
            ArrayList items = TreeItems(MibTree.Nodes, new ArrayList());
            int start = items.IndexOf(MibTree.SelectedNode) + 1;
            for (int i = 0; i < items.Count; i++)
            {
                TreeNode item = (TreeNode)items[(start + i) % items.Count];
                if (item.Tag is MibNode && ((MibNode)item.Tag).label.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    MibTree.SelectedNode = item;
                    return true;
                }
            }
            Status("No node name contains \"" + text + "\".");
            return false;
        }

        private static ArrayList TreeItems(TreeNodeCollection items, ArrayList all)
        {
            foreach (TreeNode item in items)
            {
                all.Add(item);
                TreeItems(item.Nodes, all);
            }
            return all;
        }

        private void ResolveButton_Click(object sender, EventArgs e)
        {
            Resolve(OidInputTextBox.Text.Trim());
        }

        /// <summary>Numeric OID -> name with instance, name -> numeric OID; selects the node. Unknown: null and a status message.</summary>
        internal string Resolve(string input)
        {
            bool numeric = input.Length > 0 && char.IsDigit(input[0]);
            string result = numeric ? mibOps.translateToNames(input) : mibOps.translateToNumbers(input);
            if (result == null)
            {
                Status("Unknown OID or name: " + input);
                return null;
            }
            MibNode node = mibOps.getNearestNode(numeric ? input : result);
            foreach (TreeNode item in TreeItems(MibTree.Nodes, new ArrayList()))
            {
                if (item.Tag == node)
                {
                    MibTree.SelectedNode = item;
                }
            }
            Status(input + " = " + result);
            return result;
        }

        private void PrintButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (PrintDialog.ShowDialog(this) == DialogResult.OK)
                {
                    PrintDocument.Print();
                }
            }
            catch (System.Drawing.Printing.InvalidPrinterException ex)
            {
                MessageBox.Show(this, ex.Message, Text);
            }
        }

        internal void PrintDocument_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            PrintPage = 0;
            PrintLines = new ArrayList();
            foreach (TreeNode item in TreeItems(ResultTree.Nodes, new ArrayList()))
            {
                PrintLines.Add(item.Text);
            }
            if (PrintLines.Count == 0)
            {
                foreach (DataGridViewRow row in DetailsGrid.Rows)
                {
                    PrintLines.Add(row.Cells[0].Value + ": " + row.Cells[1].Value);
                }
            }
        }

        internal void PrintDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            int perPage;
            if (!int.TryParse(PageMaskedBox.Text, out perPage) || perPage < 1)
            {
                perPage = 50;
            }
            int pages = Math.Max(1, (PrintLines.Count + perPage - 1) / perPage);
            float y = e.MarginBounds.Top, height = Font.GetHeight(e.Graphics);
            e.Graphics.DrawString(Text + " - " + (ResultTree.Nodes.Count > 0 ? "results" : NameTextBox.Text) + " - " + DateTime.Now + " - page " + ++PrintPage + " of " + pages, Font, System.Drawing.Brushes.Black, e.MarginBounds.Left, y);
            for (int i = (PrintPage - 1) * perPage; i < Math.Min(PrintLines.Count, PrintPage * perPage); i++)
            {
                y += height;
                e.Graphics.DrawString((string)PrintLines[i], Font, System.Drawing.Brushes.Black, e.MarginBounds.Left, y + height);
            }
            e.HasMorePages = PrintPage < pages;
        }

        private void ExportButton_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "XML files|*.xml";
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    Export(dialog.FileName);
                }
            }
        }

        /// <summary>Writes the trap table, or the result lines if it is empty, with its schema.</summary>
        internal void Export(string fileName)
        {
            System.Data.DataTable table = DataTable;
            if (table.Rows.Count == 0)
            {
                table = new System.Data.DataTable("Results");
                table.Columns.Add("Result");
                foreach (TreeNode item in ResultTree.Nodes)
                {
                    table.Rows.Add(item.Text);
                }
            }
            table.WriteXml(fileName, System.Data.XmlWriteMode.WriteSchema);
        }

        private void ImportButton_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "XML files|*.xml";
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    try
                    {
                        Import(dialog.FileName);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(this, ex.Message, Text);
                    }
                }
            }
        }

        /// <summary>Reads an exported file back: traps into the trap table, results into ResultTree.</summary>
        internal void Import(string fileName)
        {
            System.Data.DataTable table = new System.Data.DataTable();
            table.ReadXml(fileName);
            if (table.TableName != DataTable.TableName)
            {
                foreach (System.Data.DataRow row in table.Rows)
                {
                    ResultTree.Nodes.Add((string)row[0]);
                }
                return;
            }
            DataTable.Clear();
            DataTable.Merge(table);
        }

        private void SettingsMenuItem_Click(object sender, EventArgs e)
        {
            if (new Settings().ShowDialog(this) == DialogResult.OK)
            {
                LoadRequestFields();
            }
        }

        private void UsersMenuItem_Click(object sender, EventArgs e)
        {
            new Users().ShowDialog(this);
        }

        private void HelpMenuItem_Click(object sender, EventArgs e)
        {
            new HelpAboutDialog().ShowDialog(this);
        }

        private void AboutMenuItem_Click(object sender, EventArgs e)
        {
            new AboutForm().ShowDialog(this);
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void MibViewer_FormClosed(object sender, FormClosedEventArgs e)
        {
            new XMLSettings().Save();
        }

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
            {
                return;
            }
            string line = DateTime.Now + " " + msg + Environment.NewLine;
            if (line.Contains(LogFilterTextBox.Text))
            {
                LogTextBox.AppendText(line);
            }
            string path = LogPathTextBox.Text;
            int size;
            if (path.Length == 0)
            {
                return;
            }
            File.AppendAllText(path, line);
            if (!int.TryParse(LogSizeTextBox.Text, out size) || new FileInfo(path).Length <= size * 1024L)
            {
                return;
            }
            string[] server = SmtpTextBox.Text.Split(':');
            try
            {
                using (MailMessage mail = new MailMessage(FromTextBox.Text, RecipientTextBox.Text, SubjectTextBox.Text, BodyTextBox.Text))
                {
                    mail.Attachments.Add(new Attachment(path));
                    if (AttachTextBox.Text.Length > 0)
                    {
                        mail.Attachments.Add(new Attachment(AttachTextBox.Text));
                    }
                    new SmtpClient(server[0], server.Length > 1 ? int.Parse(server[1]) : 25).Send(mail);
                }
                File.Delete(path);
                DateLabel.Text = DateTime.Now.ToString();
            }
            catch (Exception ex)
            {
                Status(ex.Message);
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
            {
                return TextOid();
            }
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
            Status(text);
            Log(text);
            ThreadPool.QueueUserWorkItem(delegate
            {
                SnmpVarCollection vars = null;
                string error = null;
                try
                {
                    vars = request(pdu);
                    if (pdu.ErrorStatus != 0)
                    {
                        error = SnmpPdu.ErrorText(pdu.ErrorStatus) + " (index " + pdu.ErrorIndex + ")";
                    }
                }
                catch (Exception ex)
                {
                    error = ex.Message;
                }
                Invoke((MethodInvoker)delegate
                {
                    Interlocked.Decrement(ref PendingRequests);
                    Status(error ?? text + ": " + vars.Count + " answers");
                    if (error != null)
                    {
                        Log(error);
                    }
                    else
                    {
                        done(pdu, vars);
                    }
                });
            });
        }

        private void ShowResults(SnmpPdu pdu, SnmpVarCollection vars)
        {
            TreeNode last = null;
            ResultTree.BeginUpdate();
            foreach (SnmpVarBinding binding in vars)
            {
                string line = BindingText(binding);
                last = ResultTree.Nodes.Add(line);
                Log(line);
            }
            ResultTree.EndUpdate();
            if (last != null)
            {
                last.EnsureVisible();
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
            {
                return;
            }
            OidTextBox.Text = (string)PendingValues[PendingValues.Count - 1];
            PendingValues.RemoveAt(PendingValues.Count - 1);
        }

        internal void SetButton_Click(object sender, EventArgs e)
        {
            string text = null;
            foreach (DataGridViewRow row in DetailsGrid.Rows)
            {
                if ("Value".Equals(row.Cells[0].Value))
                {
                    text = Convert.ToString(row.Cells[1].Value);
                }
            }
            if (string.IsNullOrEmpty(text))
            {
                Status(HelpAboutDialog.ValueEmptyMessage);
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
            return new SnmpOctetStringValue { RawText = SnmpValue.Latin1.GetString(System.Text.Encoding.GetEncoding(SnmpAPI.ENCODING).GetBytes(text)) };
        }

        internal void WalkButton_Click(object sender, EventArgs e)
        {
            string oid = SelectedOid(false);
            Request("WALK " + oid, pdu =>
            {
                SnmpVarCollection vars = pdu.Walk(oid);
                if (pdu.Version == 0 && pdu.ErrorStatus == 2)
                {
                    pdu.ErrorStatus = 0;
                }
                return vars;
            }, ShowResults);
        }

        internal void StopButton_Click(object sender, EventArgs e)
        {
            if (RequestPdu != null)
            {
                RequestPdu.Stop();
            }
        }

        internal void ConnectButton_Click(object sender, EventArgs e)
        {
            IsConnected = false;
            Request("CONNECT " + HostTextBox.Text, pdu =>
            {
                if (pdu.Version == 3)
                {
                    pdu.Discover();
                }
                return pdu.Get("1.3.6.1.2.1.1.3.0");
            }, (pdu, vars) =>
            {
                IsConnected = true;
                if (pdu.EngineId != null)
                {
                    EngineIdTextBox.Text = BitConverter.ToString(pdu.EngineId).Replace("-", "");
                }
                ShowResults(pdu, vars);
            });
        }

        private void SetSecurityLevel(CheckBox box, SnmpV3AuthenticationEncryptionFlags flags)
        {
            if (!box.Checked)
            {
                return;
            }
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

        internal void BrowseButton_Click(object sender, EventArgs e)
        {
            Users users = new Users();
            users.ShowDialog(this);
            System.Data.DataRow user = new XMLSettings().GetUser(users.UserNameBox.Text);
            if (user == null)
            {
                return;
            }
            UserNameTextBox.Text = (string)user["UserName"];
            ContextTextBox.Text = Convert.ToString(user["ContextName"]);
            AuthPassTextBox.Text = Convert.ToString(user["AuthPassword"]);
            PrivPassTextBox.Text = Convert.ToString(user["PrivPassword"]);
            ShowSecurity(Convert.ToInt32(user["SecurityLevel"]), Convert.ToInt32(user["AuthMethod"]));
        }

        /// <summary>Checks the security boxes for a stored level (0, 1 or 3) and auth method (0 MD5, 1 SHA).</summary>
        private void ShowSecurity(int level, int authMethod)
        {
            NoAuthCheckBox.Checked = level == 0;
            AuthOnlyCheckBox.Checked = level == 1;
            AuthPrivCheckBox.Checked = PrivCheckBox.Checked = level == 3;
            AuthCheckBox.Checked = authMethod == 1;
        }

        internal void AddButton_Click(object sender, EventArgs e)
        {
            string oid = SelectedOid(true);
            (PendingOids = PendingOids ?? new ArrayList()).Add(oid);
            Status(oid + " added to the poll list");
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
                {
                    graph.isAccumulate |= node.syntax.type == MIBConstants.COUNTER || node.syntax.type == MIBConstants.COUNTER32 || node.syntax.type == MIBConstants.COUNTER64;
                }
            }
            graph.timeInterval = int.Parse(IntervalTextBox.Text);
            graph.mibOps = mibOps;
            graph.MibViewerControl = this;
            graph.Text += " " + string.Join(" ", (string[])graph.Oids.ToArray(typeof(string)));
            graph.Show();
            graph.StartPoll(RepeatCheckBox.Checked);
        }

        internal void StopPollButton_Click(object sender, EventArgs e)
        {
            foreach (Form form in Application.OpenForms)
            {
                if (form is GraphView)
                {
                    ((GraphView)form).StopPoll();
                }
            }
        }

        internal void WindowMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            WindowMenuItem.DropDownItems.Clear();
            WindowMenuItem.DropDownItems.Add("(no graph windows)").Enabled = false;
            foreach (Form form in Application.OpenForms)
            {
                if (form is GraphView)
                {
                    WindowMenuItem.DropDownItems.Add(form.Text, null, delegate { form.Activate(); });
                    WindowMenuItem.DropDownItems[0].Visible = false;
                }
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
                try
                {
                    TrapSource = new Trap(int.Parse(PortMaskedBox.Text));
                    TrapSource.TrapReceived += TrapSource_TrapReceived;
                    TrapSource.Start();
                    MainTabs.SelectedTab = TrapTab;
                }
                catch (Exception ex)
                {
                    TrapSource = null;
                    Status(ex.Message);
                }
            }
            TrapMenuItem.Checked = TrapSource != null;
        }

        private void TrapSource_TrapReceived(Trap trap)
        {
            Invoke((MethodInvoker)delegate
            {
                MibTrap mibTrap = trap.Version == 0 && trap.Generic == 6 ? mibOps.getTrap(trap.Enterprise, trap.Specific) : null;
                string name = trap.Version != 0 ? mibOps.translateToNames(trap.TrapOid) ?? trap.TrapOid : mibTrap != null ? mibTrap.name : trap.Enterprise + " " + trap.Generic + " " + trap.Specific;
                ArrayList vars = new ArrayList();
                foreach (SnmpVarBinding binding in trap.Variables)
                {
                    vars.Add(BindingText(binding));
                }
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
