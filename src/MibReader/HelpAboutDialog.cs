/*
 * Builds a fixed-size help and about form, with controls placed through Settings.Place. The
 * version label reads the executing assembly's version, the link label starts a process with
 * WebsiteUrl when clicked, and the OK button closes the form.
 */
namespace MibReader
{
    public class HelpAboutDialog : System.Windows.Forms.Form
    {
        internal const string ValueEmptyMessage = "Value can't be empty!";
        internal const string InternalErrorCaption = "Internal Error";
        internal System.Windows.Forms.Button OkButton;
        internal System.ComponentModel.IContainer Components;
        internal System.Windows.Forms.ErrorProvider ErrorNotifier;
        internal System.Windows.Forms.Label TitleLabel;
        internal System.Windows.Forms.Label VersionLabel;
        internal System.Windows.Forms.Label CopyrightLabel;
        internal System.Windows.Forms.LinkLabel WebsiteLink;
        internal System.Windows.Forms.PictureBox LogoPicture;
        internal System.Windows.Forms.Label DescriptionLabel;
        internal const string CopyrightText = "Copyright (c) the MibReader developers";
        /// <summary>Placeholder: no website yet.</summary>
        internal const string WebsiteUrl = "https://example.com/mibreader";
        internal const string DescriptionText = "MibReader browses SNMP MIB modules (SMIv1 and SMIv2) and talks SNMP v1, v2c and v3 to an agent: get, get-next, set, walk, poll graphs and traps.";

        public HelpAboutDialog()
        {
            Components = new System.ComponentModel.Container();
            ErrorNotifier = new System.Windows.Forms.ErrorProvider(Components);
            LogoPicture = Settings.Place(this, new System.Windows.Forms.PictureBox(), "", 12, 12, 64, 64);
            TitleLabel = Settings.Place(this, new System.Windows.Forms.Label(), "MibReader Help", 90, 12, 270);
            // Follows the version in the assembly's name, so it changes with each build's assembly
            // version.
            VersionLabel = Settings.Place(this, new System.Windows.Forms.Label(), "Version " + GetType().Assembly.GetName().Version, 90, 35, 270);
            CopyrightLabel = Settings.Place(this, new System.Windows.Forms.Label(), CopyrightText, 90, 58, 270);
            WebsiteLink = Settings.Place(this, new System.Windows.Forms.LinkLabel(), WebsiteUrl, 90, 81, 270);
            // Process.Start hands the string to the shell, which opens it with the default
            // handler.
            WebsiteLink.LinkClicked += delegate { System.Diagnostics.Process.Start(WebsiteUrl); };
            DescriptionLabel = Settings.Place(this, new System.Windows.Forms.Label(), "Load MIBs from the File menu and pick a node to see it. Set the agent under Tools > Settings, "
                + "then Get, Next, Walk or Set; the Poll tab graphs values, View > Trap receives traps.", 12, 100, 350, 110);
            OkButton = Settings.Place(this, new System.Windows.Forms.Button(), "OK", 287, 220, 75);
            OkButton.Click += delegate { Close(); };
            // Pressing Enter clicks OK and so closes the form.
            AcceptButton = OkButton;
            ClientSize = new System.Drawing.Size(375, 255);
            Text = "MibReader Help";
        }
    }
}
