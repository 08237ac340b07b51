using System.Windows.Controls;

namespace LandaLix.EasyWebsitePro.Views
{
	/// <summary>
	/// Interaction logic for BrowserIntroSound.xaml
	/// </summary>
	public partial class BrowserIntroSound : UserControl
	{
		public BrowserIntroSound()
		{
			this.InitializeComponent();
		}
	}
}
