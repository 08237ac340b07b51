/*
 * Builds the control's XAML-defined content in its constructor and adds no further behaviour.
 */
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics.CodeAnalysis;

namespace LandaLix.EasyWebsitePro.Views
{
	/// <summary>
	/// Interaction logic for ExtrasMetatagView.xaml
	/// </summary>
    [SuppressMessage(
        "StyleCop.CSharp.DocumentationRules",
        "SA1600:ElementsMustBeDocumented",
        Justification = "None")]
	public partial class ExtrasMetatagView : UserControl
	{
		public ExtrasMetatagView()
		{
			// Without this call the XAML content is never created.
			this.InitializeComponent();
		}
	}
}
