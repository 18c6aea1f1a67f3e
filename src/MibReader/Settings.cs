/*
 * Defines the connection settings dialog and keeps the chosen values in public static fields. Its
 * Windows Forms controls cover version, port, timeout, repetitions, security, community, host and
 * MIB directory. Because the fields are static, one set of values is shared by every Settings
 * instance, and any class can read them as Settings.strIP and so on without holding the dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MibReader
{
    /// <summary>
    /// Dialog for the snmp connection settings.
    /// </summary>
    public class Settings : Form
    {
        /// <summary>
        /// All static fields start at null or 0 until assigned. intPort holds text, not a number,
        /// so it must be parsed before it is used as a port, and int.Parse on an empty or
        /// non-numeric value throws FormatException.
        /// </summary>
        public static string strUserName;
        public static int intVersion;
        public static int intSecurityLevel;
        public static string strContentName;
        public static int intTimeOut;
        public static int intReTry;
        public static int intMaxRepetitions;
        public static int intNonRepeate;
        public static string intPort;
        public static string strIP;
        public static string strMibFileDir;
        public static string strCommunity;
        public static int intEncrMethod;
        public static int intAuthMethod;
        public static string strEncrPass;
        public static string strAuthPass;
        internal Label TimeoutLabel;
        internal MaskedTextBox TimeoutBox;
        internal Label MaxRepLabel;
        internal MaskedTextBox MaxRepBox;
        internal Label VersionLabel;
        internal RadioButton V1Radio;
        internal RadioButton V2Radio;
        internal Label PortLabel;
        internal MaskedTextBox PortBox;
        internal RadioButton V3Radio;
        internal RadioButton NoSecurityRadio;
        internal System.ComponentModel.IContainer Components;
        internal GroupBox EncryptionGroup;
        internal RadioButton DesEncrRadio;
        internal Label PassLabel;
        internal GroupBox AuthGroup;
        internal GroupBox PrivGroup;
        internal MaskedTextBox PrivPassBox;
        internal GroupBox AuthTypeGroup;
        internal RadioButton Md5Radio;
        internal GroupBox AuthPassGroup;
        internal RadioButton ShaRadio;
        internal RadioButton NoAuthRadio;
        internal Label SecurityLevelLabel;
        internal Button BrowseDirButton;
        internal GroupBox MibDirGroup;
        internal TextBox MibDirBox;
        internal Button OkButton;
        internal GroupBox CommunityGroup;
        internal Label CommunityNameLabel;
        internal RadioButton CommunityV1Radio;
        internal RadioButton CommunityV2Radio;
        internal TextBox CommunityBox;
        internal Label IpLabel;
        internal TextBox IpBox;
        internal Label ContentLabel;
        internal TextBox ContentBox;
        internal MaskedTextBox AuthPassBox;
        internal XMLSettings SettingsStore = new XMLSettings();

        public Settings()
        {
            InitializeComponent();
            V1Radio.Checked = intVersion == 0;
            V2Radio.Checked = intVersion == 1;
            V3Radio.Checked = intVersion == 3;
            CommunityV1Radio.Checked = intVersion == 0;
            CommunityV2Radio.Checked = intVersion != 0;
            IpBox.Text = strIP;
            PortBox.Text = intPort;
            TimeoutBox.Text = intTimeOut.ToString();
            MaxRepBox.Text = intMaxRepetitions.ToString();
            CommunityBox.Text = strCommunity;
            MibDirBox.Text = strMibFileDir;
            ContentBox.Text = strContentName;
            NoAuthRadio.Checked = intSecurityLevel == 0;
            Md5Radio.Checked = intSecurityLevel != 0 && intAuthMethod == 0;
            ShaRadio.Checked = intSecurityLevel != 0 && intAuthMethod == 1;
            DesEncrRadio.Checked = intSecurityLevel == 3;
            NoSecurityRadio.Checked = intSecurityLevel != 3;
            AuthPassBox.Text = strAuthPass;
            PrivPassBox.Text = strEncrPass;
        }

        private void InitializeComponent()
        {
            VersionLabel = Place(this, new Label(), "Version:", 12, 15, 100);
            V1Radio = Place(this, new RadioButton(), "v1", 115, 12, 45);
            V2Radio = Place(this, new RadioButton(), "v2c", 165, 12, 50);
            V3Radio = Place(this, new RadioButton(), "v3", 220, 12, 45);
            IpLabel = Place(this, new Label(), "Host:", 12, 45, 100);
            IpBox = Place(this, new TextBox(), "", 115, 42, 150);
            PortLabel = Place(this, new Label(), "Port:", 12, 75, 100);
            PortBox = Place(this, new MaskedTextBox(), "", 115, 72, 60);
            TimeoutLabel = Place(this, new Label(), "Timeout (s):", 12, 105, 100);
            TimeoutBox = Place(this, new MaskedTextBox(), "", 115, 102, 60);
            MaxRepLabel = Place(this, new Label(), "Max repetitions:", 12, 135, 100);
            MaxRepBox = Place(this, new MaskedTextBox(), "", 115, 132, 60);
            CommunityGroup = Place(this, new GroupBox(), "Community", 12, 165, 255, 80);
            CommunityNameLabel = Place(CommunityGroup, new Label(), "Name:", 10, 25, 50);
            CommunityBox = Place(CommunityGroup, new TextBox(), "", 65, 22, 175);
            CommunityV1Radio = Place(CommunityGroup, new RadioButton(), "v1", 65, 50, 50);
            CommunityV2Radio = Place(CommunityGroup, new RadioButton(), "v2c", 120, 50, 60);
            MibDirGroup = Place(this, new GroupBox(), "MIB directory", 12, 255, 255, 55);
            MibDirBox = Place(MibDirGroup, new TextBox(), "", 10, 22, 190);
            BrowseDirButton = Place(MibDirGroup, new Button(), "...", 205, 20, 40);
            BrowseDirButton.Click += BrowseDirButton_Click;
            ContentLabel = Place(this, new Label(), "Context:", 285, 15, 70);
            ContentBox = Place(this, new TextBox(), "", 360, 12, 190);
            SecurityLevelLabel = Place(this, new Label(), "Security level (v3):", 285, 45, 265);
            AuthGroup = Place(this, new GroupBox(), "Authentication", 285, 65, 265, 120);
            AuthTypeGroup = Place(AuthGroup, new GroupBox(), "Type", 10, 18, 245, 45);
            NoAuthRadio = Place(AuthTypeGroup, new RadioButton(), "None", 10, 15, 65);
            Md5Radio = Place(AuthTypeGroup, new RadioButton(), "MD5", 80, 15, 65);
            ShaRadio = Place(AuthTypeGroup, new RadioButton(), "SHA", 150, 15, 65);
            AuthPassGroup = Place(AuthGroup, new GroupBox(), "Password", 10, 66, 245, 45);
            AuthPassBox = Place(AuthPassGroup, new MaskedTextBox(), "", 10, 15, 225);
            PrivGroup = Place(this, new GroupBox(), "Privacy", 285, 190, 265, 105);
            EncryptionGroup = Place(PrivGroup, new GroupBox(), "Type", 10, 18, 245, 45);
            NoSecurityRadio = Place(EncryptionGroup, new RadioButton(), "None", 10, 15, 65);
            DesEncrRadio = Place(EncryptionGroup, new RadioButton(), "DES", 80, 15, 65);
            PassLabel = Place(PrivGroup, new Label(), "Password:", 10, 73, 65);
            PrivPassBox = Place(PrivGroup, new MaskedTextBox(), "", 80, 70, 175);
            AuthPassBox.PasswordChar = '*';
            PrivPassBox.PasswordChar = '*';
            OkButton = Place(this, new Button(), "OK", 475, 305, 75);
            OkButton.Click += OkButton_Click;
            AcceptButton = OkButton;
            ClientSize = new Size(565, 340);
            Text = "Settings";
        }

        /// <summary>Layout helper of the dialogs; height 0 keeps the control's own.</summary>
        internal static T Place<T>(Control parent, T control, string text, int x, int y, int width, int height = 0) where T : Control
        {
            control.Text = text;
            control.Location = new Point(x, y);
            control.Width = width;
            if (height > 0)
            {
                control.Height = height;
            }
            parent.Controls.Add(control);
            return control;
        }

        /// <summary>Layout helper of the forms: docks the control in its parent.</summary>
        internal static T Fill<T>(Control parent, T control, DockStyle dock, string text = null) where T : Control
        {
            control.Dock = dock;
            control.Text = text;
            parent.Controls.Add(control);
            return control;
        }

        /// <summary>Stores and saves the values; returns the refusal message or null.</summary>
        internal string Store()
        {
            int port, timeout, maxRepetitions;
            if (!int.TryParse(PortBox.Text, out port) || !int.TryParse(TimeoutBox.Text, out timeout) || !int.TryParse(MaxRepBox.Text, out maxRepetitions))
            {
                return "Port, timeout and max repetitions must be numbers.";
            }
            intVersion = V1Radio.Checked ? 0 : V2Radio.Checked ? 1 : 3;
            intPort = port.ToString();
            intTimeOut = timeout;
            intMaxRepetitions = maxRepetitions;
            strIP = IpBox.Text;
            strCommunity = CommunityBox.Text;
            strMibFileDir = MibDirBox.Text;
            strContentName = ContentBox.Text;
            intSecurityLevel = NoAuthRadio.Checked ? 0 : DesEncrRadio.Checked ? 3 : 1;
            intAuthMethod = ShaRadio.Checked ? 1 : 0;
            strAuthPass = AuthPassBox.Text;
            strEncrPass = PrivPassBox.Text;
            SettingsStore.Save();
            return null;
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            string error = Store();
            if (error != null)
            {
                MessageBox.Show(error, Text);
                return;
            }
            DialogResult = DialogResult.OK;
        }

        private void BrowseDirButton_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.SelectedPath = MibDirBox.Text;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    MibDirBox.Text = dialog.SelectedPath;
                }
            }
        }
    }
}
