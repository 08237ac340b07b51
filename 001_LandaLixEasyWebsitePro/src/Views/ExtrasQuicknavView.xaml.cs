using System.Windows.Controls;

namespace LandaLix.EasyWebsitePro.Views
{
	/// <summary>
	/// Interaction logic for ExtrasQuicknavView.xaml
	/// </summary>
	public partial class ExtrasQuicknavView : UserControl
	{
		public ExtrasQuicknavView()
		{
			this.InitializeComponent();
		}
	}
}
