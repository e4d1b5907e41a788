using System;
using System.ComponentModel;

namespace NationalInstruments.Web.StorageServices
{
    /// <summary>
    /// Class that provides information about the CreateProjectAsync method's completion.
    /// </summary>
    public class CreateProjectCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// Null when the service returned no result.
        /// </summary>
        private string _projectId;

        /// <summary>
        /// Initializes a new instance of the <see cref="CreateProjectCompletedEventArgs"/> class.
        /// </summary>
        /// <param name="projectId">id of the newly created project.</param>
        /// <param name="error">error signaled during the operation, or null if none occurred.</param>
        /// <param name="canceled">true if the operation was canceled.</param>
        /// <param name="userState">user-supplied token which identifies which operation completed.</param>
        public CreateProjectCompletedEventArgs(string projectId, Exception error, bool canceled, object userState): base(error, canceled, userState)
        {
            // Null when the service returned no result; the error then explains the failure.
            _projectId = projectId;
        }

        /// <summary>
        /// Gets the created project's id.
        /// </summary>
        public string ProjectId
        {
            get
            {
                // Throws on error or cancellation, so a null id is only seen by callers that skip
                // the error check.
                RaiseExceptionIfNecessary();
                return _projectId;
            }
        }
    }
}
