using System.Windows.Controls;

namespace LandaLix.EasyWebsitePro.Views
{
	/// <summary>
	/// Interaction logic for BrowserLayoutTheme.xaml
	/// </summary>
	public partial class BrowserLayoutTheme : UserControl
	{
		public BrowserLayoutTheme()
		{
			this.InitializeComponent();
		}
	}
}
