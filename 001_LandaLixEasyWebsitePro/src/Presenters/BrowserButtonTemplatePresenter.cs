/*
 * Links the button template browser to the shared ApplicationPresenter, and Window_Loaded makes
 * one as that view's DataContext.
 */
using LandaLix.EasyWebsitePro.Views;

namespace LandaLix.EasyWebsitePro.Presenters
{
    public class BrowserButtonTemplatePresenter : PresenterBase<BrowserButtonTemplate>
    {
        private readonly ApplicationPresenter c_AppPresenter;
        public BrowserButtonTemplatePresenter(ApplicationPresenter applicationPresenter, BrowserButtonTemplate view)
            : base(view, "")
        {
            c_AppPresenter = applicationPresenter;
        }

        /// <summary>
        /// Passes on the shared presenter, which holds the current project and the template tree
        /// nodes.
        /// </summary>
        public ApplicationPresenter AppPresenter => c_AppPresenter;
    }
}
