using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Web.StorageServices.Project
{
    /// <summary>
    /// Describes a provider that supports reading and writing of a project.
    /// </summary>
    public interface IProjectProvider : IReadOnlyProjectProvider
    {
        #region SaveMetadataAsync

        /// <summary>
        /// Saves the project metadata.
        /// </summary>
        /// <param name="metadata">Project metadata to save.</param>
        /// <seealso cref="SaveMetadataCompleted" />
        void SaveMetadataAsync(ProjectMetadata metadata);

        /// <summary>
        /// Saves the project metadata.
        /// </summary>
        /// <param name="metadata">Project metadata to save.</param>
        /// <param name="userState">user-supplied token that will be passed back when this operation completes.</param>
        /// <seealso cref="SaveMetadataCompleted" />
        void SaveMetadataAsync(ProjectMetadata metadata, object userState);

        /// <summary>
        /// Saves the project metadata and invokes the provided callback action on complete.
        /// </summary>
        /// <param name="metadata">Project metadata to save.</param>
        /// <param name="callback">The <see cref="Action&lt;SaveMetadataCompletedEventArgs&gt;"/> to trigger on complete.</param>
        void SaveMetadataAsync(ProjectMetadata metadata, Action<SaveMetadataCompletedEventArgs> callback);

        /// <summary>
        /// Saves the project metadata and invokes the provided callback action on complete.
        /// </summary>
        /// <param name="metadata">Project metadata to save.</param>
        /// <param name="userState">user-supplied token that will be passed back when this operation completes.</param>
        /// <param name="callback">The <see cref="Action&lt;SaveMetadataCompletedEventArgs&gt;"/> to trigger on complete.</param>
        void SaveMetadataAsync(ProjectMetadata metadata, object userState, Action<SaveMetadataCompletedEventArgs> callback);

        /// <summary>
        /// Event that gets raised when a save metadata operation completes.
        /// </summary>
        event EventHandler<SaveMetadataCompletedEventArgs> SaveMetadataCompleted;

        #endregion

        #region DeleteAsync       

        /// <summary>
        /// Deletes the project.
        /// </summary>
        void DeleteAsync();

        /// <summary>
        /// Deletes the project.
        /// </summary>
        /// <param name="userState">user-supplied token that will be passed back when this operation completes.</param>
        void DeleteAsync(object userState);

        /// <summary>
        /// Deletes the project and invokes the provided callback action on complete.
        /// </summary>
        /// <param name="callback">The <see cref="Action&lt;DeleteCompletedEventArgs&gt;"/> to trigger on complete.</param>
        void DeleteAsync(Action<DeleteCompletedEventArgs> callback);

        /// <summary>
        /// Deletes the project and invokes the provided callback action on complete.
        /// </summary>
        /// <param name="userState">user-supplied token that will be passed back when this operation completes.</param>
        /// <param name="callback">The <see cref="Action&lt;DeleteCompletedEventArgs&gt;"/> to trigger on complete.</param>
        void DeleteAsync(object userState, Action<DeleteCompletedEventArgs> callback);

        /// <summary>
        /// Event that gets raised when a project delete operation completes.
        /// </summary>
        event EventHandler<DeleteCompletedEventArgs> DeleteCompleted;

        #endregion

        #region BeginSaveIten

        /// <summary>
        /// Begins a save operation for an item in this project (using a <see cref="ProjectItemMetadata.Id"/> value to indicate the item it apply to).
        /// </summary>
        /// <param name="id">The id of the project's content to save.</param>
        /// <returns>The <see cref="IProjectItemSaveable"/> object to track state/status for this save operation.</returns>
        IProjectItemSaveable BeginSaveItem(string id);

        /// <summary>
        /// Begins a save operation for an item in this project (using a <see cref="ProjectItemMetadata.Id"/> value to indicate the item it apply to).
        /// </summary>
        /// <param name="id">The id of the project's content to save.</param>
        /// <param name="userState">user-supplied token that will be passed back when related events are fired.</param>
        /// <returns>The <see cref="IProjectItemSaveable"/> object to track state/status for this save operation.</returns>
        IProjectItemSaveable BeginSaveItem(string id, object userState);

        #endregion 

        #region DeleteItemAsync

        /// <summary>
        /// Deletes the item with the provided id from the project.
        /// </summary>
        /// <param name="id">the item's id to delete.</param>
        void DeleteItemAsync(string id);

        /// <summary>
        /// Deletes the item with the provided id from the project.
        /// </summary>
        /// <param name="id">the item's id to delete.</param>
        /// <param name="userState">user-supplied token that will be passed back when this operation completes.</param>
        void DeleteItemAsync(string id, object userState);

        /// <summary>
        /// Deletes the item with the provided id from the project and invokes the provided callback action on complete.
        /// </summary>
        /// <param name="id">the item's id to delete.</param>
        /// <param name="callback">The <see cref="Action&lt;DeleteItemCompletedEventArgs&gt;"/> to trigger on complete.</param>
        void DeleteItemAsync(string id, Action<DeleteItemCompletedEventArgs> callback);

        /// <summary>
        /// Deletes the item with the provided id from the project and invokes the provided callback action on complete.
        /// </summary>
        /// <param name="id">the item's id to delete.</param>
        /// <param name="userState">user-supplied token that will be passed back when this operation completes.</param>
        /// <param name="callback">The <see cref="Action&lt;DeleteItemCompletedEventArgs&gt;"/> to trigger on complete.</param>
        void DeleteItemAsync(string id, object userState, Action<DeleteItemCompletedEventArgs> callback);

        /// <summary>
        /// Event that gets raised when an item delete operation completes.
        /// </summary>
        event EventHandler<DeleteItemCompletedEventArgs> DeleteItemCompleted;

        #endregion

        #region RenameItemAsync

        /// <summary>
        /// Renames an item in the project.
        /// </summary>
        /// <param name="srcId">source item id.</param>
        /// <param name="destId">destination item id.</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="src", Justification="TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="dest", Justification="TODO")]
        void RenameItemAsync(string srcId, string destId);

        /// <summary>
        /// Renames an item in the project.
        /// </summary>
        /// <param name="srcId">source item id.</param>
        /// <param name="destId">destination item id.</param>
        /// <param name="userState">user-supplied token that will be passed back when this operation completes.</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="dest", Justification="TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="src", Justification="TODO")]
        void RenameItemAsync(string srcId, string destId, object userState);

        /// <summary>
        /// Renames an item in the project and invokes the provided callback action on complete.
        /// </summary>
        /// <param name="srcId">source item id.</param>
        /// <param name="destId">destination item id.</param>
        /// <param name="callback">The <see cref="Action&lt;RenameItemCompletedEventArgs&gt;"/> to trigger on complete.</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="src", Justification="TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="dest", Justification="TODO")]
        void RenameItemAsync(string srcId, string destId, Action<RenameItemCompletedEventArgs> callback);

        /// <summary>
        /// Renames an item in the project and invokes the provided callback action on complete.
        /// </summary>
        /// <param name="srcId">source item id.</param>
        /// <param name="destId">destination item id.</param>
        /// <param name="userState">user-supplied token that will be passed back when this operation completes.</param>
        /// <param name="callback">The <see cref="Action&lt;RenameItemCompletedEventArgs&gt;"/> to trigger on complete.</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="src", Justification="TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="dest", Justification="TODO")]
        void RenameItemAsync(string srcId, string destId, object userState, Action<RenameItemCompletedEventArgs> callback);

        /// <summary>
        /// Event that gets raised when an item rename operation completes.
        /// </summary>
        event EventHandler<RenameItemCompletedEventArgs> RenameItemCompleted;

        #endregion
        /// <summary>
        /// Declared on the interface so that provider equality is part of the contract;
        /// implementations decide what makes two providers equal.
        /// </summary>
        bool Equals(object value);
    }
}
