using System;
using System.ComponentModel;

namespace NationalInstruments.Web.StorageServices
{
    /// <summary>
    /// Class that provides information about the GetProjectsForCurrentUserAsync method's completion.
    /// </summary>
    public class GetProjectsForCurrentUserCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// Null when the service gave no result, and empty when the service returned no project
        /// data.
        /// </summary>
        private ProjectMetadata[] _projects;

        /// <summary>
        /// Initializes a new instance of the <see cref="GetProjectsForCurrentUserCompletedEventArgs"/> class.
        /// </summary>
        /// <param name="projects">array of project's metadata retrieved.</param>
        /// <param name="error">error signaled during the operation, or null if none occurred.</param>
        /// <param name="canceled">true if the operation was canceled.</param>
        /// <param name="userState">user-supplied token which identifies which operation completed.</param>
        public GetProjectsForCurrentUserCompletedEventArgs(ProjectMetadata[] projects, Exception error, bool canceled, object userState): base(error, canceled, userState)
        {
            // The array is kept by reference; callers share it.
            _projects = projects;
        }

        /// <summary>
        /// Gets the array of project's metadata that was retrieved.
        /// </summary>
        /// <returns>array of project's metadata retrieved.</returns>
        public ProjectMetadata[] GetProjects()
        {
            // Throws the stored error on failure or cancellation.
            RaiseExceptionIfNecessary();
            return _projects;
        }
    }
}
