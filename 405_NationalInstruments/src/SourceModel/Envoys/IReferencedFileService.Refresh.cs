using System.Threading.Tasks;

// Written new: refreshing a referenced file from its storage, as 288's data file services implement it and the
// comparison's file wrapper asks for it (the file a compare side shows is refreshed before it is compared).
namespace NationalInstruments.SourceModel.Envoys
{
    public partial interface IReferencedFileService
    {
        /// <summary>Gets whether the referenced file is being refreshed from its storage.</summary>
        bool Refreshing { get; }

        /// <summary>Refreshes the referenced file from its storage and locks it in memory.</summary>
        /// <param name="refreshMode">When the file is read again.</param>
        /// <returns>The lock on the file.</returns>
        Task<ILockedSourceFile> RefreshReferencedFileAsync(RefreshMode refreshMode);

        /// <summary>Gets or sets whether the file in memory differs from its storage (both services of this framework and 288's
        /// data file services have it; 341's envoy management asks the interface; 267's text-code definition marks its file).</summary>
        bool IsDirty { get; set; }
    }

    // A file of this framework is loaded once and never refreshed from its storage while loaded (see the refresh
    // observers): nothing is ever refreshing, and a refresh if necessary finds none necessary and locks the file as it is.
    public partial class ReferencedFileService
    {
        /// <inheritdoc />
        public bool Refreshing => false;

        /// <inheritdoc />
        public Task<ILockedSourceFile> RefreshReferencedFileAsync(RefreshMode refreshMode)
        {
            return Task.FromResult(KeepReferencedFileInMemory());
        }
    }

    public partial class SourceFileReferencedFileService
    {
        /// <inheritdoc />
        public bool Refreshing => false;

        /// <inheritdoc />
        public virtual Task<ILockedSourceFile> RefreshReferencedFileAsync(RefreshMode refreshMode)
        {
            return Task.FromResult(KeepReferencedFileInMemory());
        }
    }
}
