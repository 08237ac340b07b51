using System.Windows.Controls;

namespace LandaLix.EasyWebsitePro.Views
{
	/// <summary>
	/// Interaction logic for BrowserIntroTemplate.xaml
	/// </summary>
	public partial class BrowserIntroTemplate : UserControl
	{
		public BrowserIntroTemplate()
		{
			this.InitializeComponent();
		}
	}
}
