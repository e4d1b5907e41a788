/*
 * Reads a package's minimum required version from export metadata and wraps it in an immutable
 * object. The key is an XName built from the package name by the nested Keys helper, which
 * WithAssociatedPackageVersionMetadataAttribute also uses to store the value. GetFrom returns null
 * when the metadata is null or holds no value for that key.
 */
using System;
using System.Xml.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Pxi.Platform.SystemModel
{
    public sealed class AssociatedPackageVersionMetadata
    {
        public static AssociatedPackageVersionMetadata GetFrom(IMetadataDictionary metadata, string packageName)
        {
            if (metadata is null)
                return null;

            if (!metadata.TryGetValue(Keys.GetMinimumRequiredVersionKey(packageName), out string minimumRequiredVersion))
                return null;

            return new AssociatedPackageVersionMetadata(minimumRequiredVersion);
        }

        /// <summary>
        /// Only GetFrom creates instances, and only after the key lookup has succeeded.
        /// </summary>
        private AssociatedPackageVersionMetadata(string minimumRequiredVersion)
        {
            MinimumRequiredVersion = minimumRequiredVersion;
        }

        public string MinimumRequiredVersion { get; }

        internal static class Keys
        {
            /// <summary>
            /// The local name is built with invariant formatting; for example, packageName "Foo"
            /// gives "AssociatedPackageVersionMetadata.Foo.MinimumRequiredVersion".
            /// </summary>
            public static XName GetMinimumRequiredVersionKey(string packageName)
                => XName.Get(FormattableString.Invariant($"{nameof(AssociatedPackageVersionMetadata)}.{packageName}.MinimumRequiredVersion"), "http://www.ni.com/Pxi.Platform.LabVIEW.Extensions/SystemModel");
        }
    }
}
