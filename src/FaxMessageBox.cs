/*
 * Shows a modal error dialog whose message is formatted from the arguments.
 */
using System.Windows.Forms;
namespace FaxControl
{
    internal static class FaxMessageBox
    {
        public static void Error(string message, params object[] parameters)
        {
            Form activeForm = Form.ActiveForm;
            // The caption is the active form's title, or empty when no form of this application is
            // active.
            MessageBox.Show(
                string.Format(message, parameters),
                activeForm != null ? activeForm.Text : string.Empty,
                MessageBoxButtons.OK,
                MessageBoxIcon.Hand);
        }
    }
}
