using System;
using System.Windows.Forms;

namespace SimDriverNET.Utils
{
    /// <summary>
    /// Modal error message with the exception's details, for the host and its plugins.
    /// </summary>
    public static class ErrorDialog
    {
        public static void Show(string title, string message, Exception ex)
        {
            string text = ex == null ? message : message + Environment.NewLine + Environment.NewLine + ex;
            MessageBox.Show(text, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
