using System;
using System.ComponentModel;

namespace NationalInstruments.Web.StorageServices.Project
{
    /// <summary>
    /// This class contains the basic parameters passed to <see cref="IProjectProvider.ReadMetadataAsync"/>.
    /// </summary>
    public class ReadMetadataCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// The metadata stays private so that it can only be read through the checked Metadata
        /// getter.
        /// </summary>
        private ProjectMetadata _metadata;

        /// <summary>
        /// The <see cref="ProjectMetadata"/> for the requested item.
        /// </summary>
        public ProjectMetadata Metadata
        {
            get
            {
                // Reading the metadata after a failure or cancellation throws instead of returning
                // a stale or null value.
                RaiseExceptionIfNecessary();
                return _metadata;
            }
        }

        /// <summary>
        /// Constructs an instance of <see cref="ReadMetadataCompletedEventArgs"/> with the given
        /// <see cref="ProjectMetadata"/> object.
        /// </summary>
        /// <param name="metadata">The <see cref="ProjectMetadata"/> to be returned when this method
        /// completes.</param>
        public ReadMetadataCompletedEventArgs(ProjectMetadata metadata)
            : this(metadata, null, false, null)
        {
        }

        /// <summary>
        /// Constructs a new <see cref="ReadMetadataCompletedEventArgs"/>.
        /// </summary>
        /// <param name="metadata">The <see cref="ProjectMetadata"/> to be returned for the current item.</param>
        /// <param name="error">Error from async operation.</param>
        /// <param name="canceled">True if the operation was canceled.</param>
        /// <param name="userState">User state object passed to the async operation.</param>
        public ReadMetadataCompletedEventArgs(ProjectMetadata metadata, Exception error, bool canceled, object userState)
            : base(error, canceled, userState)
        {
            // The metadata is stored even when an error is given, and the getter decides whether
            // it can be read.
            _metadata = metadata;
        }

    }
}
