using System;
using System.Windows.Forms;

namespace MibReader
{
    internal static class Program
    {
        /// <summary>
        /// Loads the saved settings and runs the main window.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            new XMLSettings().Load();
            Application.EnableVisualStyles();
            Application.Run(new MibViewer());
        }
    }
}
