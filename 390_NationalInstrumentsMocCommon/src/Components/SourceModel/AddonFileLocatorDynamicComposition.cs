using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.PackageManagement;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
using System.Linq;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Exports the export <see cref="AddonFileLocator" /> with the path of the ".niaddon" file as a dynalic composition export.
    /// </summary>
    [ExportDynamicComposition(typeof(AddonFileLocatorDynamicComposition), new string[] { ".niaddon" })]
    public class AddonFileLocatorDynamicComposition : DynamicComposition
    {
         /// <summary>
        /// Contract type identifier for dynamic export creator
        /// </summary>
        private readonly string _exportType = typeof(AddonFileLocator).FullName;
        /// <summary>
        /// Provider name for dynamic export creator
        /// </summary>
        private readonly string _providerId = typeof(IAddonFileLocatorMetadata).FullName;

        /// <inheritdoc />
        public override object GetExportCreator(string filePath, string providerId, IDictionary<string, object> metadata, ICompositionHost host)
        {
            // The URI path comes from metadata stored by UpdateMetadata, so that key must be
            // present.
            return new AddonFileLocator(filePath, (string)metadata[nameof(AddonFileLocator.AddonUriPath)]);
        }

        /// <inheritdoc />
        public override IEnumerable<Export> UpdateMetadata(string filePath, ICompositionHost compositionHost, IDynamicCompositionHost dynamicHost)
        {
            var addonUriPath = BuildUriPath(filePath, compositionHost);
            if (string.IsNullOrEmpty(addonUriPath))
            {
                Log.ReportErrorInternal(2107730649,
                    "Can't build URI path for " + LongPath.GetFileName(filePath) + " in " + LongPath.GetDirectoryName(filePath) + ".");
                yield break;
            }

            // update dynamic cache
            var metadata = new Dictionary<string, object>
            {
                {System.ComponentModel.Composition.Hosting.CompositionConstants.ExportTypeIdentityMetadataName, _exportType},
                {"AddonFileName", LongPath.GetFileName(filePath)},
                {nameof(AddonFileLocator.AddonUriPath), addonUriPath},
            };
            // Records the export in the dynamic cache under this file path so it can be restored
            // without recomputing the URI.
            dynamicHost.AddDynamicCompositionCacheExport(typeof(AddonFileLocatorDynamicComposition).FullName, filePath, _providerId, _exportType, metadata);

            // return included export
            yield return new Export(_exportType, metadata, () => GetExportCreator(filePath, _providerId, metadata, compositionHost));
        }

        /// <summary>
        /// Builds the Uri path to be used as part of the addon file path used to identify the addon when used in envoy references.
        /// </summary>
        /// <remarks>
        /// The Uri must be in the form [publisher id]-[product name]-[major]-src-[minor].[micro].[build]
        /// The Uri paths are persisted at the site level so we don't need to worry about making sure they stay the same between updates.
        /// You should increment the build number for build and obfuscation changes only, increment the micro number ic changing from 'release' to 'live' build,
        /// increment the minor number for breaking changes and the major number for forwards compatible changes.
        /// </remarks>
        private static string BuildUriPath(string addonFilePath, ICompositionHost host)
        {
            // The file name is tried first; the folder layout under a component directory is used
            // only when the name does not have the expected shape.
            if (!TryGetUriPartsFromFileName(addonFilePath, out var uriParts))
            {
                var componentLocation = host.ComponentDirectories.FirstOrDefault(x => IsAddonFilePathUnderComponentLocation(addonFilePath, x));
                // FirstOrDefault gives a default ComponentLocation when no directory holds the
                // file, so an empty RootPath means "not found".
                if (string.IsNullOrEmpty(componentLocation.RootPath) ||
                    !TryGetUriPartsFromFilePath(addonFilePath, componentLocation, out uriParts))
                {
                    // An empty result makes UpdateMetadata log the error and yield no export.
                    return string.Empty;
                }
            }

            return "ref" + Uri.SchemeDelimiter + string.Join("/", uriParts);
        }

        private static bool TryGetUriPartsFromFileName(string addonFilePath, out string[] uriParts)
        {
            // Lower-casing makes the "src" check and the resulting URI independent of file name
            // case.
            var fileNameParts = LongPath.GetFileNameWithoutExtension(addonFilePath).ToLowerInvariant().Split(new[] { "-" }, StringSplitOptions.None);
            // Expects UriElementCount dashed pieces plus one version piece, with "src" as the
            // fourth piece and a parseable version as the last.
            if (fileNameParts.Length != AbstractedPackageReference.UriElementCount + 1
                || string.CompareOrdinal(fileNameParts[3], "src") != 0
                || !Version.TryParse(fileNameParts[AbstractedPackageReference.UriElementCount], out _))
            {
                uriParts = Array.Empty<string>();
                return false;
            }

            // Folds the major number and "src" back into one part, so the URI has four parts while
            // the name had five pieces.
            uriParts = fileNameParts.Take(2).Append(fileNameParts[2] + "-src").Append(fileNameParts.Last()).ToArray();

            return true;
        }

        internal static bool TryGetUriPartsFromFilePath(string addonFilePath, ComponentLocation componentLocation, out string[] uriParts)
        {
            const string Separator = "\\";
            uriParts = Array.Empty<string>();

            // Remove file extension
            var addonFilePathWithoutExtension = LongPath.GetFileNameWithoutExtension(addonFilePath);

            // Remove root directory
            var addonFilePathWithoutRootDirectory = addonFilePath.Substring(componentLocation.RootPath.Length + 1);

            // This list contains the publisher, product name, release type, and source location elements of the URI.
            var uriPartsList = new string[AbstractedPackageReference.UriElementCount];
            var startIndex = 0;
            for (var i = 0; i < AbstractedPackageReference.UriElementCount; i++)
            {
                var separatorIndex = addonFilePathWithoutRootDirectory.IndexOf(Separator, startIndex, StringComparison.OrdinalIgnoreCase);
                // A missing separator, or one past the length of the extensionless file name,
                // means the path has too few folder levels.
                if (separatorIndex < 0 || separatorIndex > addonFilePathWithoutExtension.Length)
                {
                    return false;
                }

                var lengthOfNextElement = separatorIndex - startIndex;

                var currentNodeInAbsPath = addonFilePathWithoutRootDirectory.Substring(startIndex, lengthOfNextElement);
                var currnetNodeInAbsPathNoExtension = addonFilePathWithoutExtension.Substring(startIndex, lengthOfNextElement);
                // Each folder name must match the file name text at the same offset, ignoring
                // case, so the folders repeat the leading part of the file name.
                if (string.Compare(currentNodeInAbsPath, currnetNodeInAbsPathNoExtension, StringComparison.OrdinalIgnoreCase) != 0)
                {
                    return false;
                }

                // Advances past the separator so the next search starts at the next folder name.
                startIndex = separatorIndex + 1; // 1 is the length of the separator
                uriPartsList[i] = currentNodeInAbsPath;
            }

            uriParts = uriPartsList;
            return true;
        }

        private static bool IsAddonFilePathUnderComponentLocation(string addonFilePath, ComponentLocation componentLocation)
        {
            // A non-recursive location counts only when the file sits directly in its root folder.
            return LongPath.IsPathInDirectory(addonFilePath, componentLocation.RootPath) && (componentLocation.Recursive || LongPath.PathNameEquals(LongPath.GetDirectoryName(addonFilePath), componentLocation.RootPath));
        }
    }
}
