/*
 * Implements the write side of a project provider on top of ReadOnlyProjectProvider. Every
 * convenience overload funnels into one abstract method per operation, which a subclass
 * implements. Save checks metadata for null in each overload, and item delete, rename and save run
 * ValidateId on every id before reaching the Core methods, so these checks always precede the
 * subclass's work. Project delete has no argument to check. Subclasses report completion through
 * the protected On* methods, which run the per-call callback and then the matching public event.
 * Two providers are equal when they have the same runtime type and the same ProjectID.
 */
using System;
using NationalInstruments.Core;
using NationalInstruments.Web.RalmeMex;
using NationalInstruments.Web.RalmeMex.Base;
using NationalInstruments.Web.StorageServices.Project;
using NationalInstruments.Web.StorageServices.Restricted;

namespace NationalInstruments.Web.StorageServices.Internal
{
    /// <summary>
    /// Provides a base implementation for the <c>IProjectProvider</c> members that are common across different versions.
    /// </summary>
    internal abstract class ProjectProviderBase : ReadOnlyProjectProvider, IProjectProvider
    {
        /// <summary>
        /// The project id is handed to ReadOnlyProjectProvider, which supplies the ProjectID that
        /// Equals and GetHashCode use.
        /// </summary>
        public ProjectProviderBase(String projectID) : base(projectID)
        { }

        #region IProjectProvider

        /// <summary>
        /// These four events are raised only through the On* methods below, after any per-call
        /// callback has run.
        /// </summary>
        public event EventHandler<SaveMetadataCompletedEventArgs> SaveMetadataCompleted;

        public event EventHandler<DeleteCompletedEventArgs> DeleteCompleted;

        public event EventHandler<DeleteItemCompletedEventArgs> DeleteItemCompleted;

        public event EventHandler<RenameItemCompletedEventArgs> RenameItemCompleted;

        public void SaveMetadataAsync(ProjectMetadata metadata, UpdateProjectOptions options)
        {
            if (metadata == null) { throw new ArgumentNullException("metadata"); }
            // The cast selects the callback overload, so userState ends up null. The null check
            // repeats at each level so that a direct call to any of these overloads is checked.
            SaveMetadataAsync(metadata, options, (Action<SaveMetadataCompletedEventArgs>)null);
        }

        public void SaveMetadataAsync(ProjectMetadata metadata, UpdateProjectOptions options, object userState)
        {
            if (metadata == null) { throw new ArgumentNullException("metadata"); }
            SaveMetadataAsync(metadata, options, userState, (Action<SaveMetadataCompletedEventArgs>)null);
        }

        public void SaveMetadataAsync(ProjectMetadata metadata, UpdateProjectOptions options, 
                                      Action<SaveMetadataCompletedEventArgs> callback)
        {
            if (metadata == null) { throw new ArgumentNullException("metadata"); }
            SaveMetadataAsync(metadata, options, null, callback);
        }

        /// <summary>
        /// Every save overload above ends in this abstract method, passing null for whichever of
        /// userState and callback the caller left out.
        /// </summary>
        public abstract void SaveMetadataAsync(ProjectMetadata metadata, UpdateProjectOptions options, 
                                               object userState, Action<SaveMetadataCompletedEventArgs> callback);

        public void DeleteAsync()
        {
            DeleteAsync((Action<DeleteCompletedEventArgs>)null);
        }

        public void DeleteAsync(object userState)
        {
            DeleteAsync(userState, (Action<DeleteCompletedEventArgs>)null);
        }

        public void DeleteAsync(Action<DeleteCompletedEventArgs> callback)
        {
            DeleteAsync(null, callback);
        }

        /// <summary>
        /// All three DeleteAsync overloads end here with null for what was omitted; no id is
        /// involved, so there is no validation step.
        /// </summary>
        public abstract void DeleteAsync(object userState, Action<DeleteCompletedEventArgs> callback);


        public IProjectItemSaveable BeginSaveItem(string id)
        {
            return BeginSaveItem(id, null);
        }

        public IProjectItemSaveable BeginSaveItem(string id, object userState)
        {
            // The id is validated before the subclass is asked for a saveable item, so
            // BeginSaveItemCore only sees ids that passed ValidateId.
            ValidateId(id);
            return BeginSaveItemCore(id, userState);
        }

        public abstract IProjectItemSaveable BeginSaveItemCore(string id, object userState);


        public void DeleteItemAsync(String id)
        {
            DeleteItemAsync(id, null, null);
        }

        public void DeleteItemAsync(String id, object userState)
        {
            DeleteItemAsync(id, userState, null);
        }

        public void DeleteItemAsync(String id, Action<DeleteItemCompletedEventArgs> callback)
        {
            DeleteItemAsync(id, null, callback);
        }

        public void DeleteItemAsync(String id, object userState, Action<DeleteItemCompletedEventArgs> callback)
        {
            ValidateId(id);
            DeleteItemAsyncCore(id, userState, callback);
        }

        public abstract void DeleteItemAsyncCore(String id, object userState, Action<DeleteItemCompletedEventArgs> callback);


        public void RenameItemAsync(String srcId, String destId)
        {
            RenameItemAsync(srcId, destId, null, null);
        }

        public void RenameItemAsync(String srcId, String destId, object userState)
        {
            RenameItemAsync(srcId, destId, userState, null);
        }

        public void RenameItemAsync(String srcId, String destId, Action<RenameItemCompletedEventArgs> callback)
        {
            RenameItemAsync(srcId, destId, null, callback);
        }

        public void RenameItemAsync(String srcId, String destId, object userState, Action<RenameItemCompletedEventArgs> callback)
        {
            // Both ids are checked, source first, before the subclass runs; a failure in either
            // stops the rename before RenameItemAsyncCore.
            ValidateId(srcId);
            ValidateId(destId);
            RenameItemAsyncCore(srcId, destId, userState, callback);
        }

        public abstract void RenameItemAsyncCore(string srcId, string destId, object userState, Action<RenameItemCompletedEventArgs> callback);

        /// <summary>
        /// Equality needs the exact same runtime type, so a subclass instance never equals a base
        /// or sibling instance that has the same ProjectID.
        /// </summary>
        public override bool Equals(object value)
        {
            IProjectProvider provider = value as IProjectProvider;
            ProjectProviderBase providerBase = value as ProjectProviderBase;

            return (provider != null && providerBase != null &&
                    value.GetType().Equals(GetType()) && ProjectID == providerBase.ProjectID);
        }

        public override int GetHashCode()
        {
            // Combines the same two inputs that Equals compares, so providers that are equal
            // always have the same hash.
            return GetType().GetHashCode() ^ ProjectID.GetHashCode();
        }

        #endregion // IProjectProvider

        #region Protected Methods

        protected virtual void OnSaveMetadataCompleted(SaveMetadataCompletedEventArgs e, Action<SaveMetadataCompletedEventArgs> callback)
        {
            // The per-call callback runs before the shared event, and both receive the same event
            // args instance; the other three On* methods keep the same order.
            if (null != callback)
                callback(e);
            
            if (null != SaveMetadataCompleted)
                SaveMetadataCompleted(this, e);
        }

        protected virtual void OnDeleteCompleted(DeleteCompletedEventArgs e, Action<DeleteCompletedEventArgs> callback)
        {
            if (null != callback)
                callback(e);
            
            if (null != DeleteCompleted)
                DeleteCompleted(this, e);
        }

        protected virtual void OnDeleteItemCompleted(DeleteItemCompletedEventArgs e, Action<DeleteItemCompletedEventArgs> callback)
        {
            if (null != callback)
                callback(e);
            
            if (null != DeleteItemCompleted)
                DeleteItemCompleted(this, e);
        }

        protected virtual void OnRenameItemCompleted(RenameItemCompletedEventArgs e, Action<RenameItemCompletedEventArgs> callback)
        {
            if (null != callback)
                callback(e);
            
            if (null != RenameItemCompleted)
                RenameItemCompleted(this, e);
        }

        #endregion
    }
}
