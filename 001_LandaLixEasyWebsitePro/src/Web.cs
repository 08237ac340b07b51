using System;
using System.Diagnostics;
using LandaLix.EasyWebsitePro.Tools;

namespace LandaLix.EasyWebsitePro
{
    /// <summary>
    /// use this class to store all the URLs and page names
    /// </summary>
    public static class Web
    {
        /// <summary>
        /// Home page of the publisher
        /// </summary>
        public const string PhotonHomepage = "http://www.vendor.example";


        /// <summary>
        /// home page of Easy Website Pro
        /// </summary>
        public const string Homepage = "http://www.product.example";
        

        #region help site urls

        /// <summary>
        /// online help home page url
        /// </summary>
        public const string OnlineHelp = "http://www.product.example/help";

        /// <summary>
        /// online help for installing a webserver url
        /// </summary>
        public const string OnlineHelpWebServer = "http://www.product.example/help/hlp_set_up_your_webserver.php";

        /// <summary>
        /// online help for adding paypal to your downloads/products url
        /// </summary>
        public const string OnlineHelpPayPal = "http://www.product.example/help/hlp_inserting_paypal.php";

        /// <summary>
        /// online help for modifying edit the buttons section url
        /// </summary>
        public const string OnlineHelpButtons = "http://www.product.example/help/hlp_using_the_buttons_section.php";

        /// <summary>
        /// online help for the video workshop
        /// </summary>
        public const string OnlineHelpVideoWorkshop = "http://www.product.example/help/hlp_video_workshop.php";

        /// <summary>
        /// online help for the redirector
        /// </summary>
        public const string OnlineHelpRedirector = "http://www.product.example/help/redirect.php";

        /// <summary>
        /// online help for activation
        /// </summary>
        public const string OnlineHelpActivation = "http://www.product.example/help/ewp_activation_help.php";

        #endregion



        #region web pages to call from the server

        /// <summary>
        /// home page of the publisher downloads
        /// </summary>
        public static string webphoton_home = "http://www.landalix.com/download";

        /// <summary>
        /// home page of Easy Website Pro
        /// </summary>
        public static string webpage_home = "http://www.landalix.com/download";

        /// <summary>
        /// free stuff page
        /// </summary>
        public static string webpage_freestuff = "http://www.landalix.com/download/freestuff.php";

        /// <summary>
        /// product news page
        /// </summary>
        public static string webpage_productnews = "http://www.landalix.com/download";

        /// <summary>
        /// feedback page
        /// </summary>
        public static string webpage_feedback = "http://www.landalix.com/download/holder.php?code=suggestion&p=ewp";

        /// <summary>
        /// faq page
        /// </summary>
        public static string webpage_faq = "http://www.landalix.com/download/faq.php?p=ewp";

        /// <summary>
        /// product information page
        /// </summary>
        public static string webpage_producthp = "http://www.landalix.com/download/holder.php?code=productinfo";

        /// <summary>
        /// login page
        /// </summary>
        public static string webpage_login = "https://www.calvevex.com/customerarea";

        /// <summary>
        /// buy now page
        /// </summary>
        public static string webpage_buynow = "https://www.calvevex.com/BuyNow";

        /// <summary>
        /// download more page
        /// </summary>
        public static string webpage_downloadmore = "http://www.landalix.com/download/holder.php?code=downloadmore&p=0";

        /// <summary>
        /// report a bug page
        /// </summary>
        public static string webpage_report_a_bug = "http://www.landalix.com/download/holder.php?code=report_bug&p=ewp";

        /// <summary>
        /// customer area page
        /// </summary>
        public static string webpage_customerarea = "https://www.calvevex.com/customerarea";

        /// <summary>
        /// xml update info page
        /// </summary>
        public static string webpage_xml_update_info = "http://www.calvevex.com/updateinfo/download.php";

        /// <summary>
        /// thank you page
        /// </summary>
        public static string webpage_thankyou = "http://www.landalix.com/download/util_download.php?code=thankyou";

        /// <summary>
        /// tell a friend page
        /// </summary>
        public static string webpage_tellafriend = "http://www.landalix.com/download/holder.php?code=tellafriend";

        /// <summary>
        /// .NET framework download
        /// </summary>
        public static string webpage_dotnet3 = "http://www.calvevex.com/download/download.php?fn=prd_ewp_57_dotnet.exe";

        /// <summary>
        /// license code verification page
        /// </summary>
        public static string webpage_prove_secode = "http://www.calvevex.com/web/prove_licensecode.php";

        /// <summary>
        /// facebook page (freeware panel)
        /// </summary>
        public static string webpage_facebook = "http://www.landalix.com/download/holder.php?code=facebook";

        /// <summary>
        /// donate page (freeware panel)
        /// </summary>
        public static string webpage_donate = "http://www.landalix.com/download/holder.php?code=donate";

        /// <summary>
        /// online help base: the help url goes on with the language code, then
        /// webpage_help_1 + topic and webpage_help_2 + group (ends in '?', so later parts join with '&amp;')
        /// </summary>
        public static string webpage_helpbase = "http://www.product.example/help/help.php?";
        public static string webpage_help_1 = "&topic=";
        public static string webpage_help_2 = "&group=";

        /// <summary>
        /// help url parts added with a statistic group: group, product version and edition
        /// </summary>
        public static string webpage_stats = "&stats=";
        public static string webpage_prodver = "&ver=";
        public static string webpage_edition = "&edition=";

        #endregion

        /// <summary>
        /// url from where to request the update info for Easy Website registered edition
        /// </summary>
        public static string UpdateInfo = "http://www.calvevex.com/updateinfo/update.php?update=1&p=ewp";

        /// <summary>
        /// url from where to request the update info for Easy Website freeware edition
        /// </summary>
        public static string UpdateInfoFreeware = "http://www.calvevex.com/updateinfo/update.php?update=1&p=ewp";

        /// <summary>
        /// url to which to present the license code prompt
        /// </summary>
        public static string ActivationUrl = "http://www.calvevex.com/web/prove_licensecode.php";

        /// <summary>
        /// url to which to order an activation code
        /// </summary>
        public static string OrderUrl = "https://www.calvevex.com/BuyNow";

        /// <summary>
        /// Tid cookie
        /// </summary>
        public static string TidCookie = "http://www.calvevex.com/web/pfx_addtid.php";

        /// <summary>
        /// the url to retrieve templates to download
        /// </summary>
        public static string DownloadProjectTemplates = "http://www.landalix.com/download/holder.php?code=storagedirectory&storagecode=projecttemplate";

        /// <summary>
        /// the url to retrieve templates to download
        /// </summary>
        public static string DownloadEditorTemplates = "http://www.landalix.com/download/holder.php?code=storagedirectory&storagecode=editortemplate";

        /// <summary>
        /// the url to retrieve templates to download
        /// </summary>
        public static string DownloadLogoTemplates = "http://www.landalix.com/download/holder.php?code=storagedirectory&storagecode=editortemplate";

        /// <summary>
        /// the url to retrieve templates to download
        /// </summary>
        public static string DownloadIntroTemplates = "http://www.landalix.com/download/holder.php?code=storagedirectory&storagecode=introbuildertemplate";

        /// <summary>
        /// the url to download templates
        /// </summary>
        public static string DownloadTemplates = "http://www.landalix.com/download/util_download.php?code=download";

        /// <summary>
        /// the url to upload templates
        /// </summary>
        public static string UploadTemplates = "http://www.landalix.com/download/holder.php?code=tmpl_ewp";

        /// <summary>
        /// the url to retrieve the list of purchsed projects
        /// </summary>
        public static string GetBuyProjectList = "http://www.landalix.com/download/holder.php?code=projectlist&start_html=4";

        /// <summary>
        /// the url to to post user registration
        /// </summary>
        public static string PostRegistration = "http://www.landalix.com/download/util_download.php?code=register";

        /// <summary>
        /// the url to ask for user registration
        /// </summary>
        public static string AskRegistration = "http://www.landalix.com/download/holder.php?code=register&action=ask";

        /// <summary>
        /// the url to delete a pending user registration
        /// </summary>
        public static string DelPendingRegistration = "http://www.landalix.com/download/util_download.php?code=register&action=del";

        /// <summary>
        /// the community page url
        /// </summary>
        public static string CommunityPage = "http://www.calvevex.com/web/pfx_forum.php";

        /// <summary>
        /// the url to post logs to
        /// </summary>
        public static string PostLogUrl = "http://www.calvevex.com/util/additional/postlog.php";

        /// <summary>
        /// the url to retrieve banners from
        /// </summary>
        public static string BannerUrl = "http://www.calvevex.com/util/additional/banner_retrieve.php";
        /// <summary>
        /// open a url in the default browser
        /// </summary>
        /// <param name="url">the url to open</param>
        /// <param name="parameters">url parameters</param>
        public static void Open(string url, params object[] parameters)
        {
            // The url is a composite format string, so parameters fill {0}, {1} and so on, and any
            // literal brace must be doubled. A malformed format, or a placeholder index with no
            // matching parameter, throws FormatException here. That happens before the try, so the
            // exception reaches the caller.
            url = String.Format(url, parameters);
            // Only the launch is guarded. Formatting errors above are not caught.
            try
            {
                // On .NET Framework, Process.Start(string) goes through the shell, so a URL opens
                // in whatever handler is registered for its scheme, normally the default browser.
                // Any string the shell accepts is launched, so the formatted result should only
                // come from these constants and known parameters.
                Process.Start(url);
            }
            catch (Exception ex)
            {
                // A failed launch is logged at Warning level and swallowed. The caller gets no
                // return value or exception, so it cannot tell whether a page actually opened.
                clsLogging.WriteLog(ex, clsLogging.LogLevel.Warning);
            }
        }
    }
}
