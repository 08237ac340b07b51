namespace LandaLix.EasyWebsitePro.Tools
{
    /// <summary>
    /// Flags that keep a project load and a website build from running over each other.
    /// </summary>
    public static class clsProjectManager
    {
        public static volatile bool CreatingWebsite = false;
        public static volatile bool LoadingProject = false;
    }
}
