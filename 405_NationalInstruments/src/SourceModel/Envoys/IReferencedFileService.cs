namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// The service of an envoy that stands for a file of its own: where the file is stored and whether it is loaded.
    /// </summary>
    public partial interface IReferencedFileService
    {
        /// <summary>Gets the envoy.</summary>
        Envoy Envoy { get; }

        /// <summary>Gets the storage path of the file.</summary>
        string StoragePath { get; }

        /// <summary>Gets whether the file is loaded.</summary>
        bool ReferencedFileLoaded { get; }

        /// <summary>
        /// Keeps the file in memory until the returned handle is disposed.
        /// </summary>
        /// <returns>The handle.</returns>
        ILockedSourceFile KeepReferencedFileInMemory();
    }
}
