using System;
using NationalInstruments.Web.StorageServices.Project;

namespace NationalInstruments.Web.StorageServices.Internal
{
    /// <summary>
    /// Base for writable project providers: public overloads check arguments and forward to
    /// abstract Core or full-signature methods, and completion helpers raise the per-call callback
    /// before the shared event.
    /// </summary>
    internal abstract class ProjectProviderBase : ReadOnlyProjectProvider, IProjectProvider
    {
        public abstract void SaveMetadataAsync(ProjectMetadata metadata, object userState, Action<SaveMetadataCompletedEventArgs> callback);

        public abstract void DeleteAsync(object userState, Action<DeleteCompletedEventArgs> callback);

        /// <summary>
        /// Called only after the id has passed ValidateId in BeginSaveItem, so overrides can assume
        /// a validated id.
        /// </summary>
        public abstract IProjectItemSaveable BeginSaveItemCore(string id, object userState);

        /// <summary>
        /// Called only after the id has passed ValidateId in DeleteItemAsync.
        /// </summary>
        public abstract void DeleteItemAsyncCore(string id, object userState, Action<DeleteItemCompletedEventArgs> callback);

        /// <summary>
        /// Called only after both ids have passed ValidateId, in the order source then destination.
        /// </summary>
        public abstract void RenameItemAsyncCore(string srcId, string destId, object userState, Action<RenameItemCompletedEventArgs> callback);

        public ProjectProviderBase(string projectID)
            : base(projectID)
        {
        }

        #region IProjectProvider Members

        public event EventHandler<SaveMetadataCompletedEventArgs> SaveMetadataCompleted;

        public event EventHandler<DeleteCompletedEventArgs> DeleteCompleted;

        public event EventHandler<DeleteItemCompletedEventArgs> DeleteItemCompleted;

        public event EventHandler<RenameItemCompletedEventArgs> RenameItemCompleted;

        /// <summary>
        /// Asynchronously saves the <see cref="ProjectMetadata"/> of the current project.
        /// </summary>
        /// <param name="metadata">The <see cref="ProjectMetadata"/> to save for the project.</param>
        public void SaveMetadataAsync(ProjectMetadata metadata)
        {
            // Null is rejected here, on the caller's thread, so the error surfaces at once and not
            // on a worker thread.
            if (metadata == null)
            {
                throw new ArgumentNullException("metadata");
            }

            // The cast picks the (metadata, callback) overload; a bare null would be ambiguous
            // with the (metadata, userState) overload.
            this.SaveMetadataAsync(metadata, (Action<SaveMetadataCompletedEventArgs>)null);
        }

        /// <summary>
        /// Asynchronously saves the <see cref="ProjectMetadata"/> of the current project.
        /// </summary>
        /// <param name="metadata">The <see cref="ProjectMetadata"/> to save for the project.</param>
        /// <param name="userState">An object that identifies this asynchronous operation.</param>
        public void SaveMetadataAsync(ProjectMetadata metadata, object userState)
        {
            if (metadata == null)
            {
                throw new ArgumentNullException("metadata");
            }

            // The cast keeps overload resolution on the three-argument abstract method.
            this.SaveMetadataAsync(metadata, userState, (Action<SaveMetadataCompletedEventArgs>)null);
        }

        /// <summary>
        /// Asynchronously saves the <see cref="ProjectMetadata"/> of the current project.
        /// </summary>
        /// <param name="metadata">The <see cref="ProjectMetadata"/> to save for the project.</param>
        /// <param name="callback">A callback to invoke upon completion of the asynchronous operation.</param>
        public void SaveMetadataAsync(ProjectMetadata metadata, Action<SaveMetadataCompletedEventArgs> callback)
        {
            if (metadata == null)
            {
                throw new ArgumentNullException("metadata");
            }

            // This passes a null userState, so completion arguments carry null as their state.
            this.SaveMetadataAsync(metadata, null, callback);
        }

        /// <summary>
        /// Asynchronously deletes the current project and all of its items from storage.
        /// </summary>
        public void DeleteAsync()
        {
            // The cast selects the callback overload; a bare null would match both
            // DeleteAsync(object) and DeleteAsync(Action).
            this.DeleteAsync((Action<DeleteCompletedEventArgs>)null);
        }

        /// <summary>
        /// Asynchronously deletes the current project and all of its items from storage.
        /// </summary>
        /// <param name="userState">An object that identifies this asynchronous operation.</param>
        public void DeleteAsync(object userState)
        {
            // The cast forces the two-argument abstract overload instead of recursing into this
            // one.
            this.DeleteAsync(userState, (Action<DeleteCompletedEventArgs>)null);
        }

        /// <summary>
        /// Asynchronously deletes the current project and all of its items from storage.
        /// </summary>
        /// <param name="callback">A callback to invoke upon completion of the asynchronous operation.</param>
        public void DeleteAsync(Action<DeleteCompletedEventArgs> callback)
        {
            this.DeleteAsync(null, callback);
        }

        /// <summary>
        /// Begins an open save operation of a new or existing project item.
        /// </summary>
        /// <param name="id">The identifier of the project item to save.</param>
        /// <returns>A <see cref="IProjectItemSaveable"/> that can be used to save the item contents.</returns>
        public IProjectItemSaveable BeginSaveItem(string id)
        {
            return this.BeginSaveItem(id, null);
        }

        /// <summary>
        /// Begins an open save operation of a project item.
        /// </summary>
        /// <param name="id">The identifier of the project item to save.</param>
        /// <param name="userState">An object that identifies this save operation.</param>
        /// <returns>A <see cref="IProjectItemSaveable"/> that can be used to save the item contents.</returns>
        public IProjectItemSaveable BeginSaveItem(string id, object userState)
        {
            // The id is validated before the derived class touches storage, so invalid ids throw
            // synchronously to the caller.
            ValidateId(id);

            return this.BeginSaveItemCore(id, userState);
        }

        /// <summary>
        /// Asynchronously deletes a project item.
        /// </summary>
        /// <param name="id">The identifier of the project item to delete.</param>
        public void DeleteItemAsync(string id)
        {
            this.DeleteItemAsync(id, null, null);
        }

        /// <summary>
        /// Asynchronously deletes a project item.
        /// </summary>
        /// <param name="id">The identifier of the project item to delete.</param>
        /// <param name="userState">An object that identifies this asynchronous operation.</param>
        public void DeleteItemAsync(string id, object userState)
        {
            this.DeleteItemAsync(id, userState, null);
        }

        /// <summary>
        /// Asynchronously deletes a project item.
        /// </summary>
        /// <param name="id">The identifier of the project item to delete.</param>
        /// <param name="callback">A callback to invoke upon completion of the asynchronous operation.</param>
        public void DeleteItemAsync(string id, Action<DeleteItemCompletedEventArgs> callback)
        {
            this.DeleteItemAsync(id, null, callback);
        }

        /// <summary>
        /// Asynchronously deletes a project item.
        /// </summary>
        /// <param name="id">The identifier of the project item to delete.</param>
        /// <param name="userState">An object that identifies this asynchronous operation.</param>
        /// <param name="callback">A callback to invoke upon completion of the asynchronous operation.</param>
        public void DeleteItemAsync(string id, object userState, Action<DeleteItemCompletedEventArgs> callback)
        {
            // The id is checked on the calling thread before any background work is queued.
            ValidateId(id);

            this.DeleteItemAsyncCore(id, userState, callback);
        }

        /// <summary>
        /// Asynchronously renames a project item.
        /// </summary>
        /// <param name="srcId">The current identifier of the project item to rename.</param>
        /// <param name="destId">The new identifier to give to the item.</param>
        public void RenameItemAsync(string srcId, string destId)
        {
            this.RenameItemAsync(srcId, destId, null, null);
        }

        /// <summary>
        /// Asynchronously renames a project item.
        /// </summary>
        /// <param name="srcId">The current identifier of the project item to rename.</param>
        /// <param name="destId">The new identifier to give to the item.</param>
        /// <param name="userState">An object that identifies this asynchronous operation.</param>
        public void RenameItemAsync(string srcId, string destId, object userState)
        {
            this.RenameItemAsync(srcId, destId, userState, null);
        }

        /// <summary>
        /// Asynchronously renames a project item.
        /// </summary>
        /// <param name="srcId">The current identifier of the project item to rename.</param>
        /// <param name="destId">The new identifier to give to the item.</param>
        /// <param name="callback">A callback to invoke upon completion of the asynchronous operation.</param>
        public void RenameItemAsync(string srcId, string destId, Action<RenameItemCompletedEventArgs> callback)
        {
            this.RenameItemAsync(srcId, destId, null, callback);
        }

        /// <summary>
        /// Asynchronously renames a project item.
        /// </summary>
        /// <param name="srcId">The current identifier of the project item to rename.</param>
        /// <param name="destId">The new identifier to give to the item.</param>
        /// <param name="userState">An object that identifies this asynchronous operation.</param>
        /// <param name="callback">A callback to invoke upon completion of the asynchronous operation.</param>
        public void RenameItemAsync(string srcId, string destId, object userState, Action<RenameItemCompletedEventArgs> callback)
        {
            // The source is validated first, so a bad source id throws before the destination id
            // is examined.
            ValidateId(srcId);
            ValidateId(destId);

            this.RenameItemAsyncCore(srcId, destId, userState, callback);
        }
        #endregion


        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <returns>True if these objects are identical; otherwise, false.</returns>
        /// <param name="value">The object to compare with the current object.
        /// </param>
        public override bool Equals(object value)
        {
            // Equality needs both the interface and this base type, an identical runtime type, and
            // the same ProjectID.
            IProjectProvider baseFileProvider = value as IProjectProvider;
            ProjectProviderBase portableFileProvider = value as ProjectProviderBase;

            // Checking baseFileProvider != null prevents futures attempts to compare with a value that is
            // a subclass of ProjectProviderBase, but still not a valid IProjectProvider. Checking the type via
            // GetType() rejects checking with those subclasses.
            return baseFileProvider != null && portableFileProvider != null && !(value.GetType().Equals(this.GetType()) == false) &&
                this.ProjectID == portableFileProvider.ProjectID;
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>A hash code for the current Object.</returns>
        public override int GetHashCode()
        {
            // This combines the same two inputs Equals compares, runtime type and ProjectID, so
            // equal providers hash alike. It throws if ProjectID is null.
            return this.GetType().GetHashCode() ^
                this.ProjectID.GetHashCode();
        }

        /// <summary>
        /// Invokes the <see cref="SaveMetadataCompleted"/> event.
        /// </summary>
        /// <param name="e">Arguments for the event.</param>
        /// <param name="callback">A callback to invoke upon completion of the asynchronous operation</param>
        protected virtual void OnSaveMetadataCompleted(SaveMetadataCompletedEventArgs e, Action<SaveMetadataCompletedEventArgs> callback)
        {
            // The per-call callback runs before the shared event, so the caller sees the result
            // ahead of other subscribers.
            if (callback != null)
            {
                callback(e);
            }

            // The event field is read twice; a handler removed on another thread between the check
            // and the call could leave it null.
            if (this.SaveMetadataCompleted != null)
            {
                this.SaveMetadataCompleted(this, e);
            }
        }

        /// <summary>
        /// Invokes the <see cref="DeleteCompleted"/> event.
        /// </summary>
        /// <param name="e">Arguments for the event.</param>
        /// <param name="callback">A callback to invoke upon completion of the asynchronous operation</param>
        protected virtual void OnDeleteCompleted(DeleteCompletedEventArgs e, Action<DeleteCompletedEventArgs> callback)
        {
            // This uses the same order as the other helpers: the callback first, then the event.
            if (callback != null)
            {
                callback(e);
            }

            if (this.DeleteCompleted != null)
            {
                this.DeleteCompleted(this, e);
            }
        }

        /// <summary>
        /// Invokes the <see cref="DeleteItemCompleted"/> event.
        /// </summary>
        /// <param name="e">Arguments for the event.</param>
        /// <param name="callback">A callback to invoke upon completion of the asynchronous operation</param>
        protected virtual void OnDeleteItemCompleted(DeleteItemCompletedEventArgs e, Action<DeleteItemCompletedEventArgs> callback)
        {
            // This uses the same order: the callback first, then the event.
            if (callback != null)
            {
                callback(e);
            }

            if (this.DeleteItemCompleted != null)
            {
                this.DeleteItemCompleted(this, e);
            }
        }

        /// <summary>
        /// Invokes the <see cref="RenameItemCompleted"/> event.
        /// </summary>
        /// <param name="e">Arguments for the event.</param>
        protected virtual void OnRenameItemCompleted(RenameItemCompletedEventArgs e, Action<RenameItemCompletedEventArgs> callback)
        {
            // This uses the same order: the callback first, then the event.
            if (callback != null)
            {
                callback(e);
            }

            if (this.RenameItemCompleted != null)
            {
                this.RenameItemCompleted(this, e);
            }
        }
    }
}
