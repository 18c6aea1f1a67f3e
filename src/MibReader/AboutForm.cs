using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace MibReader
{
    /// <summary>
    /// Shows product, version and licence information.
    /// </summary>
    internal class AboutForm : Form
    {
        internal Button OkButton;
        internal Label ProductLabel;
        internal Label CopyrightLabel;
        internal LinkLabel WebsiteLink;
        internal Label DescriptionLabel;
        internal TextBox DescriptionTextBox;
        internal ProductLicense LicenseInfo;
        internal System.ComponentModel.Container Container;
        internal Label VersionLabel;
        internal Label BuildLabel;
        internal Label LicenseLabel;
        internal Label ExpiryLabel;
        internal Type FormType;

        internal AboutForm()
        {
            Container = new System.ComponentModel.Container();
            Version version = GetType().Assembly.GetName().Version;
            FormType = typeof(MibViewerLic);
            License license;
            LicenseInfo = LicenseManager.IsValid(FormType, this, out license) ? license as ProductLicense : null;
            ProductLabel = Settings.Place(this, new Label(), "MibReader", 12, 12, 350);
            VersionLabel = Settings.Place(this, new Label(), "Version " + version.ToString(2), 12, 35, 170);
            BuildLabel = Settings.Place(this, new Label(), "Build " + version.Build + "." + version.Revision, 190, 35, 170);
            CopyrightLabel = Settings.Place(this, new Label(), HelpAboutDialog.CopyrightText, 12, 58, 350);
            WebsiteLink = Settings.Place(this, new LinkLabel(), HelpAboutDialog.WebsiteUrl, 12, 81, 350);
            WebsiteLink.LinkClicked += delegate { System.Diagnostics.Process.Start(HelpAboutDialog.WebsiteUrl); };
            LicenseLabel = Settings.Place(this, new Label(), LicenseInfo == null ? "Not licensed" : "Licensed to " + LicenseInfo.Holder + " (" + LicenseInfo.Product + ", edition " + LicenseInfo.Edition + ")", 12, 104, 350);
            ExpiryLabel = Settings.Place(this, new Label(), LicenseInfo == null ? "" : "The licence does not expire.", 12, 127, 350);
            DescriptionLabel = Settings.Place(this, new Label(), "Description:", 12, 150, 350);
            DescriptionTextBox = Settings.Place(this, new TextBox(), HelpAboutDialog.DescriptionText, 12, 172, 350);
            DescriptionTextBox.Multiline = true;
            DescriptionTextBox.ReadOnly = true;
            DescriptionTextBox.Height = 80;
            OkButton = Settings.Place(this, new Button(), "OK", 287, 262, 75);
            OkButton.Click += delegate { Close(); };
            AcceptButton = OkButton;
            ClientSize = new System.Drawing.Size(375, 297);
            Text = "About MibReader";
        }
    }
}
