using System.Windows.Controls;

namespace LandaLix.EasyWebsitePro.Views
{
	/// <summary>
	/// Interaction logic for HelpView.xaml
	/// </summary>
	public partial class HelpView : UserControl
	{
		public HelpView()
		{
			this.InitializeComponent();
		}
	}
}
