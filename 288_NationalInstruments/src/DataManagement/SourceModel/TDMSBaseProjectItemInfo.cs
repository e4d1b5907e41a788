using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.DataManagement.IO;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// Base class for TDMSProjectItemInfos.
    /// </summary>
    public abstract class TDMSBaseProjectItemInfo : EnvoyService, IModelObserver, IDataPaneItemAccessor, IReferencedFileService, IDirtyStateNotificationService, INotifyPropertyChanged
    {
        private IDataIOProvider _dataIOProvider;
        
        /// <summary>
        /// Gets the DataElement that this info corresponds to.
        /// </summary>
        public abstract IDataElement DataElement { get; }

        /// <summary>
        /// Indicates whether this item is locked for edit.
        /// </summary>
        internal abstract bool IsBusy { get; }

        /// <summary>
        /// Gets the <see cref="TDMSRootProjectItemInfo"/> associated with this <see cref="TDMSProjectItemInfo"/>.
        /// </summary>
        public abstract TDMSRootProjectItemInfo RootInfo { get; }

        /// <summary>
        /// Gets whether the data element is valid.
        /// </summary>
        public abstract bool IsValid { get; }

        
        /// <summary>
        /// Gets the icon of the data element.
        /// </summary>
        public abstract PlatformImage Icon { get; }

        /// <summary>
        /// Indicates whether the data can be exported with a given exporter.
        /// </summary>
        /// <param name="exporter"><see cref="IExportData"/> to use for determining whether the data can be exported.</param>
        /// <returns><value>true</value> if the data can be exported with specified exporter(s), <value>false</value> otherwise.</returns>        
        public abstract bool CanExport(IExportData exporter);

        /// <summary>
        /// Deletes the data element.
        /// </summary>
        /// <returns>A Task object representing the asynchronous operation.</returns>
        public abstract Task DeleteAsync();

        /// <summary>
        /// Allows export to TDMS.
        /// </summary>
        /// <param name="outputPath">File path to TDMS file to export.</param>
        public abstract void ExportToTDMS(string outputPath);

        /// <summary>
        /// Allows export to related formats.
        /// </summary>
        /// <param name="exportLocation">Location on where the exported file will be written to.</param>
        /// <param name="exporter"><see cref="IExportData"/> to use for doing the export.</param>
        /// <param name="token">The token for the cancellation.</param>
        /// <returns>A Task object representing the asynchronous operation.</returns>
        public abstract Task ExportAsync(string exportLocation, IExportData exporter, CancellationToken token);

        /// <summary>
        /// Gets the name of the datatype used for the DataManager UI.
        /// </summary>
        public abstract string DisplayName { get; }

        /// <summary>
        /// Gets the name of the sub-datatype for use in the DataManager UI.
        /// </summary>
        public abstract string SubName { get; }

        /// <summary>
        /// Renames the data element.
        /// </summary>
        /// <param name="name">The new name for the data element.</param>
        /// <returns>A Task object representing the asynchronous operation.</returns>
        public abstract Task OnRenameAsync(string name);

        /// <summary>
        /// Indicates whether this can ever be treated as data, such as in a PortableLVDataHelper.xnode.
        /// </summary>
        public abstract bool CanTreatAsData { get; }

        /// <summary>
        /// Gets the timestamp of when the data was written. Not to be confused with ModifiedTime of the
        /// native node. This is the timestamp of the data, not the metadata.
        /// </summary>
        public abstract PrecisionDateTime Timestamp { get; }

        /// <summary>
        /// Checks whether the file is readable, and whether the data type is supported or viewable.
        /// </summary>
        public abstract bool CanEditDocument();
        
        /// <summary>
        /// Gets or sets a value indicating whether the underlying channel is being recorded to.
        /// </summary>
        public abstract bool IsRecording { get; set; }

        /// <summary>
        /// Notification from a definition thread that a non-value edge model property has changed.
        /// </summary>
        /// <param name="propertyName">The name of the model property that has changed.</param>
        /// <remarks>The DataManager has two project item infos (one from a definition thread,
        /// one from a non-definition thread) per project item. Normally, a model observer is
        /// added to one particular object (the definition thread one since it controls
        /// Recording). But the Envoy.LogicalDataDefinition can change from ITDMSData to ITDMSChannel
        /// and vice-versa. We need to take this property change notification on the definition
        /// thread and push it out to the non-definition thread so it can react. Usually,
        /// model notifications automatically propagate from one thread to another via the
        /// envoy-observer system. But in this particular case, the envoy.LogicalDataDefinition
        /// is changing (instead of Envoy.Value typically), so we need to manually pass that on.
        /// </remarks>
        protected abstract void NotifyDefinitionPropertyChanged(string propertyName);

        /// <summary>
        /// Called when the model element modified by this envoy is loaded into memory, or created.
        /// </summary>
        /// <param name="associatedEnvoy">The envoy that the element is associated with.</param>
        protected override void OnModelLoaded(Envoy associatedEnvoy)
        {
            // Observers are added after the base has handled the load. The reference definition is
            // observed for LogicalDataDefinition changes, and the envoy itself for component
            // changes.
            base.OnModelLoaded(associatedEnvoy);

            var notificationManager = AssociatedEnvoy.ReferenceDefinition.GetModelNotificationManager();
            notificationManager.AddObserver(AssociatedEnvoy.ReferenceDefinition, this);
            // This registration delivers ComponentAdded and ComponentRemoved with AssociatedEnvoy
            // as the owner. Those are the only calls that reach ChildrenChanged.
            notificationManager.AddObserver(AssociatedEnvoy, this);
        }

        /// <summary>
        /// Called when the underlying model element modified by this envoy has been removed from memory.
        /// </summary>
        /// <param name="associatedEnvoy">The envoy that the element is associated with.</param>
        protected override void OnModelClosing(Envoy associatedEnvoy)
        {
            // This mirrors OnModelLoaded. Both registrations are removed before the base handles
            // closing, in the reverse of the load order.
            var notificationManager = AssociatedEnvoy.ReferenceDefinition.GetModelNotificationManager();
            notificationManager.RemoveObserver(AssociatedEnvoy.ReferenceDefinition, this);
            notificationManager.RemoveObserver(AssociatedEnvoy, this);

            base.OnModelClosing(associatedEnvoy);
        }

        #region Public Properties

        /// <summary>
        /// Gets the unique identifier of this envoy service.
        /// </summary>
        public string Identifier
        {
            // The identifier follows the envoy's name, so two infos on the same envoy share one
            // identifier.
            get { return AssociatedEnvoy.Name.ToString(); }
        }

        /// <summary>
        /// Returns whether the current state of the envoy is equal
        /// to the state after the last serialization operation.
        /// </summary>
        public bool IsDirty
        {
            // This service never reports unsaved changes. Any attempt to set the flag throws,
            // since nothing is saved through it.
            get { return false; }
            set { throw new NotSupportedException(); }
        }
        #endregion

        #region Strings

        /// <summary>
        /// The name of the "CanRename" property.
        /// </summary>
        public const string CanRenamePropertyName = "CanRename";

        /// <summary>
        /// The name of the "CanDelete" property.
        /// </summary>
        public const string CanDeletePropertyName = "CanDelete";

        /// <summary>
        /// The name of the "DisplayName" property.
        /// </summary>
        public const string DisplayNamePropertyName = "DisplayName";

        /// <summary>
        /// The name of the "IsRecording" property.
        /// </summary>
        public const string IsRecordingPropertyName = "IsRecording";

        #endregion

        #region Boolean properties

        /// <summary>
        /// Gets a value indicating whether the data element be modified (moved, modified, renamed, etc.)
        /// </summary>
        protected virtual bool CanModify => !IsRecording && !IsBusy;

        /// <summary>
        /// Gets a value indicating whether the data element can be renamed.
        /// </summary>
        public virtual bool CanRename => CanModify;

        /// <summary>
        /// Gets a value indicating whether the data element can be deleted.
        /// </summary>
        public virtual bool CanDelete => CanModify;

        #endregion

        #region Public Events

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        [Browsable(false)]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the <see cref="PropertyChanged"/> event.
        /// </summary>    
        /// <param name="propertyName">Name of the property value that changed.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // With no subscribers, raising the event does nothing.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
        #region Event handling

        /// <summary>
        /// Raises the <see cref="IDataPaneItemAccessor.PropertyChanged"/> event.
        /// </summary>
        protected virtual void OnIsRecordingPropertyChanged()
        {
            // CanRename and CanDelete depend on IsRecording through CanModify, so their change
            // notifications are raised together with it. A change in IsBusy raises none of these
            // here.
            OnPropertyChanged(IsRecordingPropertyName);
            OnPropertyChanged(CanRenamePropertyName);
            OnPropertyChanged(CanDeletePropertyName);
        }

        #endregion
        #region Public Methods

        /// <summary>
        /// Utility method for later XNode asset with backwards compatibility for TDMSExporter.
        /// </summary>
        /// <returns>Returns bool indicating if file path is valid.</returns>
        public bool IsTDMSFilePathValid()
        {
            // This checks only that a file exists at FilePath. Its contents and format are not
            // checked.
            return LongPathFile.Exists(FilePath);
        }

        /// <summary>
        /// Utility method for later XNode asset with backwards compatibility for TDMSExporter.
        /// </summary>
        /// <returns>Returns bool indicating if data type is valid.</returns>
        public bool IsDataTypeValid()
        {
            var currentDataElement = DataElement;
            // A missing data element counts as a valid data type, not an invalid one.
            if (currentDataElement == null)
                return true;
            
            var typeInfo = currentDataElement.DataType;
            // Unset and void types are rejected, and so is an array of void.
            return !typeInfo.IsUnset() && !typeInfo.IsVoid() && typeInfo != SolvaNia.Void.MakeArray();
        }

        #endregion

        /// <summary>
        /// Gets the data IO provider.
        /// </summary>
        protected IDataIOProvider DataIOProvider
        {
            get
            {
                if (_dataIOProvider == null)
                {
                    // The provider is resolved from the host on first use and reused after that.
                    _dataIOProvider = Host.GetSharedExportedValue<DataIOHelper>().DefaultIOProvider;
                }

                return _dataIOProvider;
            }
        }

        /// <summary>
        /// Gets the file path storing the data.
        /// </summary>
        public string FilePath => RootInfo.StorageLocationPath;

        /// <summary>
        /// Gets the size of the TDMS file.
        /// </summary>
        public ulong TDMSFileSize => (ulong)LongPathFile.GetFileSize(FilePath);

        /// <summary>
        /// Gets the data type for the icon green/red color.
        /// </summary>
        public virtual ValriTor DataTypeForIconColor => ValriTor.Unset;

        /// <summary>
        /// Gets a value indicating whether the icon should be the recording icon 
        /// on this item, regardless of anything else.
        /// </summary>
        public virtual bool ShowRecordingIcon => false;

        #region IModelObserver Members

        /// <summary>
        /// Notification that the given element's property has changed.
        /// </summary>
        /// <param name="modelElement">The element that changed.</param>
        /// <param name="propertyName">The element's property that changed.</param>
        /// <param name="transactionItem">The transaction item within an atomic transaction that caused this event.</param>
        public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // Only changes on the reference definition are forwarded. Property changes reported
            // for the envoy itself are ignored here.
            if (modelElement == AssociatedEnvoy.ReferenceDefinition)
            {
                // Definition property changes have to be passed on by hand to the other thread's
                // info, because the envoy-observer system does not carry LogicalDataDefinition
                // changes.
                NotifyDefinitionPropertyChanged(propertyName);
            }
        }

        #endregion

        #region Children changed

        /// <summary>
        /// Virtual function that gets invoked whenever there are changes to the children (usually channels) of this channel info.
        /// </summary>
        protected virtual void ChildrenChanged()
        {
        }

        #endregion

        #region IModelNotificationObserver

        /// <summary>
        /// Notification that an element has been added as a component on another model element.
        /// </summary>
        /// <param name="owner">Model element that owns the added component.</param>
        /// <param name="newComponent">Model element that was added.</param>
        /// <param name="insertedAtIndex">Index that the new component was added at.</param>
        /// <param name="transactionItem">The transaction item within an atomic transaction that caused this event.</param>
        public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            // Only components of this envoy are expected. Any other owner is reported as an
            // internal error and does not trigger ChildrenChanged.
            if (owner == AssociatedEnvoy)
            {
                ChildrenChanged();
            }
            else
            {
                Log.ReportErrorInternal("Unexpected ComponentAdded call");
            }
        }

        /// <summary>
        /// Notification that an element is about to be removed as a component of another model element.
        /// </summary>
        /// <param name="owner">Model element that owns the removed component.</param>
        /// <param name="oldComponent">Model element that was removed.</param>
        /// <param name="transactionItem">The transaction item within an atomic transaction that caused this event.</param>
        public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            // Same owner rule as ComponentAdded. A removal under another owner is reported and
            // otherwise ignored.
            if (owner == AssociatedEnvoy)
            {
                ChildrenChanged();
            }
            else
            {
                Log.ReportErrorInternal("Unexpected ComponentRemoved call");
            }
        }

        /// <summary>
        /// Notification that an model element is being detached and may be about to be removed.
        /// </summary>
        /// <param name="modelElement">Model element that is being detached.</param>
        /// <returns><value>true</value> to let the observer perform subsequent changes to the model element in PostDetachingNotification.
        /// Possible actions include reassigning containment to another element.
        /// <value>false</value> to let model detaching continue.</returns>
        public bool ModelDetached(Element modelElement)
        {
            return false; // no modifications to the model
        }

        #endregion

        #region IReferencedFileService<EnvoyLoadOptions> Members

        /// <summary>
        /// Gets the <see cref="Envoy"/> instance that the <see cref="IReferencedFileService"/> is for.
        /// </summary>
        public Envoy Envoy => AssociatedEnvoy;

        /// <summary>
        /// Indicates whether the referenced file has been loaded.
        /// </summary>
        public bool ReferencedFileLoaded => true;

        /// <summary>
        /// Gets or sets the path to the storage for referenced data. If not empty, loading and saving will take place from/to the given location.
        /// </summary>
        public string StoragePath
        {
            // Storage path reads and writes go straight to RootInfo; this item keeps no path of
            // its own.
            get { return RootInfo.StoragePath; }
            set { RootInfo.StoragePath = value; }
        }

        /// <summary>
        /// Gets the storage path, which could be relative if set via reference.
        /// </summary>
        public string RelativeStoragePath => StoragePath;

        /// <summary>
        /// Returns true if the FilePath of the node is set, if this is set, then
        /// the code should look up the storage when a call is made to determine what the
        /// TypeDescriptor for this node is. However, the TypeDescriptor of this node may
        /// be living in memory.
        /// </summary>
        public bool HasSetLocation()
        {
            // FilePath comes from RootInfo.StorageLocationPath, so null and empty both count as no
            // location.
            return !String.IsNullOrEmpty(FilePath);
        }

        /// <summary>
        /// Gets the preferred relative path to storage of the referenced file.
        /// The envoy may have a different StoragePath, but the relative path may be the desired initial relative path where the loader should save the storage to.
        /// This path does not include the file name and extension in the path.
        /// </summary>
        /// <param name="projectName">the name of the project where this sdf gets preferred storage relative path</param>
        /// <returns>The relative path to the storage.</returns>
        public string GetPreferredRelativePath(string projectName)
        {
            return String.Empty;
        }

        /// <summary>
        /// Gets the preferred relative parent path to storage of the referenced file.
        /// The envoy may have a different StoragePath, but the relative path may be the desired initial relative path where the loader should save the storage to.
        /// This path does includes only the relative parent path in the path.
        /// </summary>
        /// <param name="projectName">the name of the project where this sdf gets preferred storage relative path</param>
        /// <returns>The relative parent path to the storage.</returns>
        public string GetPreferredRelativeParentPath(string projectName)
        {
            return String.Empty;
        }

        /// <summary>
        /// Gets a value indicating whether this instance has a system default file name.
        /// </summary>
        public bool Persistent => false;

        /// <summary>
        /// Gets the usage count of the shared file.
        /// </summary>
        public int UsageCount => RootInfo.UsageCount;

        /// <summary>
        /// Gets a value indicating whether the referenced file is hidden.
        /// </summary>
        public bool Hidden => true;

        /// <summary>
        /// Gets a value indicating the file is currently loading from the storage.
        /// </summary>
        public bool Loading => false;

        /// <summary>
        /// Gets the exception that was thrown by the last load operation or <see langword="null"/> if the exception has been cleared.
        /// </summary>
        public Exception LastLoadException => null;

        /// <summary>
        /// Sets the referenced file to the in-memory structure currently of the definition thread. Locks the reference on the current dispatcher.
        /// </summary>
        /// <param name="dispatcher">The dispatcher that called BeginLoad.</param>
        /// <param name="loadOptions">The options used for this load.</param>
        /// <param name="loadComplete">A delegate that is invoked when the load operation has completed.</param>
        public ILockedSourceFile BeginLoad(PlatformDispatcher dispatcher, EnvoyLoadOptions loadOptions, Action<ILockedSourceFile, Exception> loadComplete)
        {
            // An invalid item throws EnvoyLoadException instead of returning null. The lock is
            // returned synchronously and loadComplete is not invoked here.
            if (!IsValid)
            {
                //Once we have a node, we are throwing exceptions instead of returning null.
                throw new EnvoyLoadException();
            }

            // No file content is loaded; the lock only ties the envoy to the caller.
            return new DummyFileLock(AssociatedEnvoy);
        }

        /// <summary>
        /// Loads the referenced file in memory. Locks the reference on the current dispatcher.
        /// </summary>
        /// <returns>An empty value. The caller will receive the task that can be awaited for completion.</returns>
        public Task<ILockedSourceFile> LoadAsync(EnvoyLoadOptions loadOptions)
        {
            // This method is not async, so an invalid item throws to the caller directly instead
            // of producing a faulted task.
            if (!IsValid)
            {
                //Once we have a node, we are throwing exceptions instead of returning null.
                throw new EnvoyLoadException();
            }

            // The task is already complete, and it holds the same kind of lock as BeginLoad.
            return Task.FromResult<ILockedSourceFile>(new DummyFileLock(AssociatedEnvoy));
        }

        /// <summary>
        /// Sets the referenced file to the in-memory structure currently from the given stream. Locks the reference on the current dispatcher.
        /// </summary>
        /// <param name="stream">The stream to load the storage from.</param>
        /// <param name="dispatcher">The dispatcher that called BeginLoadFromStream.</param>
        /// <param name="loadOptions">The options used for this load.</param>
        /// <param name="loadComplete">A delegate that is invoked when the load operation has completed.</param>
        public ILockedSourceFile BeginLoadFromStream(Stream stream, PlatformDispatcher dispatcher, EnvoyLoadOptions loadOptions, Action<ILockedSourceFile, Exception> loadComplete)
        {
            // Loading from a stream is not supported for this item. Any call throws
            // NotSupportedException.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Loads the content of the referenced file from a specified stream. Locks the reference on the current dispatcher.
        /// </summary>
        /// <param name="stream">The stream to load the storage from.</param>
        /// <returns>An empty value. The caller will receive the task that can be awaited for completion.</returns>
        public Task<ILockedSourceFile> LoadFromStreamAsync(Stream stream, EnvoyLoadOptions loadOptions)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Saves the storage to a MemoryStream.
        /// </summary>
        public Stream SaveReferencedFileToStream()
        {
            // Saving to a stream is not supported. Any call throws NotSupportedException.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Keeps a reference to in-memory structure for referenced file stored in a persistent storage.
        /// </summary>
        public ILockedSourceFile KeepReferencedFileInMemory()
        {
            // Unlike the load methods, this does not check IsValid before returning a lock.
            return new DummyFileLock(Envoy);
        }

        /// <summary>
        /// Asynchronously writes the referenced storage to the file system.
        /// </summary>
        public Task WriteToStorageAsync(EnvoySaveOptions options)
        {
            // Writing to storage is not supported. Any call throws NotSupportedException.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Refreshes this referenced file to the in-memory structure currently stored. Locks the reference on the current dispatcher.
        /// </summary>
        /// <param name="loadComplete">A delegate that is invoked when the load operation has completed.</param>
        /// <param name="dispatcher">The dispatcher that called RefreshReferencedFile.</param>
        public void RefreshReferencedFile(Action<ILockedSourceFile, Exception> loadComplete, PlatformDispatcher dispatcher)
        {
            // Refresh is not supported. This matches Refreshing always being false.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Refresh the referenced file to the in-memory structure currently stored. Locks the reference on the current dispatcher.
        /// </summary>
        /// <param name="refreshMode">The mode of the refresh operation.</param>
        public Task<ILockedSourceFile> RefreshReferencedFileAsync(RefreshMode refreshMode)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Indicates whether the referenced file is being refreshed.
        /// </summary>
        public bool Refreshing => false;

        /// <summary>
        /// Adds a referenced file handler to be informed when a refresh operation has started.
        /// </summary>
        /// <param name="observer">Observer delegate.</param>
        public void AddRefreshObserver(IReferencedFileRefreshedObserver observer)
        {
        }

        /// <summary>
        /// Removes a handler that was previously registered to be informed when a refresh operation has started.
        /// </summary>
        /// <param name="observer">Observer delegate.</param>
        public void RemoveRefreshObserver(IReferencedFileRefreshedObserver observer)
        {
        }

        #endregion
    }
}
