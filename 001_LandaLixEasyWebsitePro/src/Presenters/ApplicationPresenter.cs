using System.Collections.Generic;
using LandaLix.EasyWebsitePro.Project;
using LandaLix.EasyWebsitePro.Tools;

namespace LandaLix.EasyWebsitePro.Presenters
{
    /// <summary>
    /// Holds the template library, the current project and the selections the views share.
    /// </summary>
    public class ApplicationPresenter : PresenterBase<MainWindow>
    {
        private clsProject _curProject;
        private readonly clsTemplateLibrary _library;
        private readonly List<clsTreeButtonTemplate> _treeButtonTemplates = new List<clsTreeButtonTemplate>();

        /// <summary>
        /// Loads the template library and makes one tree node per button template.
        /// </summary>
        public ApplicationPresenter(MainWindow view)
            : base(view, "")
        {
            _library = clsTemplateLibrary.Load(Settings.PathTemplates);
            foreach (clsTemplateButtonTemplate t in _library.ListTemplateButtonTemplate)
            {
                _treeButtonTemplates.Add(new clsTreeButtonTemplate { Type = 1, TemplateButtonTemplate = t });
            }
        }

        public clsTemplateLibrary Library => _library;

        public List<clsProject> ListProjects => _library.ListProjects;

        public List<clsTemplateButtonTemplate> ListTemplateButtonTemplate => _library.ListTemplateButtonTemplate;

        public clsCategories TemplateCategories => _library.TemplateCategories;

        public MainWindow AccessMainWindow => View;

        /// <summary>
        /// The nodes BrowserButtonTemplate's tree shows.
        /// </summary>
        public List<clsTreeButtonTemplate> TreeButtonTemplates => _treeButtonTemplates;

        public clsProject CurProject
        {
            get { return _curProject; }
            set
            {
                _curProject = value;
                OnPropertyChanged("CurProject");
            }
        }

        public clsButton SelectedButton { get; set; }

        public clsButton SelectedGlobalButton { get; set; }

        public clsExtraType SelectedExtraType { get; set; }

        /// <summary>
        /// The template given to the selected global button; its Id is the name the button saves.
        /// </summary>
        public clsTemplateButtonTemplate SelectedTemplateButtonTemplate
        {
            get { return SelectedGlobalButton?.TemplateButtonTemplate; }
            set
            {
                SelectedGlobalButton.TemplateButtonTemplate = value;
                SelectedGlobalButton.ButtonTemplate = value.Id;
            }
        }

        /// <summary>
        /// Setting it selects that template's node in the tree, which previews it.
        /// </summary>
        public clsTemplateButtonTemplate SelTreeButtonTemplate
        {
            get { return _treeButtonTemplates.Find(n => n.IsSelected)?.TemplateButtonTemplate; }
            set
            {
                foreach (clsTreeButtonTemplate n in _treeButtonTemplates)
                {
                    n.IsSelected = n.TemplateButtonTemplate == value;
                }
            }
        }

        public bool SelectPriorTreeButtonTemplate(clsTemplateButtonTemplate t)
        {
            return SelectNeighbourTreeButtonTemplate(t, -1);
        }

        public bool SelectNextTreeButtonTemplate(clsTemplateButtonTemplate t)
        {
            return SelectNeighbourTreeButtonTemplate(t, 1);
        }

        /// <summary>
        /// Selects the template beside t; false when t is unknown or already at that end.
        /// </summary>
        private bool SelectNeighbourTreeButtonTemplate(clsTemplateButtonTemplate t, int step)
        {
            int i = ListTemplateButtonTemplate.IndexOf(t);
            if (i < 0 || i + step < 0 || i + step >= ListTemplateButtonTemplate.Count) return false;
            SelTreeButtonTemplate = ListTemplateButtonTemplate[i + step];
            return true;
        }
    }
}
