using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using LandaLix.EasyWebsitePro.Presenters;
using LandaLix.EasyWebsitePro.Project;
using LandaLix.EasyWebsitePro.Tools;

namespace LandaLix.EasyWebsitePro.Views
{
	/// <summary>
	/// Interaction logic for BrowserExtras.xaml: picks the extra type; DataContext is the ApplicationPresenter.
	/// </summary>
	public partial class BrowserExtras : UserControl
	{
		public BrowserExtras()
		{
			this.InitializeComponent();
			// The names ExtrasView maps to its pages.
			lstExtraTypes.ItemsSource = new[] { "Scrollbars", "Metatags", "Quicknav", "LinkDeco", "Scripts", "MailForm" }
				.Select(n => new clsExtraType { TypeName = n }).ToList();
		}

		/// <summary>
		/// Raised without a null check: the main window hooks both.
		/// </summary>
		public event EventHandler<EventArgs> ExtrasOKClick;
		public event EventHandler<EventArgs> ExtrasCancelClick;

		private void btnOK_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				((ApplicationPresenter)this.DataContext).SelectedExtraType = lstExtraTypes.SelectedItem as clsExtraType;
				this.ExtrasOKClick(this, EventArgs.Empty);
			}
			catch (Exception ex)
			{
				clsLogging.WriteLog(ex, clsLogging.LogLevel.Error);
			}
		}

		private void btnCancel_Click(object sender, RoutedEventArgs e)
		{
			this.ExtrasCancelClick(this, EventArgs.Empty);
		}
	}
}
