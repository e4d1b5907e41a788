using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;

namespace NationalInstruments.Web.StorageServices.Project
{
    /// <summary>
    /// Database interface used to access and modify a project in a remote Project.
    /// </summary>
    public interface IProjectProvider : IReadOnlyProjectProvider
    {
        #region ProjectMetadata

        /// <summary>
        /// Asynchronously write the metadata for this project instance.
        /// </summary>
        /// <param name="metadata">ProjectMetadata to write updated values to the server.</param>
        /// <remarks>Any member values in the metadata that are null will not be changed.</remarks>
        void SaveMetadataAsync(ProjectMetadata metadata, UpdateProjectOptions options);

        /// <summary>
        /// Asynchronously write the metadata for this project instance.
        /// </summary>
        /// <param name="metadata">ProjectMetadata to write updated values to the server.</param>
        /// <param name="userState">User state to pass to the callback object in <see cref="SaveMetadataCompleted"/>.</param>
        void SaveMetadataAsync(ProjectMetadata metadata, UpdateProjectOptions options, object userState);

        /// <summary>
        /// Asynchronously write the metadata for this project instance.
        /// </summary>
        /// <param name="metadata">ProjectMetadata to write updated values to the server.</param>
        /// <param name="callback">Callback to execute when the save operation is complete.</param>
        void SaveMetadataAsync(ProjectMetadata metadata, UpdateProjectOptions options, Action<SaveMetadataCompletedEventArgs> callback);

        /// <summary>
        /// Asynchronously write the metadata for this project instance.
        /// </summary>
        /// <param name="metadata">ProjectMetadata to write updated values to the server.</param>
        /// <param name="userState">User state to pass to the callback object in <see cref="SaveMetadataCompleted"/>.</param>
        /// <param name="callback">Callback to execute when the save operation is complete.</param>
        void SaveMetadataAsync(ProjectMetadata metadata, UpdateProjectOptions options, object userState, Action<SaveMetadataCompletedEventArgs> callback);

        /// <summary>
        /// Callback method for setting up the SaveMetadata service request to the server.
        /// </summary>
        event EventHandler<SaveMetadataCompletedEventArgs> SaveMetadataCompleted;

        #endregion ProjectMetadata

        #region DeleteProject

        /// <summary>
        /// Asynchronously delete this project from API Services.
        /// </summary>
        void DeleteAsync();

        /// <summary>
        /// Asynchronously delete this project from API Services.
        /// </summary>
        /// <param name="userState">User state to pass to the callback object in <see cref="DeleteCompleted"/>.</param>
        void DeleteAsync(object userState);

        /// <summary>
        /// Asychronously delete the project in Project.
        /// </summary>
        /// <param name="callback">Callback to execute when the delete operation is complete.</param>
        void DeleteAsync(Action<DeleteCompletedEventArgs> callback);

        /// <summary>
        /// Asychronously delete the project in Project.
        /// </summary>
        /// <param name="userState">User state to pass to the callback object in <see cref="DeleteCompleted"/>.</param>
        /// <param name="callback">Callback to execute when the delete operation is complete.</param>
        void DeleteAsync(object userState, Action<DeleteCompletedEventArgs> callback);

        /// <summary>
        /// Callback method for setting up the DeleteProject service request to the server.
        /// </summary>
        event EventHandler<DeleteCompletedEventArgs> DeleteCompleted;

        #endregion

        #region SaveItem

        /// <summary>
        /// Call to begin updating an item in the remote Project instance.
        /// This creates a buffer for modification locally which does not get saved to the server until the item is saved.
        /// </summary>
        /// <param name="id">Item id to save.</param>
        /// <returns>Project item saveable object.</returns>
        IProjectItemSaveable BeginSaveItem(string id);

        /// <summary>
        /// Call to begin updating an item in the remote Project instance.
        /// This creates a buffer for modification locally which does not get saved to the server until the item is saved.
        /// </summary>
        /// <param name="id">Item id to save.</param>
        /// <param name="userState">User state to pass to the callback object in <see cref="IProjectItemSaveable.SaveCompleted"/>.</param>
        /// <returns>Project item saveable object.</returns>
        IProjectItemSaveable BeginSaveItem(string id, object userState);

        #endregion SaveItem

        #region DeleteProjectItem

        /// <summary>
        /// Asynchronously delete a project item from API Services.
        /// </summary>
        /// <param name="id">Item id to delete.</param>
        void DeleteItemAsync(string id);

        /// <summary>
        /// Asynchronously delete a project item to API Services.
        /// </summary>
        /// <param name="id">Item id to delete.</param>
        /// <param name="userState">User state to pass to the callback object in <see cref="DeleteItemCompleted"/>.</param>
        void DeleteItemAsync(string id, object userState);

        /// <summary>
        /// Asynchronously delete a project item.
        /// </summary>
        /// <param name="id">Item id to delete.</param>
        /// <param name="callback">Callback to execute when the delete operation is complete.</param>
        void DeleteItemAsync(string id, Action<DeleteItemCompletedEventArgs> callback);

        /// <summary>
        /// Asynchronously delete a project item.
        /// </summary>
        /// <param name="id">Item id to delete.</param>
        /// <param name="userState">User state to pass to the callback object in <see cref="DeleteItemCompleted"/>.</param>
        /// <param name="callback">Callback to execute when the delete operation is complete.</param>
        void DeleteItemAsync(string id, object userState, Action<DeleteItemCompletedEventArgs> callback);

        /// <summary>
        /// Callback method for setting up the DeleteProjectItem service request to the server.
        /// </summary>
        event EventHandler<DeleteItemCompletedEventArgs> DeleteItemCompleted;

        #endregion DeleteProjectItem

        #region RenameProjectItem

        /// <summary>
        /// Asynchronously rename a project item via API Services.
        /// </summary>
        /// <param name="srcId">Source item id.</param>
        /// <param name="destId">Dest item id.</param>
        void RenameItemAsync(string srcId, string destId);

        /// <summary>
        /// Asynchronously rename a project item via API Services.
        /// </summary>
        /// <param name="srcId">Source item id.</param>
        /// <param name="destId">Dest item id.</param>
        /// <param name="userState">User state to pass to the callback object in <see cref="RenameItemCompleted"/>.</param>
        void RenameItemAsync(string srcId, string destId, object userState);

        /// <summary>
        /// Asynchronously rename a project item.
        /// </summary>
        /// <param name="srcId">Source item id.</param>
        /// <param name="destId">Dest item id.</param>
        /// <param name="callback">Callback to execute when the rename operation is complete.</param>
        void RenameItemAsync(string srcId, string destId, Action<RenameItemCompletedEventArgs> callback);

        /// <summary>
        /// Asynchronously rename a project item.
        /// </summary>
        /// <param name="srcId">Source item id.</param>
        /// <param name="destId">Dest item id.</param>
        /// <param name="userState">User state to pass to the callback object in <see cref="RenameItemCompleted"/>.</param>
        /// <param name="callback">Callback to execute when the rename operation is complete.</param>
        void RenameItemAsync(string srcId, string destId, object userState, Action<RenameItemCompletedEventArgs> callback);

        /// <summary>
        /// Callback method for setting up the RenameProjectItem service request to the server.
        /// </summary>
        event EventHandler<RenameItemCompletedEventArgs> RenameItemCompleted;

        #endregion RenameProjectItem

        /// <summary>
        /// Equals.
        /// </summary>
        /// <param name="value">Object to compare.</param>
        /// <returns>Equality.</returns>
        new bool Equals(object value);
    }
}
