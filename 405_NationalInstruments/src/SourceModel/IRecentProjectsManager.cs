using System.Collections.ObjectModel;
using NationalInstruments.Composition;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Manages the list of recently used projects.
    /// </summary>
    public interface IRecentProjectsManager
    {
        /// <summary>
        /// Gets the recent files.
        /// </summary>
        ObservableCollection<RecentProjectEntry> RecentFiles { get; }

        /// <summary>
        /// Gets the number of pinned files.
        /// </summary>
        /// <param name="host">Composition host.</param>
        /// <returns>The number of pinned files.</returns>
        int NumberOfPinnedFiles(ICompositionHost host);

        /// <summary>
        /// Gets the number of recent files.
        /// </summary>
        /// <param name="host">Composition host.</param>
        /// <returns>The number of recent files.</returns>
        int NumberOfRecentFiles(ICompositionHost host);

        /// <summary>
        /// Loads the recent files.
        /// </summary>
        /// <param name="host">Composition host.</param>
        void Load(ICompositionHost host);

        /// <summary>
        /// Adds a file.
        /// </summary>
        /// <param name="path">The file path.</param>
        /// <param name="host">Composition host.</param>
        void Add(string path, ICompositionHost host);

        /// <summary>
        /// Removes a file.
        /// </summary>
        /// <param name="path">The file path.</param>
        /// <param name="host">Composition host.</param>
        void Remove(string path, ICompositionHost host);

        /// <summary>
        /// Clears the recent files.
        /// </summary>
        /// <param name="host">Composition host.</param>
        void Clear(ICompositionHost host);

        /// <summary>
        /// Renames a file.
        /// </summary>
        /// <param name="oldPath">The old file path.</param>
        /// <param name="newPath">The new file path.</param>
        /// <param name="host">Composition host.</param>
        void Rename(string oldPath, string newPath, ICompositionHost host);

        /// <summary>
        /// Pins a file.
        /// </summary>
        /// <param name="path">The file path.</param>
        /// <param name="host">Composition host.</param>
        void Pin(string path, ICompositionHost host);

        /// <summary>
        /// Unpins a file.
        /// </summary>
        /// <param name="path">The file path.</param>
        /// <param name="host">Composition host.</param>
        void Unpin(string path, ICompositionHost host);
    }
}
