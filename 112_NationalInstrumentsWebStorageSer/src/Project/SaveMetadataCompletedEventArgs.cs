using System;
using System.ComponentModel;

namespace NationalInstruments.Web.StorageServices.Project
{
    /// <summary>
    /// Class that provides information about the SaveMetadataAsync method's completion.
    /// </summary>
    public class SaveMetadataCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SaveMetadataCompletedEventArgs"/> class.
        /// </summary>
        /// <param name="error">error signaled during the operation, or null if none occurred.</param>
        /// <param name="canceled">true if the operation was canceled.</param>
        /// <param name="userState">user-supplied token which identifies which operation completed.</param>
        public SaveMetadataCompletedEventArgs(Exception error, bool canceled, object userState): base(error, canceled, userState)
        {
        }
    }
}
