/*
 * Copies the application's template categories into a checkable list for the project settings view
 * and writes the user's choices back into the project as category Ids. SetCategories marks each
 * copy checked when its Id already appears in Project.Categories, and GetCategories replaces those
 * Ids with the checked ones. Project must be assigned before either call, and SetCategories must
 * fill the list before GetCategories can read it. Any exception is logged, not rethrown.
 */
using System.Collections.ObjectModel;
using LandaLix.EasyWebsitePro.Dialogs;
using LandaLix.EasyWebsitePro.Project;
using LandaLix.EasyWebsitePro.Translation;
using LandaLix.EasyWebsitePro.Tools;
using System;

namespace LandaLix.EasyWebsitePro.Presenters
{
	public class SettingsProjectViewPresenter : PresenterBase<SettingsProjectView>
	{
		private readonly ApplicationPresenter m_applicationPresenter;

		private clsProject _project;

		private ObservableCollection<clsCategory> _listCategories;

		public clsProject Project
		{
			get
			{
				return this._project;
			}
			set
			{
				this._project = value;
			}
		}

		public ObservableCollection<clsCategory> ListCategories
		{
			get
			{
				return this._listCategories;
			}
			set
			{
				this._listCategories = value;
			}
		}

		public ApplicationPresenter AppPresenter => this.m_applicationPresenter;

		public clsProject CurProject => this.m_applicationPresenter.CurProject;

		public SettingsProjectView AccessSettingsProjectView => base.View;

		public SettingsProjectViewPresenter(ApplicationPresenter applicationPresenter, SettingsProjectView view)
			: base(view, "")
		{
			this._listCategories = new ObservableCollection<clsCategory>();
			this.m_applicationPresenter = applicationPresenter;
		}

		public void SetCategories()
		{
			try
			{
				foreach (clsCategory item in this.m_applicationPresenter.TemplateCategories.Category)
				{
					// A new object is checked and translated, so the template item itself is not
					// modified here.
					clsCategory listCategory = new clsCategory();
					listCategory.CopyFrom(item);
					listCategory.Name = Translator.TryTagTranslation(listCategory.Name);
					// For example, if Project.Categories holds 3 and 7, only the copy with Id 7
					// gets checked.
					foreach (int category in this.Project.Categories)
					{
						if (category == listCategory.Id)
						{
							listCategory.IsChecked = true;
							break;
						}
					}
					this._listCategories.Add(listCategory);
				}
			}
			catch (Exception ex)
			{
				clsLogging.WriteLog(ex, clsLogging.LogLevel.Error);
			}
		}

		public void GetCategories()
		{
			try
			{
				// Clearing first means an empty or all-unchecked list leaves the project with no
				// categories.
				this.Project.Categories.Clear();
				foreach (clsCategory listCategory in this.ListCategories)
				{
					if (listCategory.IsChecked)
					{
						this.Project.Categories.Add(listCategory.Id);
					}
				}
			}
			catch (Exception ex)
			{
				clsLogging.WriteLog(ex, clsLogging.LogLevel.Error);
			}
		}
	}
}
