namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// The service of an envoy that stands for a file of its own: where the file is stored and whether it is loaded.
    /// </summary>
    public partial interface IReferencedFileService
    {
        /// <summary>Gets the envoy.</summary>
        Envoy Envoy { get; }

        /// <summary>Gets or sets the storage path of the file (309's mutations move a file and give its service the new path).</summary>
        string StoragePath { get; set; }

        /// <summary>Gets the storage path of the file as the project records it (relative to the project where it can be).</summary>
        string RelativeStoragePath { get; }

        /// <summary>Gets whether the file is loaded.</summary>
        bool ReferencedFileLoaded { get; }

        /// <summary>
        /// Keeps the file in memory until the returned handle is disposed.
        /// </summary>
        /// <returns>The handle.</returns>
        ILockedSourceFile KeepReferencedFileInMemory();

        /// <summary>Registers an observer told when the referenced file is refreshed from its storage.</summary>
        /// <param name="observer">The observer.</param>
        void AddRefreshObserver(IReferencedFileRefreshedObserver observer);

        /// <summary>Removes an observer registered with <see cref="AddRefreshObserver"/>.</summary>
        /// <param name="observer">The observer.</param>
        void RemoveRefreshObserver(IReferencedFileRefreshedObserver observer);
    }
}
