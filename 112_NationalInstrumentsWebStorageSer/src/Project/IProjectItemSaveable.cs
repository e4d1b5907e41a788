using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;

namespace NationalInstruments.Web.StorageServices.Project
{
    /// <summary>
    /// Describes an item in a project that supports save capability (i.e. a file).
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="Saveable", Justification="TODO")]
    public interface IProjectItemSaveable : IDisposable
    {
        /// <summary>
        /// Gets the id of this item.
        /// </summary>
        string ItemId { get; }

        /// <summary>
        /// Gets the stream that should be written to when saving.
        /// </summary>
        Stream Stream { get; }

        /// <summary>
        /// Saves the item asynchronously.
        /// </summary>
        void SaveAsync();

        /// <summary>
        /// Saves the item asynchronously.
        /// </summary>
        /// <param name="callback">The callback to invoke on operation complete</param>
        void SaveAsync(Action<SaveItemCompletedEventArgs> callback);

        /// <summary>
        /// Event that gets raised when a save operation completes.
        /// </summary>
        event EventHandler<SaveItemCompletedEventArgs> SaveCompleted;
    }
}
