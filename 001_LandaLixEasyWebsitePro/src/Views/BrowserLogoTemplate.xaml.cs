using System.Windows.Controls;

namespace LandaLix.EasyWebsitePro.Views
{
	/// <summary>
	/// Interaction logic for BrowserLogoTemplate.xaml
	/// </summary>
	public partial class BrowserLogoTemplate : UserControl
	{
		public BrowserLogoTemplate()
		{
			this.InitializeComponent();
		}
	}
}
