using System.Windows;

namespace LandaLix.EasyWebsitePro.Tools
{
    /// <summary>
    /// The program's message box.
    /// </summary>
    public static class EWPMessageBox
    {
        /// <summary>
        /// Shows the message box over owner (without owner when there is none yet).
        /// </summary>
        public static MessageBoxResult DoShow(Window owner, string text, string caption, MessageBoxButton buttons, MessageBoxImage image)
        {
            return owner != null ? MessageBox.Show(owner, text, caption, buttons, image) : MessageBox.Show(text, caption, buttons, image);
        }
    }
}
