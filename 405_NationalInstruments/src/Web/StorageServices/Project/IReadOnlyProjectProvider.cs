using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using NationalInstruments.Web.StorageServices;

namespace NationalInstruments.Web.StorageServices.Project
{
    /// <summary>
    /// Read-only version of an ProjectProvider.
    /// Only includes methods which pertain to Reading from the database.
    /// </summary>
    public interface IReadOnlyProjectProvider
    {
        #region Project Properties
        /// <summary>
        /// Returns the unique ID for the project instance
        /// </summary>
        string ProjectID { get; }
        #endregion

        #region GetProjectMetadata

        /// <summary>
        /// Asynchronously read the project metadata
        /// </summary>
        void ReadMetadataAsync();

        /// <summary>
        /// Asynchronously read the project metadata
        /// </summary>
        /// <param name="userState">User state to pass to the callback object in <see cref="ReadMetadataCompleted"/>.</param>
        void ReadMetadataAsync(object userState);

        /// <summary>
        /// Asynchronously read the project metadata
        /// </summary>
        /// <param name="callback">Callback to execute when the read operation is complete.</param>
        void ReadMetadataAsync(Action<ReadMetadataCompletedEventArgs> callback);

        /// <summary>
        /// Asynchronously read the project metadata
        /// </summary>
        /// <param name="userState">User state to pass to the callback object in <see cref="ReadMetadataCompleted"/>.</param>
        /// <param name="callback">Callback to execute when the read operation is complete.</param>
        void ReadMetadataAsync(object userState, Action<ReadMetadataCompletedEventArgs> callback);

        /// <summary>
        /// Callback method for setting up the ProvideProject service request to the server.
        /// </summary>
        event EventHandler<ReadMetadataCompletedEventArgs> ReadMetadataCompleted;

        #endregion GetProjectMetadata

        #region ExportToZip

        /// <summary>
        /// Asynchronously exports the project as a compressed zip file.
        /// </summary>
        void ExportToZipAsync();

        /// <summary>
        /// Asynchronously exports the project as a compressed zip file.
        /// </summary>
        /// <param name="userState">User state to pass to the callback object in <see cref="ExportToZipCompleted"/>.</param>
        void ExportToZipAsync(object userState);

        /// <summary>
        /// Asynchronously exports the project as a compressed zip file.
        /// </summary>
        /// <param name="callback">Callback to execute when the export operation is complete.</param>
        void ExportToZipAsync(Action<ExportToZipCompletedEventArgs> callback);

        /// <summary>
        /// Asynchronously exports the project as a compressed zip file.
        /// </summary>
        /// <param name="userState">User state to pass to the callback object in <see cref="ExportToZipCompleted"/>.</param>
        /// <param name="callback">Callback to execute when the export operation is complete.</param>
        void ExportToZipAsync(object userState, Action<ExportToZipCompletedEventArgs> callback);

        /// <summary>
        /// Callback method for setting up the ExportProject service request to the server.
        /// </summary>
        event EventHandler<ExportToZipCompletedEventArgs> ExportToZipCompleted;

        #endregion ExportToZip

        #region CopyToProject

        /// <summary>
        /// Asynchronously copy this project to another project.  Only the items which don't exist will be copied.
        /// </summary>
        /// <param name="provider">Project to copy to.</param>
        void CopyToAsync(IProjectProvider provider);

        /// <summary>
        /// Asynchronously copy this project to another project.  Only the items which don't exist will be copied.
        /// </summary>
        /// <param name="provider">Project to copy to.</param>
        /// <param name="userState">User state to pass to the callback object in <see cref="CopyToCompleted"/>.</param>
        void CopyToAsync(IProjectProvider provider, object userState);

        /// <summary>
        /// Asynchronously copy this project to another project. Only the items which don't exist will be copied.
        /// </summary>
        /// <param name="provider">Project to copy to.</param>
        /// <param name="callback">Callback to execute when the copy operation is complete.</param>
        void CopyToAsync(IProjectProvider provider, Action<CopyToCompletedEventArgs> callback);

        /// <summary>
        /// Asynchronously copy this project to another project. Only the items which don't exist will be copied.
        /// </summary>
        /// <param name="provider">Project to copy to.</param>
        /// <param name="userState">User state to pass to the callback object in <see cref="CopyToCompleted"/>.</param>
        /// <param name="callback">Callback to execute when the copy operation is complete.</param>
        void CopyToAsync(IProjectProvider provider, object userState, Action<CopyToCompletedEventArgs> callback);

        /// <summary>
        /// Callback method for setting up the CopyToProject service request to the server.
        /// </summary>
        event EventHandler<CopyToCompletedEventArgs> CopyToCompleted;

        #endregion CopyToProject
        #region GetProjectItems

        /// <summary>
        /// Asynchronously get the items in this project.
        /// </summary>
        void GetItemsAsync();

        /// <summary>
        /// Asynchronously get the items in this project.
        /// </summary>
        /// <param name="userState">User state to pass to the callback object in <see cref="GetItemsCompleted"/>.</param>
        void GetItemsAsync(object userState);

        /// <summary>
        /// Asynchronously get the items in this project.
        /// </summary>
        /// <param name="callback">Callback to execute when the read operation is complete.</param>
        void GetItemsAsync(Action<GetItemsCompletedEventArgs> callback);

        /// <summary>
        /// Asynchronously get the items in this project.
        /// </summary>
        /// <param name="userState">User state to pass to the callback object in <see cref="GetItemsCompleted"/>.</param>
        /// <param name="callback">Callback to execute when the read operation is complete.</param>
        void GetItemsAsync(object userState, Action<GetItemsCompletedEventArgs> callback);

        /// <summary>
        /// Asynchronously get the items in this project.
        /// </summary>
        /// <param name="userState">User state to pass to the callback object in <see cref="GetItemsCompleted"/>.</param>
        /// <param name="completedAction">Action to be executed when the read operation is complete.</param>
        /// <param name="context">Synchronization context to execute the action on.</param>
        void GetItemsAsync(object userState, Action<GetItemsCompletedEventArgs> completedAction, System.Threading.SynchronizationContext context);

        /// <summary>
        /// Callback method for setting up the GetItems service request to the server.
        /// </summary>
        event EventHandler<GetItemsCompletedEventArgs> GetItemsCompleted;

        #endregion GetProjectItems

        #region ReadProjectItem

        /// <summary>
        /// Asynchronously read a project item via API Services.
        /// </summary>
        /// <param name="id">Item id to read.</param>
        void ReadItemAsync(string id);

        /// <summary>
        /// Asynchronously read a project item via API Services.
        /// </summary>
        /// <param name="id">Item id to read.</param>
        /// <param name="userState">User state to pass to the callback object in <see cref="ReadItemCompleted"/>.</param>
        void ReadItemAsync(string id, object userState);

        /// <summary>
        /// Asynchronously read a project item.
        /// </summary>
        /// <param name="id">Item id to read.</param>
        /// <param name="callback">Callback to execute when the read operation is complete.</param>
        void ReadItemAsync(string id, Action<ReadItemCompletedEventArgs> callback);

        /// <summary>
        /// Asynchronously read a project item.
        /// </summary>
        /// <param name="id">Item id to read.</param>
        /// <param name="userState">User state to pass to the callback object in <see cref="ReadItemCompleted"/>.</param>
        /// <param name="callback">Callback to execute when the read operation is complete.</param>
        void ReadItemAsync(string id, object userState, Action<ReadItemCompletedEventArgs> callback);

        /// <summary>
        /// Asynchronously read a project item.
        /// </summary>
        /// <param name="id">Item id to read.</param>
        /// <param name="userState">User state to pass to the callback object in <see cref="ReadItemCompleted"/>.</param>
        /// <param name="callback">Callback to execute when the read operation is complete.</param>
        /// <param name="context">Synchronization context to execute the callback on.</param>
        void ReadItemAsync(string id, object userState, Action<ReadItemCompletedEventArgs> callback, System.Threading.SynchronizationContext context);

        /// <summary>
        /// Callback method for setting up the ReadProjectItem service request to the server.
        /// </summary>
        event EventHandler<ReadItemCompletedEventArgs> ReadItemCompleted;

        #endregion ReadProjectItem
    }
}
