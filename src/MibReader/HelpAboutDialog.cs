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
    }
}
