namespace LandaLix.EasyWebsitePro
{
    /// <summary>
    /// Only created by MainWindow; nothing uses it yet.
    /// </summary>
    public class clsRenderItem
    {
    }
}
