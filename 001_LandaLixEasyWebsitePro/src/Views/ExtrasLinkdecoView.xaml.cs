using System.Windows.Controls;

namespace LandaLix.EasyWebsitePro.Views
{
	/// <summary>
	/// Interaction logic for ExtrasLinkdecoView.xaml
	/// </summary>
	public partial class ExtrasLinkdecoView : UserControl
	{
		public ExtrasLinkdecoView()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Called by ExtrasView when a project is loaded; the page shows no project data yet.
		/// </summary>
		public void OnProjectLoaded()
		{
		}
	}
}
