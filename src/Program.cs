using System;
using System.Windows.Forms;

namespace ChordCreator
{
    internal static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Standard initialization for Windows
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Run main form
            Application.Run(new MainForm());
        }
    }
}
