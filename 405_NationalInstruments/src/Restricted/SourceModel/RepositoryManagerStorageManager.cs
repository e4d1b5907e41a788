using System;
using System.ComponentModel.Composition;
using System.Globalization;
using System.IO;
using System.Linq;
using Foundation;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;


namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// Provides storage scheme and storage manager for a <em>repository</em> document.
    /// </summary>
    [Preserve(AllMembers = true)]
    [ExportStorageType(typeof(RepositoryManagerStorageType), UniqueId, Scheme)]
    class RepositoryManagerStorageType : IStorageType
    {
        /// <summary>
        /// Storage scheme used for modification date URIs and GetLastWriteTime.
        /// </summary>
        public const string Scheme = "repoMgr";

        /// <summary>
        /// Unique ID that identifies this storage type.
        /// </summary>
        public const string UniqueId = "{92277ECF-ED64-4AB6-A590-AE78AADA4582}";

        /// <summary>
        /// Gets the compositional host needed to produce a <see cref="RepositoryManagerStorageManager"/> instance.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Creates a new storage manager that is capable of handling "repository URIs" - that is, the virtual URIs
        /// used to reference members inside repositories.
        /// </summary>
        /// <returns>A new instance of <see cref="RepositoryManagerStorageManager"/>.  </returns>
        public IStorageManager CreateStorageManager()
        {
            // Each call yields a fresh manager that shares this type's composition host.
            return new RepositoryManagerStorageManager()
            {
                Host = Host,
                StorageType = this
            };
        }
    }

    /// <summary>
    /// Provides storage scheme and storage manager for a repository members. If a member does not have an envoy we risk a memory leak because the member
    /// has a strong reference to its parent which may hold references to members.
    /// </summary>
    class RepositoryManagerStorageManager : PseudoPathStorageManager
    {
        /// <inheritdoc />
        protected override string Scheme => RepositoryManagerStorageType.Scheme;

        /// <summary>
        /// Gets the default URI scheme used with this storage manager, which is file.
        /// </summary>
        public override string DefaultScheme
        {
            get { return "file"; }
        }

        /// <summary>
        /// Try to make a modifiction date URI from the passed envoy using the RepositoryManager.OwnerDefinition.Location.
        /// </summary>
        /// <param name="envoy">Envoy of the member element.</param>
        /// <param name="modDateUri">The result modification date URI. Null if the envoy is invalid or the URI can not
        /// be generated.</param>
        /// <returns>True if successful, false otherwise.</returns>
        internal static bool TryMakeModDateUriForMember(Envoy envoy, out string modDateUri)
        {
            // An override service takes precedence completely: if its pseudo path is invalid the
            // method fails instead of falling back to the owning definition.
            var override_modDateUriService = envoy.QueryService<IOverrideModDateUriService>().FirstOrDefault();

            if (override_modDateUriService != null)
            {
                var override_pseudoPath = override_modDateUriService.PseudoPath;
                if (IsValidRepositoryLocation(override_pseudoPath))
                {
                    modDateUri = StorageManagerHelpers.AddSchemeToStoragePath(RepositoryManagerStorageType.Scheme, override_pseudoPath);
                    return true;
                }

                modDateUri = null;
                return false;
            }

            // Fails when there is no owning repository manager definition, since the location is
            // then null.
            var owner = envoy.GetOwningRepositoryManagerDefinition()?.Location;
            var ownedName = envoy.Name.Last;

            if (!IsValidRepositoryLocation(owner) || string.IsNullOrWhiteSpace(ownedName))
            {
                modDateUri = null;
                return false;
            }

            // Example: owner "$(Application Directory)/Repo" and name "Item" give "$(Application
            // Directory)/Repo" plus separator plus "Item", then the repoMgr scheme is prefixed.
            modDateUri = $"{owner}{LongPath.DirectorySeparatorChar}{ownedName}";
            modDateUri = StorageManagerHelpers.AddSchemeToStoragePath(RepositoryManagerStorageType.Scheme, modDateUri);
            return true;
        }

        /// <summary>
        /// Returns true if the location starts with "$(Application Directory)/" else false.
        /// </summary>
        /// <param name="location">Location string of the repository manager definition.</param>
        /// <returns>Returns true if the location starts with "$(Application Directory)/" else false.</returns>
        private static bool IsValidRepositoryLocation(string location)
        {
            // Ordinal, case-sensitive prefix test; null yields false.
            return location?.StartsWith(PseudoPathTokens.ApplicationDirectoryPseudoPath, StringComparison.Ordinal) == true;
        }

        /// <inheritdoc />
        protected override StoragePathValidationResult ValidationHelper(string scheme, string localStoragePath)
        {
            if (scheme != Scheme || !IsValidRepositoryLocation(localStoragePath))
            {
                return StoragePathValidationResult.InvalidPath;
            }

            // Adding 1 makes the index point just past the last separator, or 0 when there is
            // none, so the substring is the final segment.
            var lastDirectorySeparatorIndex =
                   localStoragePath.LastIndexOf(LongPath.DirectorySeparatorChar.ToString(CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase)
                   + 1;

            // Rejects paths ending in a separator or whitespace, which have no member name.
            if (string.IsNullOrWhiteSpace(localStoragePath.Substring(lastDirectorySeparatorIndex)))
            {
                return StoragePathValidationResult.InvalidPath;
            }

            return StoragePathValidationResult.NoError;
        }

        /// <inheritdoc />
        protected override string ResolveToLocalFilePath(string storagePath)
        {
            var localPath = storagePath;
            StorageManagerHelpers.SplitSchemeFromStoragePath(ref localPath);
            var appDirPath = FileStorageManager.ResolvePseudoPath(localPath);
            // Returns the resolved local path only when that file exists; otherwise the original
            // storage path is returned unchanged.
            if (LongPathFile.Exists(appDirPath))
            {
                return appDirPath;
            }

            // This needed to preserve the fusion scheme.
            return storagePath;
        }

        /// <summary>
        /// Gets the last write time for the specified document.
        /// </summary>
        /// <param name="path">The path identifying the document.</param>
        /// <returns>The last time the document was saved.</returns>
        public override DateTimeSignature LastWriteTime(string path)
        {
            var resolvedLocalFilePath = CheckAndResolveToLocalFilePath(path);

            // An unchanged path means no local file was found, so there is no write time to read.
            if (resolvedLocalFilePath == path)
            {
                return DateTimeSignature.Empty;
            }

            return FileStorageManager.StandardizedLastWriteTime(resolvedLocalFilePath);
        }
    }
}
