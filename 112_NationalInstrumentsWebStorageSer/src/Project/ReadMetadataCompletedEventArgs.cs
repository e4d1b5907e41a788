using System;
using System.ComponentModel;

namespace NationalInstruments.Web.StorageServices.Project
{
    /// <summary>
    /// Class that provides information about the ReadMetadataAsync method's completion.
    /// </summary>
    public class ReadMetadataCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// May be null. The zip provider never produces this result, because its ReadMetadataAsync
        /// throws.
        /// </summary>
        private ProjectMetadata _metadata;

        /// <summary>
        /// Gets the retrieved project metadata.
        /// </summary>
        /// <returns>Project metadata.</returns>
        public ProjectMetadata Metadata
        {
            get
            {
                // Reading the metadata of a failed or canceled operation throws the stored error
                // rather than returning null.
                RaiseExceptionIfNecessary();
                return _metadata;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReadMetadataCompletedEventArgs"/> class.
        /// </summary>
        /// <param name="metadata">Project metadata.</param>
        public ReadMetadataCompletedEventArgs(ProjectMetadata metadata)
            : this(metadata, null, false, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReadMetadataCompletedEventArgs"/> class.
        /// </summary>
        /// <param name="metadata">Project metadata.</param>
        /// <param name="error">error signaled during the operation, or null if none occurred.</param>
        /// <param name="canceled">true if the operation was canceled.</param>
        /// <param name="userState">user-supplied token which identifies which operation completed.</param>
        public ReadMetadataCompletedEventArgs(ProjectMetadata metadata, Exception error, bool canceled, object userState): base(error, canceled, userState)
        {
            // Stored as given; a null value is passed through to callers.
            _metadata = metadata;
        }
    }
}
