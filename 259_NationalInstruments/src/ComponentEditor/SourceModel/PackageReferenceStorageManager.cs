/*
 * Resolves package-reference storage paths to add-on files on the local disk; after the scheme,
 * these paths hold exactly four slash-separated segments. Validation accepts only that shape under
 * this manager's scheme. ParseUri turns the segments into a lowercase, hyphen-joined file name
 * with a .niaddon extension and keeps the path itself as the install subdirectory. Resolution
 * joins each add-on location from the host with that subdirectory and file name, and returns the
 * first file that exists or else the original storage path. The add-on locations are fetched from
 * the host on the first lookup and reused afterward.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.SourceModel;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// PackageReferenceStorageManager - Local file system storage manager
    /// for the package reference storage type
    /// </summary>
    internal class PackageReferenceStorageManager : PseudoPathStorageManager
    {
        /// <summary>
        /// Add-on locations from the host, filled on the first lookup; if the host returns null,
        /// this stays null and the next lookup asks again.
        /// </summary>
        private IEnumerable<string> _availableAddonDirectories = null;

      /// <summary>
        /// The default URI scheme for the encompassing storage manager.
        /// </summary>
        public override string DefaultScheme => "file";

        protected override StoragePathValidationResult ValidationHelper(string scheme, string localStoragePath)
        {
            // Null/empty paths are awful and we should never see one.
            if (string.IsNullOrWhiteSpace(localStoragePath))
            {
                return StoragePathValidationResult.Illegal;
            }

            // ref is the private scheme for this manager
            if (scheme != Scheme)
            {
                return StoragePathValidationResult.Illegal;
            }
            var items = localStoragePath.Split(new char[] { '/' });
            // Four segments are required, the same shape ParseUri demands; for example "a/b/c/d"
            // is legal and "a/b/c" is not.
            if (items.Length != 4)
            {
                return StoragePathValidationResult.Illegal;
            }
            return StoragePathValidationResult.Legal;
        }

        /// <summary>
        /// Gets the URI scheme for the storage manager.
        /// </summary>
        protected override string Scheme
        {
            get { return PackageReferenceStorageType.Scheme; }
        }

        /// <inheritdoc />
        public override string GetFileName(string storagePath)
        {
            string fileName = string.Empty;
            string installDir = string.Empty;
            // ParseUri throws UriFormatException when the path does not split into four segments,
            // so this method does too.
            ParseUri(storagePath, out installDir, out fileName);

            return fileName;
        }

        private void ParseUri(string fullUri, out string installDir, out string fileName)
        {
            // Strips the scheme from the local copy of the path, so only the segment path remains.
            StorageManagerHelpers.SplitSchemeFromStoragePath(ref fullUri);
            var parts = fullUri.Split(new char[] { '/' }).Select(s => s.ToLowerInvariant()).ToArray();
            // The install directory keeps its original casing; only the file name segments are
            // lowercased.
            installDir = fullUri;

            if (parts.Length != 4)
            {
                throw new UriFormatException("invalid vellevia format passed to storage manager");
            }
            // Example: "A/B/C/D" yields "a-b-c-d.niaddon".
            fileName = String.Join("-", parts) + ".niaddon";
        }

        protected override string ResolveToLocalFilePath(string storagePath)
        {
            string installDir;
            string fileName;
            ParseUri(storagePath, out installDir, out fileName);
            string resolvedName = FindLocalInstallDirectory(installDir, fileName);
            // Falls back to the unresolved storage path when no add-on location holds the file.
            return resolvedName ?? storagePath;
        }

        private void PopulateAvailableAddonDirectories()
        {
            //Get all the addon locations.
            _availableAddonDirectories = Host.GetAddonLocations();
        }

        private string FindLocalInstallDirectory(string subDirectory, string packageName)
        {
            if (_availableAddonDirectories == null)
            {
                PopulateAvailableAddonDirectories();
                if (_availableAddonDirectories == null)
                {
                    return null;
                }
            }
            // Locations are searched in the order the host gave them, and the first existing file
            // wins.
            foreach (var addonLocation in _availableAddonDirectories)
            {
                var foundDir = CheckSpecificInstallDirectory(addonLocation, subDirectory, packageName);
                if (foundDir != null)
                {
                    return foundDir;
                }
            }
            return null;
        }

        private string CheckSpecificInstallDirectory(string baseDir, string subDir, string packageName)
        {
            var target = LongPath.Combine(baseDir, subDir, packageName);
            return LongPathFile.Exists(target) ? target : null;
        }
    }
}
