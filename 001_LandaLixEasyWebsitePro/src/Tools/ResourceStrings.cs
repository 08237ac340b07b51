namespace LandaLix.EasyWebsitePro.Tools
{
    /// <summary>
    /// The program's own strings stand behind numbers; they are not decoded here, so a string is
    /// given as its number.
    /// </summary>
    public static class ResourceStrings
    {
        public static string GetString(int id)
        {
            return id.ToString();
        }
    }
}
