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

        extension(IReferencedFileService service)
        {
            /// <summary>Gets the storage path of the referenced file as its reference records it (relative to the
            /// envoy's base directory when it is not a full path).</summary>
            public string RelativeStoragePath => (service as ReferencedFileService)?.RelativeStoragePath ?? service.StoragePath;
        }
    }
}
