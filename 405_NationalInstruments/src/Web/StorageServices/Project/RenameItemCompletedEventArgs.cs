using System;
using System.ComponentModel;

namespace NationalInstruments.Web.StorageServices.Project
{
    /// <summary>
    /// This class contains the basic parameters passed to <see cref="IProjectProvider.RenameItem"/>.
    /// </summary>
    public class RenameItemCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// Constructs a new <see cref="RenameItemCompletedEventArgs"/>.
        /// </summary>
        /// <param name="error">Error from async operation.</param>
        /// <param name="canceled">True if the operation was canceled.</param>
        /// <param name="userState">User state object passed to the async operation.</param>
        public RenameItemCompletedEventArgs(Exception error, bool canceled, object userState)
            : base(error, canceled, userState)
        {
        }
    }
}
