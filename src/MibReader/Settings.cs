/*
 * Defines the connection settings dialog and keeps the chosen values in public static fields. Its
 * Windows Forms controls cover version, port, timeout, repetitions, security, community, host and
 * MIB directory. Because the fields are static, one set of values is shared by every Settings
 * instance, and any class can read them as Settings.strIP and so on without holding the dialog.
 */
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
    }
}
