using System;
using System.Reflection;
using LandaLix.EasyWebsitePro.Translation;
using System.Diagnostics.CodeAnalysis;

namespace LandaLix.EasyWebsitePro.Tools
{
    /// <summary>
    /// lets us create the help and reference URLs which point us to
    /// the online help.
    /// </summary>
    [SuppressMessage(
        "StyleCop.CSharp.DocumentationRules",
        "SA1600:ElementsMustBeDocumented",
        Justification = "None")]
    public class clsHelpManager
    {
        /// <summary>
        /// Initializes a new instance of the clsHelpManager class.
        /// </summary>
        public clsHelpManager()
        {
        }

        /// <summary>
        /// makes the URL which points to help information
        /// </summary>
        /// <param name="Topic">MyHelpTopic</param>
        /// <returns>the help url</returns>
        public static string MakeHelpUrl(HelpTopic Topic, HelpGroup Group)
        {
            // Passing None leaves out the statistics group, version and edition.
            return MakeHelpUrl(Topic, Group, StatisticGroup.None);
        }

        /// <summary>
        /// makes the URL which points to help information
        /// </summary>
        /// <param name="Topic">MyHelpTopic</param>
        /// <param name="Group">Help, Reference</param>
        /// <param name="StatGroup">None, Tutorials, etc</param>
        /// <returns>the help url</returns>
        public static string MakeHelpUrl(HelpTopic Topic, HelpGroup Group, StatisticGroup StatGroup)
        {
            string HelpUrl;
            try
            {
                // Topic and group go in as their integer values, so renumbering either enum
                // changes the URLs.
                HelpUrl = Web.webpage_helpbase
                    + Translator.GetLanguageCode()
                    + Web.webpage_help_1 + Convert.ToInt32(Topic)
                    + Web.webpage_help_2 + Convert.ToInt32(Group);
                if (StatGroup != StatisticGroup.None)
                {
                    // add stats group, version number and edition
                    Assembly myAssembly = Assembly.GetExecutingAssembly();
                    System.Version ver = myAssembly.GetName().Version;
                    HelpUrl = HelpUrl
                        + Web.webpage_stats + Convert.ToInt32(StatGroup)
                        + Web.webpage_prodver + ver.Major + "." + ver.Minor.ToString("00") + "." + ver.Build.ToString("00")
                        + Web.webpage_edition + Convert.ToInt32(clsLicenseManager.CurrentLicenseType);
                }
                // Both URL forms get this suffix, but the fallback home page does not.
                HelpUrl = clsSystem.AppendIid(HelpUrl);
            }
            catch (Exception exc)
            {
                // Any failure falls back to the home page instead of propagating to the caller.
                clsLogging.WriteLog(exc, clsLogging.LogLevel.Error);
                HelpUrl = Web.webpage_home;
            }

            return HelpUrl;
        }
    }
}
