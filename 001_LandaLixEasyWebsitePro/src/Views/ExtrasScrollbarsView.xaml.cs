using System.Windows.Controls;

namespace LandaLix.EasyWebsitePro.Views
{
	/// <summary>
	/// Interaction logic for ExtrasScrollbarsView.xaml
	/// </summary>
	public partial class ExtrasScrollbarsView : UserControl
	{
		public ExtrasScrollbarsView()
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
