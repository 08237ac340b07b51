/*
 * Lets the button hyperlink dialog choose which page of the current project a button hyperlink
 * targets. The constructor stores the application presenter and then copies the project's pages
 * into an observable list for binding. SelectedPage converts between a page and the hyperlink's
 * IdContent by page Id, so ButtonHyperlink must be assigned before SelectedPage is read or set.
 */
using System;
using LandaLix.EasyWebsitePro.Project;

namespace LandaLix.EasyWebsitePro.Presenters
{
    #region ButtonHyperlinkPresenter
    public class ButtonHyperlinkPresenter : PresenterBase<Dialogs.ButtonHyperlinkDialog>
    {
        #region Properties

        private readonly ApplicationPresenter _appPresenter;
        public System.Collections.ObjectModel.ObservableCollection<clsPage> _listPages;
        #endregion Properties

        private clsButtonHyperlink _buttonHyperlink;

        #region Constructor + Destructor + InitializePresenter

        public ButtonHyperlinkPresenter(ApplicationPresenter applicationPresenter, Dialogs.ButtonHyperlinkDialog view)
            : base(view, String.Empty)
        {
            _appPresenter = applicationPresenter;
            // InitializePresenter reads CurProject through _appPresenter, so the field has to be
            // assigned before this call.
            InitializePresenter();
        }

        public clsButtonHyperlink ButtonHyperlink { get => _buttonHyperlink; set => _buttonHyperlink = value; }

        #endregion Constructor + Destructor

        #region Private Properties

        public ApplicationPresenter AppPresenter
        {
            get { return _appPresenter; }
        }

        public clsProject CurProject
        {
            get
            {
                return _appPresenter.CurProject;
            }
        }

        public Dialogs.ButtonHyperlinkDialog AccessButtonHyperlinkDialog
        {
            get
            {
                return View;
            }

        }

        #endregion Private Properties

        #region Event Handlers

        private void InitializePresenter()
        {
            try
            {

                // Pages are copied once here, so pages added to the project later do not show in
                // this list; if reading the project throws, the error is logged and the list stays
                // partly filled.
                _listPages = new System.Collections.ObjectModel.ObservableCollection<clsPage>();

                foreach (clsPage curPage in CurProject.Content.PageList)
                {
                    _listPages.Add(curPage);
                }
            }
            catch (Exception ex)
            {
                Tools.clsLogging.WriteLog(ex, Tools.clsLogging.LogLevel.Error);
            }
        }

        public System.Collections.ObjectModel.ObservableCollection<clsPage> ListPages
        {
            get
            {
                return _listPages;
            }
        }

        public clsPage SelectedPage
        {
            get
            {
                try
                {
                    // Linear search that returns the first page whose Id matches; when none
                    // matches, or a lookup throws and is logged, the getter returns null.
                    foreach (clsPage curPage in CurProject.Content.PageList)
                    {
                        if (curPage.Id == ButtonHyperlink.IdContent)
                        {
                            return curPage;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Tools.clsLogging.WriteLog(ex, Tools.clsLogging.LogLevel.Error);
                }
                return null;
            }
            set
            {
                // Only the page Id is stored, not the page itself; the getter looks the page up
                // again on every read.
                ButtonHyperlink.IdContent = value.Id;
            }
        }

        #endregion Event Handlers
    }

    #endregion ButtonHyperlinkPresenter
}
