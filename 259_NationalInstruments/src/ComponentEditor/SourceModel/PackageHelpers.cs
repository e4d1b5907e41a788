using System;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.PackageManagement;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Helper class that contains all the helper functions required for VELLEVIA packaging.
    /// </summary>
    public static class PackageHelpers
    {
        /// <summary>
        /// Converts a PackageInterfaceDefinition to an AbstractedPackageReference.
        /// </summary>
        public static AbstractedPackageReference CreateAbstractedPackageReference(this PackageInterfaceDefinition packageInterface)
        {
            if (packageInterface == null)
            {
                return null;
            }

            // The referencing envoy's file path must parse as a package reference; otherwise the
            // result is null.
            if (!AbstractedPackageReference.TryParse(packageInterface.GetEnvoyManager().ReferencingEnvoy.GetFilePath(), out var newReference))
            {
                return null;
            }

            return newReference;
        }

        /// <summary>
        /// Helper method to compare the PackageReferences and returns a boolean value if both the package references are same except the version number.
        /// </summary>
        public static bool IsEqualExceptMinorVersion(this AbstractedPackageReference left, AbstractedPackageReference right)
        {
            if (left == null || right == null)
            {
                return false;
            }

            if (ReferenceEquals(left, right))
            {
                return true;
            }

            // Only VelleviaPackageName is compared. Two references with the same package name are
            // equal here whatever their versions.
            return left.VelleviaPackageName == right.VelleviaPackageName;
        }

        /// <summary>
        /// Helper method to compare the PackageReferences and returns a boolean value if both the package references are same except the major version number.
        /// </summary>
        public static bool IsEqualExceptMajorVersion(this AbstractedPackageReference left, AbstractedPackageReference right)
        {
            if (left == null || right == null)
            {
                return false;
            }

            // The same instance is never a different major version, so this returns false, unlike
            // the minor-version check.
            if (ReferenceEquals(left, right))
            {
                return false;
            }

            // The references must match on company, product, feature and qualifier but differ in
            // VELLEVIA package name; that difference is what marks another major version.
            return left.Company == right.Company && left.Product == right.Product && left.Feature == right.Feature &&
                left.Qualifier == right.Qualifier && left.VelleviaPackageName != right.VelleviaPackageName;
        }

        /// <summary>
        /// Helper method to compute the package reference for the given file path.
        /// </summary>
        public static AbstractedPackageReference ComputePackageReferenceFromPath(ICompositionHost compositionHost, string filePathInPackage)
        {
            // Relative paths are rejected because the lookup below is a prefix match against
            // add-on install locations.
            if (!LongPath.IsPathRooted(filePathInPackage))
                throw new ArgumentException(LocalizationHelpers.NotLocalized("Path must be rooted: " + filePathInPackage), nameof(filePathInPackage));

            filePathInPackage = LongPath.EnsureLongPathCompatible(filePathInPackage);

            // Both sides are converted to long-path form before the case-insensitive prefix match.
            // SingleOrDefault throws if more than one add-on location prefixes the path.
            var containingComponentPath = compositionHost.GetAddonLocations().Select(LongPath.EnsureLongPathCompatible).SingleOrDefault(componentDirectory =>
                filePathInPackage.StartsWith(componentDirectory, StringComparison.OrdinalIgnoreCase));

            if (containingComponentPath != null)
            {
                var length = containingComponentPath.Length;
                var pathComponents = filePathInPackage.Substring(length).TrimStart('\\')
                    .Split('\\');
                if (AbstractedPackageReference.TryParse("ref://" + string.Join("/", pathComponents.Take(4)), out var newReference))
                {
                    return newReference;
                }
            }
            return null;
        }

        /// <summary>
        /// Helper method to check if the toolkit version newer than the given one.
        /// </summary>
        public static bool IsSameOrLaterMinorVersionOfMajorVersion(this AbstractedPackageReference left, AbstractedPackageReference right)
        {
            // The arguments are swapped for the name check. Then left's version must be at least
            // right's. Example: the same package name with left 2.1 and right 2.0 gives true.
            return right.IsEqualExceptMinorVersion(left) && left.Version >= right.Version;
        }
    }
}
