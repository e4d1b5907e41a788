using System;
using System.ComponentModel;

namespace NationalInstruments.Web.StorageServices.Project
{
    /// <summary>
    /// Class that provides information about the DeleteAsync method's completion.
    /// </summary>
    public class DeleteCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DeleteCompletedEventArgs"/> class.
        /// </summary>
        /// <param name="error">error signaled during the operation, or null if none occurred.</param>
        /// <param name="canceled">true if the operation was canceled.</param>
        /// <param name="userState">user-supplied token which identifies which operation completed.</param>
        public DeleteCompletedEventArgs(Exception error, bool canceled, object userState): base(error, canceled, userState)
        {
        }
    }
}
