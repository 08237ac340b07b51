using System.Windows;

namespace LandaLix.EasyWebsitePro.Dialogs
{
    /// <summary>
    /// Interaction logic for ButtonHyperlinkDialog.xaml; DataContext is a ButtonHyperlinkPresenter.
    /// </summary>
    public partial class ButtonHyperlinkDialog : Window
    {
        public ButtonHyperlinkDialog()
        {
            InitializeComponent();
        }
    }
}
