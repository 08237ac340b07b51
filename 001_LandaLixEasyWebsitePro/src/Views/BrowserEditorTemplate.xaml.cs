using System.Windows.Controls;

namespace LandaLix.EasyWebsitePro.Views
{
	/// <summary>
	/// Interaction logic for BrowserEditorTemplate.xaml
	/// </summary>
	public partial class BrowserEditorTemplate : UserControl
	{
		public BrowserEditorTemplate()
		{
			this.InitializeComponent();
		}
	}
}
