/*
 * A WPF user control for project settings; its code loads the XAML layout and holds a
 * host-assigned parent window reference.
 */
using System.Windows;
using System.Windows.Controls;

namespace LandaLix.EasyWebsitePro.Dialogs
{
    /// <summary>
    /// Interaction logic for SettingsProjectView.xaml
    /// </summary>
    public partial class SettingsProjectView : UserControl
    {
        public SettingsProjectView()
        {
            InitializeComponent();
        }

        public Window winParent { get; set; }
    }
}
