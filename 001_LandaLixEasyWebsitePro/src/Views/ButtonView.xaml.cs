using System;
using System.Windows;
using System.Windows.Controls;
using LandaLix.EasyWebsitePro.Dialogs;
using LandaLix.EasyWebsitePro.Presenters;
using LandaLix.EasyWebsitePro.Project;
using LandaLix.EasyWebsitePro.Tools;

namespace LandaLix.EasyWebsitePro.Views
{
	/// <summary>
	/// Interaction logic for ButtonView.xaml: the project's buttons; DataContext is a ButtonPresenter.
	/// </summary>
	public partial class ButtonView : UserControl
	{
		public ButtonView()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Raised without a null check: the main window hooks it to show the template browser.
		/// </summary>
		public event EventHandler<EventArgs> ButtonTemplateBrowserOpenClick;

		/// <summary>
		/// The chosen button is also the global button the template browser gives its template to.
		/// </summary>
		private void lstButtons_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			ApplicationPresenter ap = ((ButtonPresenter)this.DataContext).AppPresenter;
			ap.SelectedButton = ap.SelectedGlobalButton = lstButtons.SelectedItem as clsButton;
		}

		private void btnTemplate_Click(object sender, RoutedEventArgs e)
		{
			if (lstButtons.SelectedItem != null) this.ButtonTemplateBrowserOpenClick(this, EventArgs.Empty);
		}

		/// <summary>
		/// Lets the user link the selected button to one of the project's pages.
		/// </summary>
		private void btnHyperlink_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				clsButton b = lstButtons.SelectedItem as clsButton;
				if (b == null) return;
				ButtonHyperlinkDialog dialog = new ButtonHyperlinkDialog();
				dialog.DataContext = new ButtonHyperlinkPresenter(((ButtonPresenter)this.DataContext).AppPresenter, dialog) { ButtonHyperlink = b.ButtonHyperlink };
				dialog.Owner = Window.GetWindow(this);
				string idContent = b.ButtonHyperlink.IdContent;
				dialog.ShowDialog();
				if (b.ButtonHyperlink.IdContent != idContent) ((ButtonPresenter)this.DataContext).AppPresenter.CurProject.IsDirty = true;
			}
			catch (Exception ex)
			{
				clsLogging.WriteLog(ex, clsLogging.LogLevel.Error);
			}
		}
	}
}
