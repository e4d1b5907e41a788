using NationalInstruments.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Stores definitions under pseudo paths of a scheme ("scheme:path"); the paths resolve to local files.
    /// </summary>
    public abstract class PseudoPathStorageManager : FileStorageManager
    {
        /// <summary>
        /// Gets the scheme of the paths this manager stores under.
        /// </summary>
        protected abstract string Scheme { get; }

        /// <summary>
        /// Gets the scheme of paths that have none.
        /// </summary>
        public virtual string DefaultScheme => Scheme;

        /// <summary>
        /// Checks a storage path: its scheme and its path apart from the scheme.
        /// </summary>
        /// <param name="storagePath">The path.</param>
        /// <returns>The result.</returns>
        public override StoragePathValidationResult ValidateStoragePath(string storagePath)
        {
            var localPath = storagePath;
            var scheme = StorageManagerHelpers.SplitSchemeFromStoragePath(ref localPath) ?? DefaultScheme;
            return ValidationHelper(scheme, localPath);
        }

        /// <summary>
        /// Checks the scheme and the local part of a storage path.
        /// </summary>
        /// <param name="scheme">The scheme.</param>
        /// <param name="localStoragePath">The path without its scheme.</param>
        /// <returns>The result.</returns>
        protected virtual StoragePathValidationResult ValidationHelper(string scheme, string localStoragePath)
        {
            return scheme == Scheme ? base.ValidateStoragePath(localStoragePath) : StoragePathValidationResult.InvalidPath;
        }

        /// <summary>
        /// Resolves a storage path of the scheme to the path of a local file.
        /// </summary>
        /// <param name="storagePath">The storage path.</param>
        /// <returns>The local path.</returns>
        protected virtual string ResolveToLocalFilePath(string storagePath)
        {
            var localPath = storagePath;
            StorageManagerHelpers.SplitSchemeFromStoragePath(ref localPath);
            return ResolvePseudoPath(localPath);
        }

        /// <summary>
        /// Resolves a storage path to a local path when it carries this manager's scheme; other paths stay as they are.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns>The local path.</returns>
        protected string CheckAndResolveToLocalFilePath(string path)
        {
            var localPath = path;
            var scheme = StorageManagerHelpers.SplitSchemeFromStoragePath(ref localPath);
            return scheme == Scheme ? ResolveToLocalFilePath(path) : path;
        }

        /// <inheritdoc />
        public override DateTimeSignature LastWriteTime(string path)
        {
            return base.LastWriteTime(CheckAndResolveToLocalFilePath(path));
        }
    }
}
