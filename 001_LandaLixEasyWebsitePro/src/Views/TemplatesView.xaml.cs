using System.Windows.Controls;

namespace LandaLix.EasyWebsitePro.Views
{
	/// <summary>
	/// Interaction logic for TemplatesView.xaml
	/// </summary>
	public partial class TemplatesView : UserControl
	{
		public TemplatesView()
		{
			this.InitializeComponent();
		}
	}
}
