using System.Windows.Controls;

namespace LandaLix.EasyWebsitePro.Views
{
	/// <summary>
	/// Interaction logic for CreateView.xaml
	/// </summary>
	public partial class CreateView : UserControl
	{
		public CreateView()
		{
			this.InitializeComponent();
		}
	}
}
