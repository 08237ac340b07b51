/*
 * A WPF user control that lets the user pick a button template from a tree, previews it in an
 * embedded browser and reports the result through the OK and Cancel events. OnOpenLayout must be
 * called when the control is shown: it seeds the selection from the application presenter, falling
 * back to the first available template, and renders a preview. Selecting a tree item of Type 1
 * rebuilds the preview and records it in m_SelectedButtonTemplateSel, which the prior and next
 * buttons start from. OK or a double-click stores the choice on the presenter, and None clears the
 * template. Each handler reaches the presenter by casting DataContext to
 * BrowserButtonTemplatePresenter, so DataContext must be set first.
 */
using LandaLix.EasyWebsitePro.Presenters;
using LandaLix.EasyWebsitePro.Project;
using LandaLix.EasyWebsitePro.Tools;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shapes;
using System.IO;
using System.Windows.Threading;

namespace LandaLix.EasyWebsitePro.Views
{
    /// <summary>
    /// Interaction logic for BrowserButtonTemplate.xaml
    /// </summary>
    public partial class BrowserButtonTemplate : UserControl
    {
        /// <summary>
        /// Template currently shown in the preview, set by OnOpenLayout and by tree selection and
        /// read by prior/next navigation; it stays null when the application has no templates.
        /// </summary>
        private clsTemplateButtonTemplate m_SelectedButtonTemplateSel = null;

        public BrowserButtonTemplate()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The host must subscribe to both events before the buttons are used, because they are
        /// invoked directly without a null check.
        /// </summary>
        public event System.EventHandler<System.EventArgs> ButtonTemplateOKClick;
        public event System.EventHandler<System.EventArgs> ButtonTemplateCancelClick;       


        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.ButtonTemplateCancelClick(this, EventArgs.Empty);           
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            OnOkButtonClick();
        }


        // call this function when shown             
        public void OnOpenLayout()
        {
            try
            {               
                // If DataContext is not a BrowserButtonTemplatePresenter, the cast yields null and
                // the resulting exception is caught and logged below.
                ApplicationPresenter ap = (DataContext as BrowserButtonTemplatePresenter).AppPresenter;
                m_SelectedButtonTemplateSel = ap.SelectedTemplateButtonTemplate;
                // With no saved selection and, say, three templates in the list, the first one
                // (index 0) is previewed; with an empty list the value stays null.
                if (m_SelectedButtonTemplateSel == null)
                {
                    // no template selected for button
                    if (ap.ListTemplateButtonTemplate.Count > 0)   // there are templates in application
                    {
                        m_SelectedButtonTemplateSel = ap.ListTemplateButtonTemplate[0];
                    }
                }

                // The initial choice goes to the presenter's tree selection before the preview is
                // rendered.
                ap.SelTreeButtonTemplate = m_SelectedButtonTemplateSel;               

                 SelectButtonTemplate(m_SelectedButtonTemplateSel);                            
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(ex, clsLogging.LogLevel.Error);
            }
        }

        private void OnOkButtonClick()
        {
            try
            {             
                ApplicationPresenter ap = (DataContext as BrowserButtonTemplatePresenter).AppPresenter;

                clsTreeButtonTemplate sel = ButtonTemplateTree.SelectedItem as clsTreeButtonTemplate;

                if (sel != null)
                {
                    // Only Type 1 items carry a template; for any other item the current template
                    // is left unchanged but the OK event still fires below.
                    if (sel.Type == 1)
                    {
                        ap.SelectedTemplateButtonTemplate = sel.TemplateButtonTemplate; // use selected button template

                        clsLogging.WriteLogString(5020, "Set Template: " + ap.SelectedTemplateButtonTemplate.CurLangName, clsLogging.LogLevel.Info);

                        clsButton b = ap.SelectedGlobalButton;
                        b.HasTemplate = true;
                  }
              }

               // Raised whether or not a template was chosen, so the host closes the dialog in
               // every non-failing case.
               this.ButtonTemplateOKClick(this, EventArgs.Empty);  
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(ex, clsLogging.LogLevel.Error);
            }
        }

        private void treeButtonTemplates_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {               
                clsTreeButtonTemplate sel = ButtonTemplateTree.SelectedItem as clsTreeButtonTemplate;               

                if (sel != null)
                {
                    if (sel.Type == 1)
                    {
                        // The preview is rendered first and the choice is recorded afterwards, so
                        // prior/next navigation starts from the item now on screen.
                        SelectButtonTemplate(sel.TemplateButtonTemplate);
                        m_SelectedButtonTemplateSel = sel.TemplateButtonTemplate;
                    }
                }

                // Runs for every selection change, not only Type 1 items.
                UpdateSelectedName();
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(ex, clsLogging.LogLevel.Error);
            }
        }   

        /// <summary>
        /// Builds the folder WorkPath/DirButtonPreview/ButtonTemplate, e.g. work path C:\w, preview
        /// folder p and template blue give C:\w\p\blue. WorkPath comes from SelectedButton and the
        /// folder name from SelectedGlobalButton. The project writes the preview there for template
        /// bt.
        /// </summary>
        private void SelectButtonTemplate(clsTemplateButtonTemplate bt)
        {
            try
            {
                clsProject tp = (DataContext as BrowserButtonTemplatePresenter).AppPresenter.CurProject;                

                clsButton bs = (DataContext as BrowserButtonTemplatePresenter).AppPresenter.SelectedButton;
                clsButton b = (DataContext as BrowserButtonTemplatePresenter).AppPresenter.SelectedGlobalButton;

                // create preview path
                String previewpath = System.IO.Path.Combine(bs.WorkPath, Settings.DirButtonPreview);

                // Each folder level is created only when missing, so reopening the dialog reuses
                // existing preview folders.
                if (System.IO.Directory.Exists(previewpath) == false)
                {
                    System.IO.Directory.CreateDirectory(previewpath);
                }

                previewpath = System.IO.Path.Combine(previewpath, b.ButtonTemplate);

                if (System.IO.Directory.Exists(previewpath) == false) System.IO.Directory.CreateDirectory(previewpath);

                string previewFile = tp.MakeButtonPreview(previewpath, bs, b, bt);
                // An empty result means no preview was produced, and the browser keeps showing its
                // previous page.
                if (previewFile == "") return;

                // The file path must be absolute for UriKind.Absolute; otherwise the Uri
                // constructor throws and the catch below logs it.
                PreviewBrowser.Navigate(new Uri(previewFile, UriKind.Absolute));             
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(ex, clsLogging.LogLevel.Error);
            }
        }

        private void btnNone_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // use default background
                clsButton b = (DataContext as BrowserButtonTemplatePresenter).AppPresenter.SelectedGlobalButton;

                // Clearing both the template name and the flag makes the button fall back to its
                // default background.
                b.ButtonTemplate = "";  // reset template. use default background
                b.HasTemplate = false;

                // we are finished
                this.ButtonTemplateOKClick(this, EventArgs.Empty);  
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(ex, clsLogging.LogLevel.Error);
            }
        }


        /// <summary>
        /// No try block here, so a missing presenter throws to the caller;
        /// m_SelectedButtonTemplateSel changes only if the tree's selection-changed handler fires
        /// as a result.
        /// </summary>
        private void btnPrior_MouseDown(object sender, MouseButtonEventArgs e)
        {         
            (DataContext as BrowserButtonTemplatePresenter).AppPresenter.SelectPriorTreeButtonTemplate(m_SelectedButtonTemplateSel);

            UpdateSelectedName();
        }


        /// <summary>
        /// Mirrors btnPrior_MouseDown, moving forward from m_SelectedButtonTemplateSel.
        /// </summary>
        private void btnNext_MouseDown(object sender, MouseButtonEventArgs e)
        {            
            (DataContext as BrowserButtonTemplatePresenter).AppPresenter.SelectNextTreeButtonTemplate(m_SelectedButtonTemplateSel);    

            UpdateSelectedName();
        }

        private void treeButtonTemplates_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            try
            {               
                clsTreeButtonTemplate sel = ButtonTemplateTree.SelectedItem as clsTreeButtonTemplate;

                if (sel != null)
                {
                    if (sel.Type == 1)
                    {
                        // A double-click on a Type 1 item acts exactly like pressing OK, including
                        // raising ButtonTemplateOKClick.
                        OnOkButtonClick();  // this is a doubleclick on item
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(ex, clsLogging.LogLevel.Error);
            }
        }

        private void UpdateSelectedName()
        {
            try
            {
                ApplicationPresenter ap = (DataContext as BrowserButtonTemplatePresenter).AppPresenter;

                clsTreeButtonTemplate b = ButtonTemplateTree.SelectedItem as clsTreeButtonTemplate;

                // When nothing is selected in the tree, the previously shown name is left in
                // place.
                if (b != null)
                {
                    // show name of selected button template
                    TemplateNameText.Text = b.TemplateButtonTemplate.CurLangName;                    
                }   
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(ex, clsLogging.LogLevel.Error);
            }
        }

        /// <summary>
        /// Shows the saved template's name on load, before any tree selection; with no saved
        /// template the text is left unchanged.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {               
                ApplicationPresenter ap = (DataContext as BrowserButtonTemplatePresenter).AppPresenter;

                if (ap.SelectedTemplateButtonTemplate != null)
                {                   
                    TemplateNameText.Text = ap.SelectedTemplateButtonTemplate.CurLangName;
                }
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(ex, clsLogging.LogLevel.Error);
            }
        }       
                   
    }
}
