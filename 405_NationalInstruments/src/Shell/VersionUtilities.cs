using System;
using System.Diagnostics;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// Helpers for the version of the product.
    /// </summary>
    public static class VersionUtilities
    {
        /// <summary>
        /// Gets the product version of this assembly.
        /// </summary>
        internal static string DefaultProductVersionString
        {
            // Read from the file on disk on every access; an assembly without a file location gets
            // no usable version here.
            get { return FileVersionInfo.GetVersionInfo(typeof(VersionUtilities).Assembly.Location).ProductVersion; }
        }

        /// <summary>
        /// Gets the cycle based version string; requires the product version resource.
        /// </summary>
        public static string CycleBasedVersionString
        {
            get
            {
                var productVersion = DefaultProductVersionString;
                // Null or empty means the product version resource is missing, which is treated as
                // a build error.
                if (string.IsNullOrEmpty(productVersion))
                {
                    throw new InvalidOperationException("This property expects the Product Version resource to exist.");
                }
                return productVersion;
            }
        }
    }
}
