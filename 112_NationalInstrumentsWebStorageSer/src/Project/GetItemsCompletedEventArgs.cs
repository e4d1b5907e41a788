using System;
using System.ComponentModel;

namespace NationalInstruments.Web.StorageServices.Project
{
    /// <summary>
    /// Class that provides information about the GetItemsAsync method's completion.
    /// </summary>
    public class GetItemsCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// The zip provider fills this with its entry names, using the current time as the
        /// modification date.
        /// </summary>
        private ProjectItemMetadata[] _items;

        /// <summary>
        /// Initializes a new instance of the <see cref="GetItemsCompletedEventArgs"/> class.
        /// </summary>
        /// <param name="items">the retrieved items.</param>
        /// <param name="error">error signaled during the operation, or null if none occurred.</param>
        /// <param name="canceled">true if the operation was canceled.</param>
        /// <param name="userState">user-supplied token which identifies which operation completed.</param>
        public GetItemsCompletedEventArgs(ProjectItemMetadata[] items, Exception error, bool canceled, object userState): base(error, canceled, userState)
        {
            _items = items;
        }

        /// <summary>
        /// Gets the project's items.
        /// </summary>
        /// <returns>Array of project item metadata.</returns>
        public ProjectItemMetadata[] GetItems()
        {
            // Throws on error or cancellation.
            RaiseExceptionIfNecessary();
            return _items;
        }
    }
}
