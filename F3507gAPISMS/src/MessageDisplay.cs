using System.Windows.Forms;

using Semc.MobileComputing.Pcsw.Card.Resources;

namespace F3507gAPI_SMS
{
    /// <summary>
    /// Tells the user about a state of the SMS tool in a message box.
    /// </summary>
    public static class MessageDisplay
    {
        public enum Severity
        {
            Information,
            Error
        }

        public static void ShowStatusMessage(string text, Severity severity)
        {
            ShowStatusMessage(text, MiscStrings.ApplicationName, severity);
        }

        public static void ShowStatusMessage(string text, string caption, Severity severity)
        {
            MessageBoxIcon icon = (severity == Severity.Error) ? MessageBoxIcon.Error : MessageBoxIcon.Information;
            MessageBox.Show(text, caption, MessageBoxButtons.OK, icon);
        }
    }
}
