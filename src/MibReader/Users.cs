/*
 * Declares a Windows Forms dialog for SNMP version 3 users, with add and delete buttons, name,
 * context and two password boxes. It also has radio buttons for access, security level,
 * authentication type, and a privacy type group. Radio buttons sharing one container are mutually
 * exclusive, so each group records a single choice.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace MibReader
{
    /// <summary>
    /// Dialog for managing snmp v3 users.
    /// </summary>
    public class Users : Form
    {
        internal System.ComponentModel.IContainer Components;
        internal Button AddUserButton;
        internal Button DeleteUserButton;
        internal TextBox UserNameBox;
        internal Label UserNameLabel;
        internal GroupBox AccessGroup;
        internal RadioButton ReadOnlyRadio;
        internal RadioButton ReadWriteRadio;
        internal RadioButton NoAccessRadio;
        internal TextBox AuthPassBox;
        internal Label AuthPassLabel;
        internal TextBox PrivPassBox;
        internal Label PrivPassLabel;
        internal RadioButton AuthNoPrivRadio;
        internal TextBox ContextNameBox;
        internal Label ContextNameLabel;
        internal RadioButton AuthPrivRadio;
        internal GroupBox AuthTypeGroup;
        internal RadioButton Md5Radio;
        internal RadioButton ShaRadio;
        internal GroupBox PrivTypeGroup;
        internal XMLSettings SettingsStore = new XMLSettings();

        public Users()
        {
            UserNameLabel = Settings.Place(this, new Label(), "User name:", 12, 15, 100);
            UserNameBox = Settings.Place(this, new TextBox(), "", 115, 12, 160);
            ContextNameLabel = Settings.Place(this, new Label(), "Context:", 12, 45, 100);
            ContextNameBox = Settings.Place(this, new TextBox(), "", 115, 42, 160);
            AuthPassLabel = Settings.Place(this, new Label(), "Auth password:", 12, 75, 100);
            AuthPassBox = Settings.Place(this, new TextBox(), "", 115, 72, 160);
            PrivPassLabel = Settings.Place(this, new Label(), "Priv password:", 12, 105, 100);
            PrivPassBox = Settings.Place(this, new TextBox(), "", 115, 102, 160);
            AuthPassBox.PasswordChar = '*';
            PrivPassBox.PasswordChar = '*';
            AuthTypeGroup = Settings.Place(this, new GroupBox(), "Authentication", 12, 135, 130, 70);
            Md5Radio = Settings.Place(AuthTypeGroup, new RadioButton(), "MD5", 10, 20, 100);
            ShaRadio = Settings.Place(AuthTypeGroup, new RadioButton(), "SHA", 10, 42, 100);
            PrivTypeGroup = Settings.Place(this, new GroupBox(), "Privacy", 150, 135, 125, 70);
            AuthNoPrivRadio = Settings.Place(PrivTypeGroup, new RadioButton(), "None", 10, 20, 105);
            AuthPrivRadio = Settings.Place(PrivTypeGroup, new RadioButton(), "DES", 10, 42, 105);
            AccessGroup = Settings.Place(this, new GroupBox(), "Access", 290, 6, 120, 95);
            ReadOnlyRadio = Settings.Place(AccessGroup, new RadioButton(), "Read only", 10, 20, 100);
            ReadWriteRadio = Settings.Place(AccessGroup, new RadioButton(), "Read write", 10, 44, 100);
            NoAccessRadio = Settings.Place(AccessGroup, new RadioButton(), "No access", 10, 68, 100);
            AddUserButton = Settings.Place(this, new Button(), "Add", 290, 140, 120);
            DeleteUserButton = Settings.Place(this, new Button(), "Delete", 290, 175, 120);
            AddUserButton.Click += AddUserButton_Click;
            DeleteUserButton.Click += DeleteUserButton_Click;
            Md5Radio.Checked = true;
            AuthNoPrivRadio.Checked = true;
            ReadOnlyRadio.Checked = true;
            ClientSize = new Size(425, 220);
            Text = "Users";
        }

        /// <summary>No auth password: noAuthNoPriv.</summary>
        private void AddUserButton_Click(object sender, EventArgs e)
        {
            if (NameMissing())
            {
                return;
            }
            DataRow row = SettingsStore.GetUser(UserNameBox.Text) ?? SettingsStore.SettingsData.Tables["Users"].Rows.Add();
            row["UserName"] = UserNameBox.Text;
            row["ContextName"] = ContextNameBox.Text;
            row["AuthPassword"] = AuthPassBox.Text;
            row["PrivPassword"] = PrivPassBox.Text;
            row["SecurityLevel"] = AuthPassBox.Text.Length == 0 ? 0 : AuthPrivRadio.Checked ? 3 : 1;
            row["AuthMethod"] = ShaRadio.Checked ? 1 : 0;
            row["Access"] = ReadWriteRadio.Checked ? "rw" : NoAccessRadio.Checked ? "none" : "ro";
            SettingsStore.Save();
        }

        private void DeleteUserButton_Click(object sender, EventArgs e)
        {
            DataRow row = NameMissing() ? null : SettingsStore.GetUser(UserNameBox.Text);
            if (row != null)
            {
                row.Table.Rows.Remove(row);
                SettingsStore.Save();
            }
        }

        private bool NameMissing()
        {
            if (UserNameBox.Text.Length == 0)
            {
                MessageBox.Show(HelpAboutDialog.ValueEmptyMessage, Text);
            }
            return UserNameBox.Text.Length == 0;
        }
    }
}
