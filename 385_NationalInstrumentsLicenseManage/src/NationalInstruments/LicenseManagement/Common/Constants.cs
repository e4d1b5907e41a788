/*
 * Holds shared file extensions, a date display format, numeric server response codes, a query
 * parameter name and precompiled patterns that check serial numbers and activation codes or split
 * package and family names into named groups.
 */
using System.Text.RegularExpressions;

namespace NationalInstruments.LicenseManagement.Common
{
    internal static class Constants
    {
        public const string LicenseFileExtension = ".lc";
        public const string LegacyLicenseFileExtension = ".lic";
        public const string TempFileExtension = ".tmp";
        public const string DisplayableDateFormat = "MMMM d, yyyy";

        // Server response codes
        public const int Success = 0;
        public const int ServerTechnicalDifficulties = 100;
        public const int NoSerialNumberMatch = 200;
        public const int SerialNumberFlagged = 300;
        public const int ServerDownForMaintenance = 400;
        public const int InvalidSubmission = 500;
        public const int BlockedDueToVla = 600;
        public const int ProductTypeMismatch = 800;

        public const string ProductRefParameter = "productref";

        // IT Pim ID
        public const string PimId = "257872";

        // Use Regex objects instead of strings for better performance
        public static readonly Regex SoftwareSerialNumberRegex = new Regex("^[A-Za-z][0-9]{2}[A-Za-z][0-9]{5,}$");
        public static readonly Regex TopLevelSerialNumberRegex = new Regex("^[A-Za-z]{1,2}[0-9]{5,}$");
        /// <summary>
        /// Matches exactly five hyphen-separated groups of four letters or digits.
        /// </summary>
        public static readonly Regex ActivationCodeRegex = new Regex("^([A-Za-z0-9]{4}-){4}[A-Za-z0-9]{4}$");
        /// <summary>
        /// FeatureFullName is everything after the first underscore, while FeatureName stops at the
        /// next underscore, so "P_Feat_X" gives P, Feat_X and Feat.
        /// </summary>
        public static readonly Regex PackageNameFormat = new Regex("^(?<ProductPrefix>[^_]+)_(?<FeatureFullName>(?<FeatureName>[^_]+).*$)");
        /// <summary>
        /// The trailing underscore is required even when the version is absent, and "a_b_140203"
        /// yields Major 14, Minor 02 and Tiny 03.
        /// </summary>
        public static readonly Regex FamilyNameFormat = new Regex("^(?<Prefix>[^_]+)_(?<Name>[^_]+)_(?<Version>(?<Major>\\d\\d)(?<Minor>\\d\\d)(?<Tiny>\\d\\d))?$");
    }
}
