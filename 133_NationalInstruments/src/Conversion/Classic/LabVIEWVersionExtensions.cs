using System;
using System.Globalization;

namespace NationalInstruments.Conversion.Classic
{
    /// <summary>
    /// Provides extension methods for the <see cref="LabVIEWVersion"/> class.
    /// </summary>
    public static class LabVIEWVersionExtensions
    {
        /// <summary>
        /// Determines if the version has the requested features.
        /// </summary>
        /// <param name="version">The LabVIEW version.</param>
        /// <param name="versionFeaturesCheck">A function expected to check for the features.</param>
        /// <returns>True, if the version has the requested features; false, otherwise.</returns>
        public static bool HasFeature(this LabVIEWVersion version, Func<VersionFeatures, bool> versionFeaturesCheck)
        {
            // A fresh VersionFeatures is built on every call, so the check delegate sees only this
            // version.
            var versionFeatures = new VersionFeatures(version);
            return versionFeaturesCheck(versionFeatures);
        }

        /// <summary>
        /// Returns whether the version of the file has a mutation that happened for the LabVIEW
        /// toolkit with the version given.
        /// </summary>
        /// <param name="loadedVersion">The version of a loaded file.</param>
        /// <param name="mutationVersion">The version at which the mutation occurred.</param>
        /// <returns>True, if the version needs to be mutated for the mutation; false, otherwise.</returns>
        public static bool VersionShouldMutate(this LabVIEWVersion loadedVersion, LabVIEWVersion mutationVersion)
        {
            // The comparison is strict: a file saved exactly at the mutation version is not
            // mutated. A null version on either side throws.
            return loadedVersion < mutationVersion;
        }

        /// <summary>
        /// Returns an easy to read string of the LabVIEW version suitable for display.
        /// The 'Major' of the LabVIEWVersion is 2000 + 'Major' for the version numbers
        /// 9 and greater. For example 9.0 is 2009, 13.2 is 2013 SP1, 14.1 is 2014 SP1, etc.
        /// </summary>
        /// <param name="version">The LabVIEW version.</param>
        /// <returns>An easy to read string of the LabVIEW version suitable for display.</returns>
        /// <remarks>Example:
        /// LabVIEW 8.6.1f1 would simply be 8.6, while LabVIEW 13.0 alpha 4 would be 2013.
        /// </remarks>
        public static string ToDisplayString(this LabVIEWVersion version)
        {
            // From major 9 onward, only the year is shown and the minor number is dropped. For
            // example, 8.6 displays as "8.6", while 14.1 displays as "2014".
            return version.Major < 9 ? 
                        new Version((int)version.Major, (int)version.Minor).ToString() : 
                        (2000 + version.Major).ToString(CultureInfo.InvariantCulture);
        }
    }
}
