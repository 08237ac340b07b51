using System.Windows.Controls;

namespace LandaLix.EasyWebsitePro.Views
{
	/// <summary>
	/// Interaction logic for LayoutView.xaml
	/// </summary>
	public partial class LayoutView : UserControl
	{
		public LayoutView()
		{
			this.InitializeComponent();
		}
	}
}
