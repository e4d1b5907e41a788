using System;
using System.ComponentModel;

namespace NationalInstruments.Web.StorageServices
{
    /// <summary>
    /// This class contains the basic parameters passed to the completion handler for <see cref="ProjectServicesClient.GetProjectsForCurrentUser"/>.
    /// </summary>
    public class GetProjectsForCurrentUserCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// The projects stay private so that they are reached only through GetProjects, which
        /// checks for an error first.
        /// </summary>
        private ProjectMetadata[] _projects;

        /// <summary>
        /// Constructs a new <see cref="GetProjectsForCurrentUserCompletedEventArgs"/> with the specified array of projects.
        /// </summary>
        /// <param name="projects">An arrays of <see cref="ProjectMetadata"/> objects of all projects associated with the current user. This list may be empty but not null.</param>
        /// <param name="error">Error from async operation.</param>
        /// <param name="canceled">True if the operation was canceled.</param>
        /// <param name="userState">User state object passed to the async operation.</param>
        public GetProjectsForCurrentUserCompletedEventArgs(ProjectMetadata[] projects, Exception error, bool canceled, object userState)
            : base(error, canceled, userState)
        {
            // The array reference is kept as passed, so later changes made by the caller to that
            // array show through.
            _projects = projects;
        }

        /// <summary>
        /// Retrieves the array of projects. If an error occurred or the operation was canceled, then this method may raise an exception.
        /// </summary>
        /// <returns>Array of <see cref="ProjectMetadata"/> objects that represents all projects associated with the currently signed-in user.</returns>
        public ProjectMetadata[] GetProjects()
        {
            // This throws for an error or cancellation, so callers never have to tell a null
            // result apart from a failure.
            RaiseExceptionIfNecessary();
            return _projects;
        }
    }
}
