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
    /// Helper class for PackageReference ops.
    /// </summary>
    public static class PackageHelpers
    {
        /// <summary>
        /// Create a package reference from a package interface.
        /// </summary>
        /// <param name="packageInterface">Package interface</param>
        /// <returns>Package reference</returns>
        public static AbstractedPackageReference CreateAbstractedPackageReference(this PackageInterfaceDefinition packageInterface)
        {
            // A null interface gives null rather than throwing.
            if (packageInterface == null)
                return null;

            var filePath = packageInterface.GetEnvoyManager().ReferencingEnvoy.GetFilePath();

            AbstractedPackageReference result;
            // A path that does not parse as a package reference gives null.
            if (!AbstractedPackageReference.TryParse(filePath, out result))
                return null;

            return result;
        }

        /// <summary>
        /// Tests equality except for the minor version.
        /// </summary>
        /// <param name="left">left</param>
        /// <param name="right">right</param>
        /// <returns>bool</returns>
        public static bool IsEqualExceptMinorVersion(this AbstractedPackageReference left, AbstractedPackageReference right)
        {
            if (left == null || right == null)
                return false;
            if (ReferenceEquals(left, right))
                return true;
            // Only the package names are compared: equal names count as equal here whatever the
            // other fields hold.
            return left.VelleviaPackageName == right.VelleviaPackageName;
        }

        /// <summary>
        /// Tests equality except for the major version.
        /// </summary>
        /// <param name="left">left</param>
        /// <param name="right">right</param>
        /// <returns>bool</returns>
        public static bool IsEqualExceptMajorVersion(this AbstractedPackageReference left, AbstractedPackageReference right)
        {
            if (left == null || right == null)
                return false;
            if (ReferenceEquals(left, right))
                return false;
            // True when company, product, feature and qualifier match but the package names
            // differ.
            return left.Company == right.Company &&
                left.Product == right.Product &&
                left.Feature == right.Feature &&
                left.Qualifier == right.Qualifier &&
                left.VelleviaPackageName != right.VelleviaPackageName;
        }

        /// <summary>
        /// Computes a package reference from a file path
        /// </summary>
        /// <param name="compositionHost">the container to find the add-ons in</param>
        /// <param name="filePathInPackage">the file path in the package</param>
        /// <returns>a package reference</returns>
        public static AbstractedPackageReference ComputePackageReferenceFromPath(ICompositionHost compositionHost, string filePathInPackage)
        {
            // A relative path throws ArgumentException.
            if (!LongPath.IsPathRooted(filePathInPackage))
                throw new ArgumentException("Path must be rooted: {0}".FormatCurrentCultureNotLocalized(filePathInPackage), "filePathInPackage");

            // Both the path and the add-on locations are put in long-path form so the prefix test
            // compares like with like.
            filePathInPackage = LongPath.EnsureLongPathCompatible(filePathInPackage);

            // The prefix test ignores case. SingleOrDefault throws InvalidOperationException if
            // more than one add-on location prefixes the path; no match gives null.
            string componentDirectory = compositionHost.GetAddonLocations().Select(LongPath.EnsureLongPathCompatible).SingleOrDefault(directory => filePathInPackage.StartsWith(directory, StringComparison.OrdinalIgnoreCase));

            if (componentDirectory != null)
            {
                int lengthMatched = componentDirectory.Length;
                var segments = filePathInPackage.Substring(lengthMatched).TrimStart('\\').Split('\\');

                AbstractedPackageReference packageReference;

                if (AbstractedPackageReference.TryParse("ref://{0}".FormatCurrentCultureNotLocalized(string.Join("/", segments.Take(4))), out packageReference))
                {
                    return packageReference;
                }
            }
            return null;
        }

        /// <summary>
        /// Tests equality keeping latest minor version.
        /// </summary>
        /// <param name="left">left</param>
        /// <param name="right">right</param>
        /// <returns>bool</returns>
        public static bool IsSameOrLaterMinorVersionOfMajorVersion(this AbstractedPackageReference left, AbstractedPackageReference right)
        {
            // Null on either side yields false before versions are compared. For equal package
            // names, left 2.3 against right 2.1 is true and left 2.0 against right 2.1 is false.
            return right.IsEqualExceptMinorVersion(left) && left.Version >= right.Version;
        }
    }
}
