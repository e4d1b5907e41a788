/*
 * Supplies product, vendor, customer and path settings. The four product and vendor getters use
 * the DebugOverrides value when it is non-null and otherwise fall back to the ResourceStrings
 * default. The log and data paths look up a resource key through MessageResources and append one
 * shared suffix.
 */
namespace App.Activation
{
    using NationalInstruments.LicenseManagement.Engine;
    using po;

    internal static class ConfigValues
    {
        public static string GetProductName() => 
            DebugOverrides.GetProductName() ?? ResourceStrings.DefaultProductName();

        public static string GetProductVersion() => 
            DebugOverrides.GetProductVersion() ?? ResourceStrings.DefaultProductVersion();

        public static string GetVendorName() => 
            DebugOverrides.GetVendorName() ?? ResourceStrings.DefaultVendorName();

        public static string GetVendorCode() => 
            DebugOverrides.GetVendorCode() ?? ResourceStrings.DefaultVendorCode();

        public static string GetCustomerLabel() => 
            ResourceStrings.CustomerLabel();

        public static string GetLogPath() => 
            AppendPathSuffix(MessageResources.GetString(ResourceStrings.LogPathKey()));

        public static string GetDataPath() => 
            AppendPathSuffix(MessageResources.GetString(ResourceStrings.DataPathKey()));

        /// <summary>
        /// This is plain concatenation, so a null path from the lookup gives just the suffix,
        /// because string + treats null as empty.
        /// </summary>
        private static string AppendPathSuffix(string path) => 
            path + ResourceStrings.PathSuffix();
    }
}
