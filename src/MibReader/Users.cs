/*
 * Declares a Windows Forms dialog for SNMP version 3 users, with add and delete buttons, name,
 * context and two password boxes. It also has radio buttons for access, security level,
 * authentication type, and a privacy type group. Radio buttons sharing one container are mutually
 * exclusive, so each group records a single choice.
 */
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
    }
}
