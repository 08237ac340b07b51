namespace LandaLix.EasyWebsitePro.Project
{
    /// <summary>
    /// One kind of extra (Scrollbars, Metatags, Quicknav, LinkDeco, Scripts, MailForm) that ExtrasView shows.
    /// </summary>
    public class clsExtraType
    {
        public string TypeName { get; set; }
    }
}
