using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.SourceModel.Envoys
{
    // Written new from the callers in 259/390 (the component editor saves the files it changed, and reads the storage path
    // of a referenced file as the project records it).

    /// <summary>
    /// The save of a locked file and the recorded path of a referenced file.
    /// </summary>
    public static class LockedSourceFileExtensions
    {
        /// <summary>
        /// Saves the file kept in memory when it has changes that are not saved and a place to be saved to.
        /// </summary>
        /// <param name="lockedSourceFile">The locked file.</param>
        /// <returns>The save, or a finished task when there is nothing to save.</returns>
        public static Task SaveFileIfNecessaryAsync(this ILockedSourceFile lockedSourceFile)
        {
            var reference = lockedSourceFile?.Envoy as SourceFileReference;
            var file = reference?.ReferencedFile;
            if (file == null || !file.TransactionManager.IsDirty || string.IsNullOrEmpty(reference.StoragePath))
            {
                return Task.FromResult(0);
            }
            return reference.SaveAsync();
        }

        /// <summary>
        /// Gets whether an envoy's file has changes that are not saved: a dirty-state service of the envoy says so, or its
        /// referenced file was edited since it was saved (390's distribution build saves such files first).
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>Whether it has unsaved changes.</returns>
        public static bool IsDirty(this Envoy envoy)
        {
            return envoy != null && (envoy.QueryService<IDirtyState>().Any(state => state.IsDirty)
                || ((envoy as SourceFileReference)?.ReferencedFile?.TransactionManager.IsDirty ?? false));
        }

        private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<Envoy, ILockedSourceFile> _permanentLocks =
            new System.Runtime.CompilerServices.ConditionalWeakTable<Envoy, ILockedSourceFile>();

        /// <summary>
        /// Keeps an envoy's referenced file in memory for as long as the envoy lives (259/390 keep a component's and a package
        /// interface's files loaded so): the file is locked once and the lock is never let go.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        public static void PermanentlyKeepReferencedFileInMemory(this Envoy envoy)
        {
            if (envoy == null || _permanentLocks.TryGetValue(envoy, out _))
            {
                return;
            }
            var lockedSourceFile = envoy.GetReferencedFileService()?.KeepReferencedFileInMemory();
            if (lockedSourceFile != null)
            {
                _permanentLocks.Add(envoy, lockedSourceFile);
            }
        }

        extension(IReferencedFileService service)
        {
            /// <summary>Gets the storage path of the referenced file as its reference records it (relative to the
            /// envoy's base directory when it is not a full path).</summary>
            public string RelativeStoragePath => (service as ReferencedFileService)?.RelativeStoragePath ?? service.StoragePath;
        }
    }
}
