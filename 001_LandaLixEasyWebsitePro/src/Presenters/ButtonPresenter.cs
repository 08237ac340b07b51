/*
 * Ties a ButtonView to the application presenter passed in at construction and exposes both, plus
 * the current project. CurProject is not cached: each read goes through the application presenter,
 * so a project change there is seen at once.
 */
using System.Windows;
using LandaLix.EasyWebsitePro.Project;
using LandaLix.EasyWebsitePro.Tools;
using LandaLix.EasyWebsitePro.Views;

namespace LandaLix.EasyWebsitePro.Presenters
{
    public class ButtonPresenter : PresenterBase<ButtonView>
    {
        private readonly ApplicationPresenter c_AppPresenter;
        public ButtonPresenter(ApplicationPresenter applicationPresenter, ButtonView view)
            : base(view, "")
        {
            c_AppPresenter = applicationPresenter;
        }

        public ApplicationPresenter AppPresenter
        {
            get { return c_AppPresenter; }
        }

        public clsProject CurProject
        {
            get { return c_AppPresenter.CurProject; }
        }

        public ButtonView AccessButtonView
        {
            get { return View; }
        }


    }
}
