using System.Windows.Controls;

namespace LandaLix.EasyWebsitePro.Views
{
	/// <summary>
	/// Interaction logic for LogoView.xaml
	/// </summary>
	public partial class LogoView : UserControl
	{
		public LogoView()
		{
			this.InitializeComponent();
		}
	}
}
