using System;
using System.Linq;

namespace NationalInstruments.Conversion.Classic.FileTypes
{
    /// <summary>
    /// Extension methods to <see cref="LibraryFile"/>.
    /// </summary>
    public static class LibraryFileExtensions
    {
        /// <summary>
        /// Key prefixes are compared ordinally, so a differently cased key does not count as
        /// license information.
        /// </summary>
        private const string ThirdPartyLicensePropertyPrefix = @"NI.Lib.Lic.AO";
        private const string LabVIEWLicensePropertyPrefix = @"NI.Lib.Lic.Feature";

        /// <summary>
        /// Checks if the library contains license information.
        /// </summary>
        /// <param name="libraryFile">The <see cref="LibraryFile"/> to check.</param>
        /// <returns>True if the library has license information, else false.</returns>
        public static bool ContainsLicenseInformation(this LibraryFile libraryFile)
        {
            // Only properties on the root node are examined; license keys on nested items are
            // ignored.
            return libraryFile.RootNode.Properties.Keys.Any(
                key => key.StartsWith(ThirdPartyLicensePropertyPrefix, StringComparison.Ordinal) || key.StartsWith(LabVIEWLicensePropertyPrefix, StringComparison.Ordinal));
        }
    }
}
