using System.Windows.Controls;

namespace LandaLix.EasyWebsitePro.Views
{
	/// <summary>
	/// Interaction logic for BrowserLayoutImage.xaml
	/// </summary>
	public partial class BrowserLayoutImage : UserControl
	{
		public BrowserLayoutImage()
		{
			this.InitializeComponent();
		}
	}
}
