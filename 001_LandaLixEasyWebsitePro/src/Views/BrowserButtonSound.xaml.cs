using System.Windows.Controls;

namespace LandaLix.EasyWebsitePro.Views
{
	/// <summary>
	/// Interaction logic for BrowserButtonSound.xaml
	/// </summary>
	public partial class BrowserButtonSound : UserControl
	{
		public BrowserButtonSound()
		{
			this.InitializeComponent();
		}
	}
}
