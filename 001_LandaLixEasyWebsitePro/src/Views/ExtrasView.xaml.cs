/*
 * Hosts the editor views for each kind of extra inside frameGrid and shows only the one matching
 * the application's selected extra type. When the control loads, each view is hidden, given its
 * own presenter and added to the grid; that presenter is built from the AppPresenter of this
 * control's ExtrasPresenter DataContext. OnExtrasOK then hides all the views and reveals the one
 * whose slot matches the type name. The help button maps the same type names to help topics, and
 * the back button raises ExtrasBrowserOpenClick.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using LandaLix.EasyWebsitePro.Presenters;
using LandaLix.EasyWebsitePro.Project;
using LandaLix.EasyWebsitePro.Tools;
using System.Diagnostics.CodeAnalysis;

namespace LandaLix.EasyWebsitePro.Views
{
	/// <summary>
	/// Interaction logic for ExtrasView.xaml
	/// </summary>
	[SuppressMessage(
        "StyleCop.CSharp.DocumentationRules",
        "SA1600:ElementsMustBeDocumented",
        Justification = "None")]
	public partial class ExtrasView : UserControl
	{
		#region Events
		/// <summary>
		/// Raised when the back button is clicked, so that the
		/// container can show the extras browser again.
		/// </summary>
		public event EventHandler<EventArgs> ExtrasBrowserOpenClick;
		#endregion

		#region private data members
		/// <summary>
		/// Frame last accepted by SelectedFrame; it stays null until a UserControl is assigned
		/// there.
		/// </summary>
		private ContentControl mSelectedFrame;
		/// <summary>
		/// Views are addressed by fixed slot: 0 Scrollbars, 1 Metatag, 2 Quicknav, 3 Linkdeco, 4
		/// Script, 6 Mailform. Slot 5 holds null, so Loaded and OnExtrasOK never touch it and the
		/// hide loop checks for null.
		/// </summary>
		private ContentControl[] mContents = new ContentControl[]
		{	new ExtrasScrollbarsView(),
			new ExtrasMetatagView(),
			new ExtrasQuicknavView(),
			new ExtrasLinkdecoView(),
			new ExtrasScriptView(),
			null,
			new ExtrasMailformView()
		};

		#endregion

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the ExtrasView class.
		/// </summary>
		public ExtrasView()
		{
			this.InitializeComponent();
		}
		#endregion
		public ContentControl SelectedFrame
		{
			get { return mSelectedFrame; }
			// Only a different value changes anything. The old frame is hidden only when both old
			// and new are UserControls, and the new value is stored only if it is a UserControl.
			// The new value is made visible either way, so a non-UserControl value is shown while
			// the old frame stays current.
			set
			{
				if (value != this.SelectedFrame)
				{
					if (this.SelectedFrame is UserControl && value is UserControl)
					{
						this.SelectedFrame.Visibility = Visibility.Hidden;
					}

					if (value is UserControl)
					{
						mSelectedFrame = value;
					}

					value.Visibility = Visibility.Visible;
				}
			}
		}

		/// <summary>
		/// Each view is hidden first, so nothing shows until OnExtrasOK picks one. The cast of
		/// DataContext to ExtrasPresenter needs that DataContext set before loading. If a step
		/// throws, the exception is logged and the later views are not added to the grid.
		/// </summary>
		private void UserControl_Loaded(object sender, RoutedEventArgs e)
		{
			try
			{
				// these are the custom controls
				mContents[0].Visibility = Visibility.Hidden;
				mContents[0].DataContext =
					new ExtrasScrollbarsPresenter(
					((ExtrasPresenter)this.DataContext).AppPresenter,
					mContents[0] as ExtrasScrollbarsView);
				this.frameGrid.Children.Add(mContents[0]);

				// these are the custom controls
				mContents[1].Visibility = Visibility.Hidden;
				mContents[1].DataContext =
					new ExtrasMetatagPresenter(
					((ExtrasPresenter)this.DataContext).AppPresenter,
					mContents[1] as ExtrasMetatagView);
				this.frameGrid.Children.Add(mContents[1]);

				// these are the custom controls
				mContents[2].Visibility = Visibility.Hidden;
				mContents[2].DataContext =
					new ExtrasQuicknavPresenter(
					((ExtrasPresenter)this.DataContext).AppPresenter,
					mContents[2] as ExtrasQuicknavView);
				this.frameGrid.Children.Add(mContents[2]);

				// these are the custom controls
				mContents[3].Visibility = Visibility.Hidden;
				mContents[3].DataContext =
					new ExtrasLinkdecoPresenter(
					((ExtrasPresenter)this.DataContext).AppPresenter,
					mContents[3] as ExtrasLinkdecoView);
				this.frameGrid.Children.Add(mContents[3]);

				// these are the custom controls
				mContents[4].Visibility = Visibility.Hidden;
				mContents[4].DataContext =
					new ExtrasScriptPresenter(
					((ExtrasPresenter)this.DataContext).AppPresenter,
					mContents[4] as ExtrasScriptView);
				this.frameGrid.Children.Add(mContents[4]);

				mContents[6].Visibility = Visibility.Hidden;
				mContents[6].DataContext =
					new ExtrasMailformPresenter(
					((ExtrasPresenter)this.DataContext).AppPresenter,
					mContents[6] as ExtrasMailformView);
				this.frameGrid.Children.Add(mContents[6]);

				// One transparent brush is shared by all six views; Freeze makes it read-only once
				// it has been assigned.
				var color = new SolidColorBrush(Colors.Transparent);
				(mContents[0] as ExtrasScrollbarsView).Background = color;
				(mContents[1] as ExtrasMetatagView).Background = color;
				(mContents[2] as ExtrasQuicknavView).Background = color;
				(mContents[3] as ExtrasLinkdecoView).Background = color;
				(mContents[4] as ExtrasScriptView).Background = color;
				(mContents[6] as ExtrasMailformView).Background = color;
				color.Freeze();
			}
			catch (Exception exc)
			{
				clsLogging.WriteLog(exc, clsLogging.LogLevel.Error);
			}
		}

		/// <summary>
		/// Passes the project-loaded notice only to the views in slots 0 and 3.
		/// </summary>
		public void OnProjectLoaded()
		{
			(mContents[0] as ExtrasScrollbarsView).OnProjectLoaded();
			(mContents[3] as ExtrasLinkdecoView).OnProjectLoaded();
		}

		public void OnExtrasOK()
		{
			try
			{
				// With no selected extra type, the method returns without hiding or showing
				// anything.
				clsExtraType type = ((ExtrasPresenter)this.DataContext)
					.AppPresenter.SelectedExtraType;
				if (type != null)
				{
                    // Hide all contents
                    foreach (ContentControl content in mContents)
                    {
                        if (content != null)
                            content.Visibility = Visibility.Hidden;
                    }
					// TypeName is matched exactly, case included. For example, "MailForm" shows
					// slot 6, while an unmatched name leaves every view hidden after the loop
					// above.
					switch (type.TypeName)
					{
						case "Scrollbars":
							mContents[0].Visibility = Visibility.Visible;
							break;
						case "Metatags":
							mContents[1].Visibility = Visibility.Visible;
							break;
						case "Quicknav":
							mContents[2].Visibility = Visibility.Visible;
							break;
						case "LinkDeco":
							mContents[3].Visibility = Visibility.Visible;
							break;
						case "Scripts":
							mContents[4].Visibility = Visibility.Visible;
							break;
						case "MailForm":
							mContents[6].Visibility = Visibility.Visible;
							break;
					}
				}
			}
			catch (Exception exc)
			{
				clsLogging.WriteLog(exc, clsLogging.LogLevel.Error);
			}
		}

		#region Event handlers
		private void btnBack_Click(object sender, RoutedEventArgs e)
		{
			this.ExtrasBrowserOpenClick(this, EventArgs.Empty);
		}

		private void btnHelp_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				ApplicationPresenter mPresenter =
					((ExtrasPresenter)this.DataContext).AppPresenter;
				clsExtraType type = ((ExtrasPresenter)this.DataContext)
					.AppPresenter.SelectedExtraType;
				if (type != null)
				{
					// Uses the same type names as OnExtrasOK. A name with no case here, such as
					// "MailForm", opens no help and logs nothing.
					switch(type.TypeName)
					{
						case "Scrollbars":
							mPresenter.AccessMainWindow.DoShowHelp(HelpTopic.EWP_Extras_Scrollbars, HelpGroup.Help);
							break;
						case "Metatags":
							mPresenter.AccessMainWindow.DoShowHelp(HelpTopic.EWP_Extras_Metatags, HelpGroup.Help);
							break;
						case "Quicknav":
							mPresenter.AccessMainWindow.DoShowHelp(HelpTopic.EWP_Extras_Quicknav, HelpGroup.Help);
							break;
						case "LinkDeco":
							mPresenter.AccessMainWindow.DoShowHelp(HelpTopic.EWP_Extras_LinkDeco, HelpGroup.Help);
							break;
						case "Scripts":
							mPresenter.AccessMainWindow.DoShowHelp(HelpTopic.EWP_Extras_Scripts, HelpGroup.Help);
							break;
					}
				}
			}
			catch(Exception exc)
			{
				clsLogging.WriteLog(exc,clsLogging.LogLevel.Error);
			}

		}
		#endregion
	}
}
