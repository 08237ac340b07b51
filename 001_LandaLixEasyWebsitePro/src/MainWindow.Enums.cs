/*
 * Declares two private enums nested in MainWindow. Each is a run of consecutive integer values
 * starting at zero.
 */
using System.Resources;
using System.Windows;
using System.Windows.Threading;
using LandaLix.EasyWebsitePro.Controls;
using LandaLix.EasyWebsitePro.Presenters;
using LandaLix.EasyWebsitePro.Project;
using LandaLix.EasyWebsitePro.Tools;
using LandaLix.EasyWebsitePro.Views;
using Microsoft.Win32;
using LandaLix.EasyWebsitePro.Translation;
using System.Diagnostics.CodeAnalysis;

namespace LandaLix.EasyWebsitePro
{
	/// <summary>
	/// Interaction logic for MainWindow.xaml
	/// </summary>
	public partial class MainWindow : Window
	{
		#region enums, Window Controls
		/// <summary>
		/// Seventeen values, Topic0 through Topic16, numbered 0 to 16 without gaps.
		/// </summary>
		private enum ExtrasTopic
		{
			Topic0 = 0,
			Topic1 = 1,
			Topic2 = 2,
			Topic3 = 3,
			Topic4 = 4,
			Topic5 = 5,
			Topic6 = 6,
			Topic7 = 7,
			Topic8 = 8,
			Topic9 = 9,
			Topic10 = 10,
			Topic11 = 11,
			Topic12 = 12,
			Topic13 = 13,
			Topic14 = 14,
			Topic15 = 15,
			Topic16 = 16
		}

		/// <summary>
		/// Six values, Section0 through Section5, numbered 0 to 5 without gaps.
		/// </summary>
		private enum ExtrasSection
		{
			Section0 = 0,
			Section1 = 1,
			Section2 = 2,
			Section3 = 3,
			Section4 = 4,
			Section5 = 5
		}
		#endregion
	}
}
