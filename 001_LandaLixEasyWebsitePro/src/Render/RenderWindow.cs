using System.Windows;

namespace LandaLix.EasyWebsitePro
{
    /// <summary>
    /// Only created by MainWindow; nothing shows it yet.
    /// </summary>
    public class RenderWindow : Window
    {
    }
}
