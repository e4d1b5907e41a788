using System;
using System.ComponentModel;

namespace NationalInstruments.Web.StorageServices.Project
{
    /// <summary>
    /// This class contains the basic parameters passed to <see cref="IProjectProvider.GetItems"/>.
    /// </summary>
    public class GetItemsCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// The items stay private so that they can only be reached through the checked GetItems
        /// method.
        /// </summary>
        private ProjectItemMetadata[] _items;

        /// <summary>
        /// Constructs a new <see cref="GetItemsCompletedEventArgs"/>.
        /// </summary>
        /// <param name="items">Array of objects of type <see cref="ProjectItemMetadata"/> that represent the items in the project.</param>
        /// <param name="error">Error from async operation.</param>
        /// <param name="canceled">True if the operation was canceled.</param>
        /// <param name="userState">User state object passed to the async operation.</param>
        public GetItemsCompletedEventArgs(ProjectItemMetadata[] items, Exception error, bool canceled, object userState)
            : base(error, canceled, userState)
        {
            // The item array is stored as the reference the caller passed in.
            _items = items;
        }

        /// <summary>
        /// Retrieve the array of items that represent all of the items in the project. If an error occurred or the operation was cancelled, then this method may raise an exception.
        /// </summary>
        /// <returns>Array of <see cref="ProjectItemMetadata"/> objects that represent the items in the project.</returns>
        public ProjectItemMetadata[] GetItems()
        {
            // This throws for an error or cancellation before any items can be seen, so a null
            // array is never taken for success.
            RaiseExceptionIfNecessary();

            return _items;
        }
    }
}
