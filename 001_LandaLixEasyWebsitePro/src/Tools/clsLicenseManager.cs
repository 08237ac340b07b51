using System;

namespace LandaLix.EasyWebsitePro.Tools
{
    /// <summary>
    /// The licence. Nothing in this program makes a key or verifies a licence, so it stays the
    /// unlicensed trial: the edition can't change and no permission is granted.
    /// </summary>
    public static class clsLicenseManager
    {
        /// <summary>
        /// Editions; the help url carries the number.
        /// </summary>
        public enum LicenseType
        {
            Trial = 0,
            Lite = 1,
            Private = 2,
            Premium = 3,
            Unlimited = 4,
            SE_PC_Praxis = 5
        }

        /// <summary>
        /// What a licence may allow.
        /// </summary>
        public enum LicensePermission
        {
            UsePuzzle
        }

        public static LicenseType CurrentLicenseType { get; } = LicenseType.Trial;

        /// <summary>
        /// Puzzle data of the intro; only a licence with UsePuzzle gives it.
        /// </summary>
        public static string Puzzle { get { return ""; } }

        /// <summary>
        /// The licence code for the coupon url, encrypted; none without a licence.
        /// </summary>
        public static string SECodeCrypt { get { return ""; } }

        /// <summary>
        /// Permissions come only with a verified licence.
        /// </summary>
        public static bool HasPermission(LicensePermission permission)
        {
            return false;
        }

        /// <summary>
        /// Changes the edition; throws for any other edition, as no licence is verified.
        /// </summary>
        public static void SetLicenseType(LicenseType type)
        {
            if (type != CurrentLicenseType)
                throw new InvalidOperationException("No verified licence for " + type + ": the edition stays " + CurrentLicenseType);
        }

        public static string GetBuyNowLink()
        {
            return Web.webpage_buynow;
        }
    }
}
