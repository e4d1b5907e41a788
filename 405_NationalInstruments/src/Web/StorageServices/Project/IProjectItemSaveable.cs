using System;
using System.IO;

namespace NationalInstruments.Web.StorageServices.Project
{
    /// <summary>
    /// Describes a mechanism for updating an item in a remote Project
    /// </summary>
    public interface IProjectItemSaveable : IDisposable
    {
        /// <summary>
        /// Gets the id of the item being saved.
        /// </summary>
        string ItemId { get; }

        /// <summary>
        /// Gets the data being buffered to be saved.
        /// </summary>
        Stream Stream { get; }

        /// <summary>
        /// Asynchronously writes the contents of the stream to an item in a Project.
        /// </summary>
        void SaveAsync();

        /// <summary>
        /// Asynchronously writes the contents of the stream to an item in a Project.
        /// </summary>
        /// <param name="callback">Callback to execute when the save operation is complete.</param>
        void SaveAsync(Action<SaveItemCompletedEventArgs> callback);

        /// <summary>
        /// Callback method for setting up the WriteAsync service request to the server.
        /// </summary>
        event EventHandler<SaveItemCompletedEventArgs> SaveCompleted;
    }
}
