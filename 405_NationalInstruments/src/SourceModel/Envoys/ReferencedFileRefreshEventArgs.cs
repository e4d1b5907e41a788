using System;

// Written new: the arguments of the notifications a referenced file's refresh observers receive (part 390's component
// palette provider and compiler service, part 341's shared resource collection palette): before the file is read again
// from its storage, and after, with whether the read succeeded.
namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// The arguments of the notification that a referenced file is about to be refreshed from its storage.
    /// </summary>
    public class ReferencedFileRefreshingEventArgs : EventArgs
    {
    }

    /// <summary>
    /// The arguments of the notification that a referenced file was refreshed from its storage.
    /// </summary>
    public class ReferencedFileRefreshedEventArgs : EventArgs
    {
        /// <summary>
        /// Creates the arguments.
        /// </summary>
        /// <param name="refreshCompletedSuccessfully">Whether the file was read again; when not, the loaded model is kept.</param>
        public ReferencedFileRefreshedEventArgs(bool refreshCompletedSuccessfully)
        {
            RefreshCompletedSuccessfully = refreshCompletedSuccessfully;
        }

        /// <summary>
        /// Gets whether the file was read again (when not, the model loaded before stays).
        /// </summary>
        public bool RefreshCompletedSuccessfully { get; }
    }
}
