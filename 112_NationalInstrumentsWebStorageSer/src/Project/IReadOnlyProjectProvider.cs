using System;
using System.Threading;

namespace NationalInstruments.Web.StorageServices.Project
{
    /// <summary>
    /// Describes a provider that supports readonly access to properties of a project.
    /// </summary>
    public interface IReadOnlyProjectProvider
    {
        /// <summary>
        /// Gets the storage type of this IProjectProvider.
        /// </summary>
        StorageType StorageType { get; }

        /// <summary>
        /// Gets the id of the project.
        /// </summary>
        /// <remarks>
        /// This is useful when communicating with the web database via the logged-in user's session.
        /// The provider acts as a version of the database and project id which can be serialized and then re-instantiated on a different machine to continue working with the same project.
        /// </remarks>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId="ID", Justification="TODO")]
        string ProjectID { get; }

        #region ReadMetadataAsync

        /// <summary>
        /// Reads the project's metadata.
        /// results can be retrieved via the <see cref="ReadMetadataCompleted"/> event.
        /// </summary>
        void ReadMetadataAsync();

        /// <summary>
        /// Reads the project's metadata.
        /// results can be retrieved via the <see cref="ReadMetadataCompleted"/> event.
        /// </summary>
        /// <param name="userState">user-supplied token that will be passed back when this operation completes.</param>
        void ReadMetadataAsync(object userState);

        /// <summary>
        /// Reads the project's metadata and invokes the provided callback action on complete.
        /// results can be retrieved via the <see cref="ReadMetadataCompleted"/> event.
        /// </summary>
        /// <param name="callback">The <see cref="Action&lt;ReadMetadataCompletedEventArgs&gt;"/> to trigger on complete.</param>
        void ReadMetadataAsync(Action<ReadMetadataCompletedEventArgs> callback);

        /// <summary>
        /// Reads the project's metadata and invokes the provided callback action on complete.
        /// results can be retrieved via the <see cref="ReadMetadataCompleted"/> event.
        /// </summary>
        /// <param name="userState">user-supplied token that will be passed back when this operation completes.</param>
        /// <param name="callback">The <see cref="Action&lt;ReadMetadataCompletedEventArgs&gt;"/> to trigger on complete.</param>
        void ReadMetadataAsync(object userState, Action<ReadMetadataCompletedEventArgs> callback);

        /// <summary>
        /// Event that gets raised when a read metadata operation completes.
        /// </summary>
        event EventHandler<ReadMetadataCompletedEventArgs> ReadMetadataCompleted;

        #endregion

        #region ExportToZipAsync

        /// <summary>
        /// Saves a zip file representing the project.
        /// Result can be retrieved via the <see cref="ExportToZipCompleted"/> event.
        /// </summary>
        /// <devdoc>
        /// This is useful for read-only scenarios where a zip file needs to be sent to the main LabVIEW process
        /// via SSL (to avoid requiring a second port to open).
        /// </devdoc>
        void ExportToZipAsync();

        /// <summary>
        /// Saves a zip file representing the project.
        /// Result can be retrieved via the <see cref="ExportToZipCompleted"/> event.
        /// </summary>
        /// <devdoc>
        /// This is useful for read-only scenarios where a zip file needs to be sent to the main LabVIEW process
        /// via SSL (to avoid requiring a second port to open).
        /// </devdoc>
        /// <param name="userState">user-supplied token that will be passed back when this operation completes.</param>
        void ExportToZipAsync(object userState);

        /// <summary>
        /// Saves a zip file representing the project and invokes the provided callback action on complete.
        /// Result can be retrieved via the <see cref="ExportToZipCompleted"/> event.
        /// </summary>
        /// <devdoc>
        /// This is useful for read-only scenarios where a zip file needs to be sent to the main LabVIEW process
        /// via SSL (to avoid requiring a second port to open).
        /// </devdoc>
        /// <param name="callback">The <see cref="Action&lt;ExportToZipCompletedEventArgs&gt;"/> to trigger on complete.</param>
        void ExportToZipAsync(Action<ExportToZipCompletedEventArgs> callback);

        /// <summary>
        /// Saves a zip file representing the project and invokes the provided callback action on complete.
        /// Result can be retrieved via the <see cref="ExportToZipCompleted"/> event.
        /// </summary>
        /// <devdoc>
        /// This is useful for read-only scenarios where a zip file needs to be sent to the main LabVIEW process
        /// via SSL (to avoid requiring a second port to open).
        /// </devdoc>
        /// <param name="userState">user-supplied token that will be passed back when this operation completes.</param>
        /// <param name="callback">The <see cref="Action&lt;ExportToZipCompletedEventArgs&gt;"/> to trigger on complete.</param>
        void ExportToZipAsync(object userState, Action<ExportToZipCompletedEventArgs> callback);

        /// <summary>
        /// Event that gets raised when an export to zip operation completes.
        /// </summary>
        event EventHandler<ExportToZipCompletedEventArgs> ExportToZipCompleted;

        #endregion

        #region CopyToAsync

        /// <summary>
        /// Copies the contents of this IProjectProvider to the given IProjectProvider.
        /// Result can be retrieved via the <see cref="CopyToCompleted"/> event.
        /// </summary>
        /// <param name="provider">Provider to copy state to.</param>
        void CopyToAsync(IProjectProvider provider);

        /// <summary>
        /// Copies the contents of this IProjectProvider to the given IProjectProvider.
        /// Result can be retrieved via the <see cref="CopyToCompleted"/> event.
        /// </summary>
        /// <param name="provider">Provider to copy state to.</param>
        /// <param name="userState">user-supplied token that will be passed back when this operation completes.</param>
        void CopyToAsync(IProjectProvider provider, object userState);

        /// <summary>
        /// Copies the contents of this IProjectProvider to the given IProjectProvider and invokes the provided callback action on complete.
        /// Result can be retrieved via the <see cref="CopyToCompleted"/> event.
        /// </summary>
        /// <param name="provider">Provider to copy state to.</param>
        /// <param name="callback">The <see cref="Action&lt;CopyToCompletedEventArgs&gt;"/> to trigger on complete.</param>
        void CopyToAsync(IProjectProvider provider, Action<CopyToCompletedEventArgs> callback);

        /// <summary>
        /// Copies the contents of this IProjectProvider to the given IProjectProvider and invokes the provided callback action on complete.
        /// Result can be retrieved via the <see cref="CopyToCompleted"/> event.
        /// </summary>
        /// <param name="provider">Provider to copy state to.</param>
        /// <param name="userState">user-supplied token that will be passed back when this operation completes.</param>
        /// <param name="callback">The <see cref="Action&lt;CopyToCompletedEventArgs&gt;"/> to trigger on complete.</param>
        void CopyToAsync(IProjectProvider provider, object userState, Action<CopyToCompletedEventArgs> callback);

        /// <summary>
        /// Event that gets raised when a copy to operation completes.
        /// </summary>
        event EventHandler<CopyToCompletedEventArgs> CopyToCompleted;

        #endregion

        #region GetItemsAsync

        /// <summary>
        /// Gets the list of project items.
        /// results can be retrieved via the <see cref="GetItemsCompleted"/> event.
        /// </summary>
        void GetItemsAsync();

        /// <summary>
        /// Gets the list of project items.
        /// results can be retrieved via the <see cref="GetItemsCompleted"/> event.
        /// </summary>
        /// <param name="userState">user-supplied token that will be passed back when this operation completes.</param>
        void GetItemsAsync(object userState);

        /// <summary>
        /// Gets the list of project items and invokes the provided callback action on complete.
        /// results can be retrieved via the <see cref="GetItemsCompleted"/> event.
        /// </summary>
        /// <param name="callback">The <see cref="Action&lt;GetItemsCompletedEventArgs&gt;"/> to trigger on complete.</param>
        void GetItemsAsync(Action<GetItemsCompletedEventArgs> callback);

        /// <summary>
        /// Gets the list of project items invokes the provided callback action on complete.
        /// results can be retrieved via the <see cref="GetItemsCompleted"/> event.
        /// </summary>
        /// <param name="userState">user-supplied token that will be passed back when this operation completes.</param>
        /// <param name="callback">The <see cref="Action&lt;GetItemsCompletedEventArgs&gt;"/> to trigger on complete.</param>
        void GetItemsAsync(object userState, Action<GetItemsCompletedEventArgs> callback);

        /// <summary>
        /// Gets the list of project items invokes the provided callback action on complete in the specified synchronization context.
        /// results can be retrieved via the <see cref="GetItemsCompleted"/> event.
        /// </summary>
        /// <param name="userState">user-supplied token that will be passed back when this operation completes.</param>
        /// <param name="context">The <see cref="SynchronizationContext"/> to use for the operation.</param>
        /// <param name="completedAction">The <see cref="Action&lt;GetItemsCompletedEventArgs&gt;"/> to trigger on complete.</param>
        void GetItemsAsync(object userState, Action<GetItemsCompletedEventArgs> completedAction, SynchronizationContext context);

        /// <summary>
        /// Event that gets raised when a get items operation completes.
        /// </summary>
        event EventHandler<GetItemsCompletedEventArgs> GetItemsCompleted;

        #endregion

        #region ReadAsync

        /// <summary>
        /// Reads the project item with the provided id.
        /// results can be retrieved via the <see cref="ReadItemCompleted"/> event.
        /// </summary>
        /// <param name="id">The id of the project's item to read</param>
        void ReadItemAsync(string id);

        /// <summary>
        /// Reads the project item with the provided id.
        /// results can be retrieved via the <see cref="ReadItemCompleted"/> event.
        /// </summary>
        /// <param name="id">The id of the project's item to read</param>
        /// <param name="userState">user-supplied token that will be passed back when this operation completes.</param>
        void ReadItemAsync(string id, object userState);

        /// <summary>
        /// Reads the project item with the provided id and invokes the provided callback action on complete.
        /// results can be retrieved via the <see cref="ReadItemCompleted"/> event.
        /// </summary>
        /// <param name="id">The id of the project's item to read</param>
        /// <param name="callback">The <see cref="Action&lt;ReadItemCompletedEventArgs&gt;"/> to trigger on complete.</param>
        void ReadItemAsync(string id, Action<ReadItemCompletedEventArgs> callback);

        /// <summary>
        /// Reads the project item with the provided id and invokes the provided callback action on complete.
        /// results can be retrieved via the <see cref="ReadItemCompleted"/> event.
        /// </summary>
        /// <param name="id">The id of the project's item to read</param>
        /// <param name="userState">user-supplied token that will be passed back when this operation completes.</param>
        /// <param name="callback">The <see cref="Action&lt;ReadItemCompletedEventArgs&gt;"/> to trigger on complete.</param>
        void ReadItemAsync(string id, object userState, Action<ReadItemCompletedEventArgs> callback);

        /// <summary>
        /// Reads the project item with the provided id and invokes the provided callback action on complete and on the provided SynchronizationContext.
        /// results can be retrieved via the <see cref="ReadItemCompleted"/> event.
        /// </summary>
        /// <param name="id">The id of the project's item to read</param> 
        /// <param name="userState">user-supplied token that will be passed back when this operation completes.</param>
        /// <param name="callback">The <see cref="Action&lt;ReadItemCompletedEventArgs&gt;"/> to trigger on complete.</param>
        /// <param name="context">The <see cref="SynchronizationContext"/> to invoke on.</param>
        void ReadItemAsync(string id, object userState,
            Action<ReadItemCompletedEventArgs> callback, SynchronizationContext context);

        /// <summary>
        /// Event that gets raised when a read operation completes.
        /// </summary>
        event EventHandler<ReadItemCompletedEventArgs> ReadItemCompleted;

        #endregion
    }
}
