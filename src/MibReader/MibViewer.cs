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
    }
}
