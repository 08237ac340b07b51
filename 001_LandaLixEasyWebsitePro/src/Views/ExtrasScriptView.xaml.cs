using System.Windows.Controls;

namespace LandaLix.EasyWebsitePro.Views
{
	/// <summary>
	/// Interaction logic for ExtrasScriptView.xaml
	/// </summary>
	public partial class ExtrasScriptView : UserControl
	{
		public ExtrasScriptView()
		{
			this.InitializeComponent();
		}
	}
}
