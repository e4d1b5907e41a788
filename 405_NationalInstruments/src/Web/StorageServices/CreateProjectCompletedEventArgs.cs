using System;
using System.ComponentModel;

namespace NationalInstruments.Web.StorageServices
{
    /// <summary>
    /// This class contains the basic parameters passed to the completion handler for <see cref="ProjectServicesClient.CreateProject"/>.
    /// </summary>
    public class CreateProjectCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// The identifier stays private so that it can only be read through the checked ProjectId
        /// getter.
        /// </summary>
        private string _projectId;

        /// <summary>
        /// Constructs a new <see cref="CreateProjectCompletedEventArgs"/> with the specified project <paramref name="projectId"/>.
        /// </summary>
        /// <param name="projectId">The project identifier of the newly created project.</param>
        /// <param name="error">Error from async operation.</param>
        /// <param name="canceled">True if the operation was canceled.</param>
        /// <param name="userState">User state object passed to the async operation.</param>
        public CreateProjectCompletedEventArgs(string projectId, Exception error, bool canceled, object userState)
            : base(error, canceled, userState)
        {
            // The identifier is stored even when an error is also passed; the getter decides
            // whether it can be seen.
            _projectId = projectId;
        }

        /// <summary>
        /// The project identifier of the newly created project. Accessing this property may raise an exception if an error occurred or the operation was canceled.
        /// </summary>
        public string ProjectId
        {
            get
            {
                // An error or cancellation surfaces here as an exception rather than as a null
                // identifier.
                RaiseExceptionIfNecessary();
                return _projectId;
            }
        }
    }
}
