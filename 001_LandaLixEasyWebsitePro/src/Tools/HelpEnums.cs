namespace LandaLix.EasyWebsitePro.Tools
{
    /// <summary>
    /// Topics of the online help. The help url carries the number, so values are fixed.
    /// </summary>
    public enum HelpTopic
    {
        None = 0,
        EWP_Extras_Scrollbars = 1,
        EWP_Extras_Metatags = 2,
        EWP_Extras_Quicknav = 3,
        EWP_Extras_LinkDeco = 4,
        EWP_Extras_Scripts = 5,
        EWP_FirstSteps = 6,
        EWP_Layout = 7,
        EWP_Logo = 8,
        EWP_Buttons = 9,
        EWP_Content = 10,
        EWP_Intro = 11,
        EWP_Index = 12,
        EWP_HowTo_CreateProject = 13,
        EWP_HowTo_CreateLogos = 14,
        EWP_HowTo_CreateIntros = 15,
        EWP_HowTo_CreateEditor = 16,
        EWP_HowTo_UploadTemplates = 17,
        EWP_Support_Contact = 18,
        EWP_Support_Function = 19
    }

    /// <summary>
    /// Part of the online help a topic is shown in.
    /// </summary>
    public enum HelpGroup
    {
        Help = 0,
        Reference = 1,
        SECoupon = 2
    }

    /// <summary>
    /// Statistic group of a help call; None leaves statistics, version and edition out of the url.
    /// </summary>
    public enum StatisticGroup
    {
        None = 0,
        Tutorials = 1
    }
}
