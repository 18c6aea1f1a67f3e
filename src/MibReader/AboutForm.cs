using System;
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
    }
}
