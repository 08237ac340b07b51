using System.Windows.Controls;

namespace LandaLix.EasyWebsitePro.Views
{
	/// <summary>
	/// Interaction logic for ExtrasMailformView.xaml
	/// </summary>
	public partial class ExtrasMailformView : UserControl
	{
		public ExtrasMailformView()
		{
			this.InitializeComponent();
		}
	}
}
