/*
 * Shows a formatted error with a fixed reinstall and contact suffix in a message box, then asks
 * the application to exit.
 */
using System.Windows.Forms;

namespace ChordCreator.ViewServices
{
    /// <summary>
    /// Static class containing some additional functions for dialogs.
    /// </summary>
    public static class MessageHelper
    {
        public static void ShowCriticalError(string message, params object[] args)
        {
            string errMessage = string.Format(message, args);
            MessageBox.Show(errMessage + " Reinstalling may fix this problem. Contact brirolin@mail.ru for details with subject 'Chord Creator'");
            // Runs after the box is closed.
            Application.Exit();
        }
    }
}
