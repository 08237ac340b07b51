using System.Windows.Controls;

namespace LandaLix.EasyWebsitePro.Controls
{
    /// <summary>
    /// The banner's navigation buttons: plain buttons.
    /// </summary>
    public class MirrorButton : Button
    {
    }

    public class MirrorButtonPublish : Button
    {
    }

    public class MirrorButtonHelp : Button
    {
    }
}
