/*
 * Handles the window's help and web links, the edition and debug menu, the freeware panel, the
 * ends of the start animations and the hover look of the bars. Help menu items all go through
 * DoShowHelp, which remembers the last topic and group so the retry button can show it again once
 * a connection exists. Every link entry, whether a menu item, a freeware grid, list item or combo
 * item, opens a page in the default browser through clsSystem.OpenFileExtern. The storyboard
 * handlers clear the shared isAnimating and isTransitioning flags, and chain the start animation
 * into the menu button animation with a sound after each.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using LandaLix.EasyWebsitePro.Tools;
using LandaLix.EasyWebsitePro.Translation;

namespace LandaLix.EasyWebsitePro
{
    /// <summary>
    /// Help, web pages, licence and about; the freeware panel, the storyboards' ends and the hover states.
    /// </summary>
    public partial class MainWindow
    {
        #region Help
        /// <summary>
        /// Shows a help topic in the help browser; without a connection the retry panel, whose
        /// button shows the remembered topic again.
        /// </summary>
        public void DoShowHelp(HelpTopic topic, HelpGroup group)
        {
            // The topic and group are stored before anything can fail, so btnRetryHelp_Click can
            // repeat the last request even when navigation threw.
            currentHelpTopic = topic;
            currentHelpGroup = group;
            try
            {
                // InternetGetConnectedState writes its connection description into flags and takes
                // 0 as its reserved argument; only the boolean result is used here.
                int flags = 0;
                isConnected = InternetGetConnectedState(ref flags, 0);
                // The help page loads only with a connection; without one the browser keeps
                // whatever page it last showed and is hidden below.
                if (isConnected) browserSecondary.Navigate(new Uri(clsHelpManager.MakeHelpUrl(topic, group)));
                // Exactly one of the two grids is visible: the browser when connected, the retry
                // panel when not.
                gridBrowserSecondary.Visibility = isConnected ? Visibility.Visible : Visibility.Collapsed;
                gridBrowserThird.Visibility = isConnected ? Visibility.Collapsed : Visibility.Visible;
                // The flag is set even when only the retry panel appears, because the help area as
                // a whole is showing.
                isHelpVisible = true;
            }
            catch (Exception ex)
            {
                // The error is logged and swallowed, so if navigation throws, both grids keep
                // their previous visibility and the flag keeps its previous value.
                clsLogging.WriteLog(ex, clsLogging.LogLevel.Error);
            }
        }

        private void btnRetryHelp_Click(object sender, RoutedEventArgs e) => DoShowHelp(currentHelpTopic, currentHelpGroup);

        // A help page arrived, so the connection is back: no retry panel.
        private void webHelp_Navigated(object sender, NavigationEventArgs e) => gridBrowserThird.Visibility = Visibility.Collapsed;

        private void miTutFirstSteps_Click(object sender, RoutedEventArgs e) => DoShowHelp(HelpTopic.EWP_FirstSteps, HelpGroup.Help);
        /// <summary>
        /// The main help entry passes HelpTopic.None, so the URL carries only the Help group.
        /// </summary>
        private void miHelpMain_Click(object sender, RoutedEventArgs e) => DoShowHelp(HelpTopic.None, HelpGroup.Help);
        /// <summary>
        /// The index is the one entry that uses the Reference group instead of Help.
        /// </summary>
        private void miHelpIndex_Click(object sender, RoutedEventArgs e) => DoShowHelp(HelpTopic.EWP_Index, HelpGroup.Reference);
        private void miHelpLayouts_Click(object sender, RoutedEventArgs e) => DoShowHelp(HelpTopic.EWP_Layout, HelpGroup.Help);
        private void miHelpLogos_Click(object sender, RoutedEventArgs e) => DoShowHelp(HelpTopic.EWP_Logo, HelpGroup.Help);
        private void miHelpMenu_Click(object sender, RoutedEventArgs e) => DoShowHelp(HelpTopic.EWP_Buttons, HelpGroup.Help);
        private void miHelpContent_Click(object sender, RoutedEventArgs e) => DoShowHelp(HelpTopic.EWP_Content, HelpGroup.Help);
        private void miHelpIntro_Click(object sender, RoutedEventArgs e) => DoShowHelp(HelpTopic.EWP_Intro, HelpGroup.Help);
        private void miHowToCreateProject_Click(object sender, RoutedEventArgs e) => DoShowHelp(HelpTopic.EWP_HowTo_CreateProject, HelpGroup.Help);
        private void miHowToCreateLogos_Click(object sender, RoutedEventArgs e) => DoShowHelp(HelpTopic.EWP_HowTo_CreateLogos, HelpGroup.Help);
        private void miHowToCreateIntros_Click(object sender, RoutedEventArgs e) => DoShowHelp(HelpTopic.EWP_HowTo_CreateIntros, HelpGroup.Help);
        private void miHowToCreateEditor_Click(object sender, RoutedEventArgs e) => DoShowHelp(HelpTopic.EWP_HowTo_CreateEditor, HelpGroup.Help);
        private void miHowToUploadTemplates_Click(object sender, RoutedEventArgs e) => DoShowHelp(HelpTopic.EWP_HowTo_UploadTemplates, HelpGroup.Help);
        private void miSupContact_Click(object sender, RoutedEventArgs e) => DoShowHelp(HelpTopic.EWP_Support_Contact, HelpGroup.Help);
        private void miSupFunction_Click(object sender, RoutedEventArgs e) => DoShowHelp(HelpTopic.EWP_Support_Function, HelpGroup.Help);

        // Fixed pages open in the default browser.
        private void miHelpFaq_Click(object sender, RoutedEventArgs e) => clsSystem.OpenFileExtern(Web.webpage_faq);
        /// <summary>
        /// The purchase link comes from the licence manager rather than a fixed page.
        /// </summary>
        private void miHelpPurchase_Click(object sender, RoutedEventArgs e) => clsSystem.OpenFileExtern(clsLicenseManager.GetBuyNowLink());
        private void miHelpActivation_Click(object sender, RoutedEventArgs e) => clsSystem.OpenFileExtern(Web.OnlineHelpActivation);
        private void miHelpUpdates_Click(object sender, RoutedEventArgs e) => clsSystem.OpenFileExtern(Web.UpdateInfo);
        private void miSupSupport_Click(object sender, RoutedEventArgs e) => clsSystem.OpenFileExtern(Web.webpage_customerarea);
        private void miSupBug_Click(object sender, RoutedEventArgs e) => clsSystem.OpenFileExtern(Web.webpage_report_a_bug);
        private void miSupFeedback_Click(object sender, RoutedEventArgs e) => clsSystem.OpenFileExtern(Web.webpage_feedback);
        private void miFeedback_Click(object sender, RoutedEventArgs e) => clsSystem.OpenFileExtern(Web.webpage_feedback);
        private void miPhotonWeb_Click(object sender, RoutedEventArgs e) => clsSystem.OpenFileExtern(Web.webphoton_home);
        private void miPhotonHomepage_Click(object sender, RoutedEventArgs e) => clsSystem.OpenFileExtern(Web.PhotonHomepage);
        private void miPhotonEwpHomepage_Click(object sender, RoutedEventArgs e) => clsSystem.OpenFileExtern(Web.Homepage);
        private void miProductNews_Click(object sender, RoutedEventArgs e) => clsSystem.OpenFileExtern(Web.webpage_productnews);
        private void miPricing_Click(object sender, RoutedEventArgs e) => clsSystem.OpenFileExtern(Web.webpage_producthp);
        private void miHPTemplates_Click(object sender, RoutedEventArgs e) => clsSystem.OpenFileExtern(Web.webpage_downloadmore);

        // The video workshop (start bar image and caption).
        private void imgVideo_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) => clsSystem.OpenFileExtern(Web.OnlineHelpVideoWorkshop);
        private void lblVideo_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) => clsSystem.OpenFileExtern(Web.OnlineHelpVideoWorkshop);

        private void miAbout_Click(object sender, RoutedEventArgs e)
        {
            // The version comes from the running assembly's own metadata.
            Version ver = Assembly.GetExecutingAssembly().GetName().Version;
            EWPMessageBox.DoShow(this, "Easy Website Pro " + ver.ToString(3) + " (" + clsLicenseManager.CurrentLicenseType + ")",
                Translator.GetRegTranslation("About"), MessageBoxButton.OK, MessageBoxImage.Information);
        }
        #endregion

        #region Licence, debug menu
        /// <summary>
        /// Changes the edition; throws without a verified licence, so callers keep their menu state.
        /// </summary>
        private void SetLicenseType(clsLicenseManager.LicenseType type) => clsLicenseManager.SetLicenseType(type);

        /// <summary>
        /// Debug edition items, like miSEPCPraxis_Click: the item is checked only when the change passed.
        /// </summary>
        private void SetVersionItem(clsLicenseManager.LicenseType type, MenuItem item)
        {
            // If SetLicenseType throws, the loop below is skipped, so the check marks still show
            // the previous edition.
            try
            {
                SetLicenseType(type);
                // Reference comparison checks the clicked item and unchecks every other one;
                // clicking Lite leaves only menuVersionLite checked. The foreach cast needs every
                // entry of menuEdition to be a MenuItem.
                foreach (MenuItem mi in menuEdition.Items) mi.IsChecked = mi == item;
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(ex, clsLogging.LogLevel.Error);
            }
        }

        private void miVersionTrial_Click(object sender, RoutedEventArgs e) => SetVersionItem(clsLicenseManager.LicenseType.Trial, menuVersionTrial);
        private void miVersionLite_Click(object sender, RoutedEventArgs e) => SetVersionItem(clsLicenseManager.LicenseType.Lite, menuVersionLite);
        private void miVersionPrivate_Click(object sender, RoutedEventArgs e) => SetVersionItem(clsLicenseManager.LicenseType.Private, menuVersionPrivate);
        private void miVersionPremium_Click(object sender, RoutedEventArgs e) => SetVersionItem(clsLicenseManager.LicenseType.Premium, menuVersionPremium);
        private void miVersionUnlimited_Click(object sender, RoutedEventArgs e) => SetVersionItem(clsLicenseManager.LicenseType.Unlimited, menuVersionUnlimited);

        /// <summary>
        /// The debug menu is only collapsed here; no handler in this class makes it visible again.
        /// </summary>
        private void miHideDebug_Click(object sender, RoutedEventArgs e) => menuDebug.Visibility = Visibility.Collapsed;
        #endregion

        #region Freeware panel
        // One action per entry; its grid, list item and combo item all run it.
        private void FreewareTellAFriend() => clsSystem.OpenFileExtern(Web.webpage_tellafriend);
        private void FreewareFacebook() => clsSystem.OpenFileExtern(Web.webpage_facebook);
        /// <summary>
        /// Upgrade uses the same purchase link as the Help menu's Purchase item.
        /// </summary>
        private void FreewareUpgrade() => clsSystem.OpenFileExtern(clsLicenseManager.GetBuyNowLink());
        private void FreewareDonate() => clsSystem.OpenFileExtern(Web.webpage_donate);

        /// <summary>
        /// Runs the action of a list item (null: none).
        /// </summary>
        private void RunFreewareItem(object item)
        {
            // The item is compared by reference with the four list item fields; null, or any other
            // object, matches none and nothing runs.
            if (item == listItemTellAFriend) FreewareTellAFriend();
            else if (item == listItemFacebook) FreewareFacebook();
            else if (item == listItemUpgrade) FreewareUpgrade();
            else if (item == listItemDonate) FreewareDonate();
        }

        // Handled, so the click doesn't reach the panel's border as well.
        private void gridFreeTellAFriend_MouseDown(object sender, MouseButtonEventArgs e) { FreewareTellAFriend(); e.Handled = true; }
        /// <summary>
        /// Each grid and list item handler marks the event handled for the same reason as the Tell
        /// a friend grid above.
        /// </summary>
        private void gridFreeFacebook_MouseDown(object sender, MouseButtonEventArgs e) { FreewareFacebook(); e.Handled = true; }
        private void gridFreeUpgrade_MouseDown(object sender, MouseButtonEventArgs e) { FreewareUpgrade(); e.Handled = true; }
        private void gridFreeDonate_MouseDown(object sender, MouseButtonEventArgs e) { FreewareDonate(); e.Handled = true; }
        private void li_fwTell_MouseDown(object sender, MouseButtonEventArgs e) { FreewareTellAFriend(); e.Handled = true; }
        private void li_fwFacebook_MouseDown(object sender, MouseButtonEventArgs e) { FreewareFacebook(); e.Handled = true; }
        private void li_fwUpgrade_MouseDown(object sender, MouseButtonEventArgs e) { FreewareUpgrade(); e.Handled = true; }
        private void li_fwDonate_MouseDown(object sender, MouseButtonEventArgs e) { FreewareDonate(); e.Handled = true; }
        /// <summary>
        /// Tell a friend is the only combo item that also reacts to a mouse press; the four
        /// Selected handlers below cover choosing an item.
        /// </summary>
        private void cbi_fwTell_MouseDown(object sender, MouseButtonEventArgs e) { FreewareTellAFriend(); e.Handled = true; }
        /// <summary>
        /// Selected runs the action when the combo picks the item; because the combo then goes back
        /// to its caption, the same item raises Selected again the next time it is chosen.
        /// </summary>
        private void cbi_fwTell_Selected(object sender, RoutedEventArgs e) => FreewareTellAFriend();
        private void cbi_fwFacebook_Selected(object sender, RoutedEventArgs e) => FreewareFacebook();
        private void cbi_fwUpgrade_Selected(object sender, RoutedEventArgs e) => FreewareUpgrade();
        private void cbi_fwDonate_Selected(object sender, RoutedEventArgs e) => FreewareDonate();

        // The first combo item is the caption: after a choice the combo shows it again.
        private void cboFreeware_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Setting index 0 raises SelectionChanged again; on that second call the index is
            // already 0, so the check stops the loop. For example, choosing Donate at index 4 runs
            // its Selected action, then this resets the combo to 0 once.
            if (cboFreeware.SelectedIndex != 0) cboFreeware.SelectedIndex = 0;
        }

        // A chosen list item runs its action; the selection is cleared so it can be chosen again.
        private void listFreeware_SelectionChanged_1(object sender, SelectionChangedEventArgs e)
        {
            // Clearing the selection below raises SelectionChanged again with no selected item,
            // and this return ends that second call.
            if (listFreeware.SelectedItem == null) return;
            // The selected item itself is passed, so it must be one of the listItem fields for
            // anything to happen.
            RunFreewareItem(listFreeware.SelectedItem);
            // Without this reset, a second click on the same item would change nothing and its
            // action would not run again.
            listFreeware.SelectedIndex = -1;
        }

        // A button inside a list item runs that item's action.
        private void listFreeware_Click(object sender, RoutedEventArgs e) => RunFreewareItem(ItemsControl.ContainerFromElement(listFreeware, e.OriginalSource as DependencyObject));

        // Clicks in the list stay in the list (the border would open the free stuff page).
        private void listFreeware_MouseDown(object sender, MouseButtonEventArgs e) => e.Handled = true;
        /// <summary>
        /// Double clicks are stopped as well, so a fast second click in the list does not reach the
        /// border either.
        /// </summary>
        private void listFreeware_MouseDoubleClick(object sender, MouseButtonEventArgs e) => e.Handled = true;

        // The panel itself opens the free stuff page; leaving it closes the combo's list.
        private void borderFreeware_MouseDown(object sender, MouseButtonEventArgs e) => clsSystem.OpenFileExtern(Web.webpage_freestuff);
        /// <summary>
        /// Without this, the combo's drop-down would stay open after the mouse leaves the panel.
        /// </summary>
        private void borderFreeware_MouseLeave(object sender, MouseEventArgs e) => cboFreeware.IsDropDownOpen = false;
        #endregion

        #region Storyboards
        /// <summary>
        /// isAnimating is cleared when the load bar animation ends, so other code testing it can
        /// continue.
        /// </summary>
        private void sbShowLoadBarCompleted(object sender, EventArgs e) => isAnimating = false;
        /// <summary>
        /// Both the fade-in and the dummy storyboard end a transition the same way.
        /// </summary>
        private void sbFadeIn_Completed(object sender, EventArgs e) => isTransitioning = false;
        private void sbDummy_Completed(object sender, EventArgs e) => isTransitioning = false;

        /// <summary>
        /// The button animation is the last step of the start sequence, so clearing isAnimating
        /// here ends the whole sequence.
        /// </summary>
        private void sb_moveButtons_Completed(object sender, EventArgs e)
        {
            isAnimating = false;
            PlayMenuSound(); // the menu buttons are in place
        }

        /// <summary>
        /// Runs when the start storyboard ends: the intro sound plays, then the menu button
        /// storyboard starts, and its Completed handler plays the menu sound.
        /// </summary>
        private void sbStart_Completed(object sender, EventArgs e)
        {
            // The flag is cleared only while the intro sound is started and is set again
            // immediately, so the window counts as animating through both storyboards.
            isAnimating = false;
            PlayIntroSound();
            // The resource lookup needs a Storyboard under the key sb_moveButtons; Begin(this)
            // runs it with this window as the containing element, so its target names resolve
            // within the window.
            isAnimating = true; // then the menu buttons move in
            ((Storyboard)Resources["sb_moveButtons"]).Begin(this);
        }
        #endregion

        #region Hover
        // An element under the mouse is shown lighter.
        private static void ShowHover(object sender, bool hover) => ((UIElement)sender).Opacity = hover ? 0.7 : 1.0;

        /// <summary>
        /// Every enter and leave pair below just sets and resets the hover opacity on its own
        /// sender.
        /// </summary>
        private void gridLoadBarTemplate_MouseEnter(object sender, MouseEventArgs e) => ShowHover(sender, true);
        private void gridLoadBarTemplate_MouseLeave(object sender, MouseEventArgs e) => ShowHover(sender, false);
        private void gridLoadBarNew_MouseEnter(object sender, MouseEventArgs e) => ShowHover(sender, true);
        private void gridLoadBarNew_MouseLeave(object sender, MouseEventArgs e) => ShowHover(sender, false);
        private void gridLoadBarOpen_MouseEnter(object sender, MouseEventArgs e) => ShowHover(sender, true);
        private void gridLoadBarOpen_MouseLeave(object sender, MouseEventArgs e) => ShowHover(sender, false);
        private void gridToolBarNew_MouseEnter(object sender, MouseEventArgs e) => ShowHover(sender, true);
        private void gridToolBarNew_MouseLeave(object sender, MouseEventArgs e) => ShowHover(sender, false);
        private void gridToolBarOpen_MouseEnter(object sender, MouseEventArgs e) => ShowHover(sender, true);
        private void gridToolBarOpen_MouseLeave(object sender, MouseEventArgs e) => ShowHover(sender, false);
        private void gridToolBarSave_MouseEnter(object sender, MouseEventArgs e) => ShowHover(sender, true);
        private void gridToolBarSave_MouseLeave(object sender, MouseEventArgs e) => ShowHover(sender, false);
        private void gridFreeWare_MouseEnter(object sender, MouseEventArgs e) => ShowHover(sender, true);
        private void gridFreeWare_MouseLeave(object sender, MouseEventArgs e) => ShowHover(sender, false);
        /// <summary>
        /// The freeware list fades as a whole when the mouse is over it.
        /// </summary>
        private void listFreeware_MouseEnter(object sender, MouseEventArgs e) => ShowHover(sender, true);
        private void listFreeware_MouseLeave(object sender, MouseEventArgs e) => ShowHover(sender, false);
        private void gridFreeTellAFriend_MouseEnter(object sender, MouseEventArgs e) => ShowHover(sender, true);
        private void gridFreeTellAFriend_MouseLeave(object sender, MouseEventArgs e) => ShowHover(sender, false);
        private void gridFreeFacebook_MouseEnter(object sender, MouseEventArgs e) => ShowHover(sender, true);
        private void gridFreeFacebook_MouseLeave(object sender, MouseEventArgs e) => ShowHover(sender, false);
        private void gridFreeUpgrade_MouseEnter(object sender, MouseEventArgs e) => ShowHover(sender, true);
        private void gridFreeUpgrade_MouseLeave(object sender, MouseEventArgs e) => ShowHover(sender, false);
        private void gridFreeDonate_MouseEnter(object sender, MouseEventArgs e) => ShowHover(sender, true);
        private void gridFreeDonate_MouseLeave(object sender, MouseEventArgs e) => ShowHover(sender, false);
        /// <summary>
        /// The image grids in the freeware panel have their own hover pair, separate from the entry
        /// grids above.
        /// </summary>
        private void gridFWTellAFriendImg_MouseEnter(object sender, MouseEventArgs e) => ShowHover(sender, true);
        private void gridFWTellAFriendImg_MouseLeave(object sender, MouseEventArgs e) => ShowHover(sender, false);
        private void gridFWFacebookImg_MouseEnter(object sender, MouseEventArgs e) => ShowHover(sender, true);
        private void gridFWFacebookImg_MouseLeave(object sender, MouseEventArgs e) => ShowHover(sender, false);
        private void gridFWUpgradeImg_MouseEnter(object sender, MouseEventArgs e) => ShowHover(sender, true);
        private void gridFWUpgradeImg_MouseLeave(object sender, MouseEventArgs e) => ShowHover(sender, false);
        private void gridFWDonateImg_MouseEnter(object sender, MouseEventArgs e) => ShowHover(sender, true);
        private void gridFWDonateImg_MouseLeave(object sender, MouseEventArgs e) => ShowHover(sender, false);
        #endregion
    }
}
