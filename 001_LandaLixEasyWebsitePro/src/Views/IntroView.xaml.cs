using System.Windows.Controls;

namespace LandaLix.EasyWebsitePro.Views
{
	/// <summary>
	/// Interaction logic for IntroView.xaml
	/// </summary>
	public partial class IntroView : UserControl
	{
		public IntroView()
		{
			this.InitializeComponent();
		}
	}
}
