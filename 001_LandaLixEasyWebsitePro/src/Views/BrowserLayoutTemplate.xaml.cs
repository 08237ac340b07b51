using System.Windows.Controls;

namespace LandaLix.EasyWebsitePro.Views
{
	/// <summary>
	/// Interaction logic for BrowserLayoutTemplate.xaml
	/// </summary>
	public partial class BrowserLayoutTemplate : UserControl
	{
		public BrowserLayoutTemplate()
		{
			this.InitializeComponent();
		}
	}
}
