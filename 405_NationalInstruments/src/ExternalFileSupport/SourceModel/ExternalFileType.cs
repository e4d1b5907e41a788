using System;
using Foundation;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Restricted.SourceModel.Envoys;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.DynamicProperties;
using System.Resources;

namespace NationalInstruments.ExternalFileSupport.SourceModel
{
    /// <summary>
    /// External file support type that extends the base externalFile with
    /// stream and path information
    /// </summary>
    public class ExternalFileType : NationalInstruments.SourceModel.Definition
    {
        /// <summary>
        /// The metadata label given to this definition type. This corresponds to the TypeName it is registered
        /// with in the NIDefinitionRegistry.
        /// </summary>
        public const string ModelDefinitionTypeString = "NationalInstruments.ProjectExplorer.ExternalFileSupport.Modeling.ExternalFileType";

        /// <summary>
        /// The model definition type that the external file's document type and envoy services bind to.
        /// </summary>
        public const string BindingId = ModelDefinitionTypeString;

        /// <summary>
        /// The model definition type of external files as a keyword (390's component and distribution code tests envoys by it).
        /// </summary>
        public static readonly BindingKeyword ModelDefinitionTypeKeyword = (BindingKeyword)ModelDefinitionTypeString;

        /// <summary>
        /// The StoragePath property
        /// </summary>
        public readonly static PropertySymbol StoragePathPropertySymbol;

        /// <summary>
        /// Gets the definition info
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, "http://www.ni.com/PlatformFramework");
            }
        }

        #region Creation Method
        /// <summary>
        /// Method that should be supplied to the MetadataMessageProceessor to parse files
        /// containing ExternalFileTypes as the root function type.  This method should be used
        /// directly as the method with the ExportDefinitionFactoryAttribute as shown here.
        /// </summary>
        /// <param name="elementCreateInfo">Element creation info object</param>
        /// <returns>An ExternalFileType initialized with the incoming data</returns>
        [NationalInstruments.SourceModel.ExportDefinitionFactory(ModelDefinitionTypeString)]
        [NationalInstruments.SourceModel.StaticBindingKeywords("ProjectItemDragDropDefaultService")]
        [Preserve]
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/PlatformFramework")]
        public static ExternalFileType CreateExternalFile(IElementCreateInfo elementCreateInfo)
        {
            // note:  Parsers should always use the Init(info) method to initialize their objects
            var def = new ExternalFileType();
            // Init must run before the object is used, because it is where creation paths and
            // streams are picked up.
            def.Init(elementCreateInfo);
            return def;
        }

        #endregion // Creation Method

        #region Initialization
        /// <summary>
        /// Creates an ExternalFileType
        /// </summary>
        protected ExternalFileType()
        {
        }

        /// <summary>
        /// Performs initialization of the ExternalFileType from a IElementCreateInfo object
        /// Looks for storage streams and path information
        /// </summary>
        /// <param name="info">Information necessary to initialize the Element</param>
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);

            // Only the first creation info is used. A file reason records the path, which is
            // resolved later in InitializationComplete; a stream reason copies the content into
            // memory.
            var referenced = info.QueryService<EnvoyCreateInfo>().FirstOrDefault();

            if (referenced != null)
            {
                if (referenced.Reason.IsForFile())
                {
                    _creationPath = referenced.StoragePath;
                }
                else if (referenced.Reason.IsForStream())
                {
                    TemporaryStorageStream = referenced.Stream;
                }
            }
        }

        /// <summary>
        /// Attach additional services and register the linked envoy with the project
        /// </summary>
        /// <param name="contentServices">Services needed to create the ExternalFileType</param>
        protected override void Attach(IElementServices contentServices)
        {
            base.Attach(contentServices);

            if (Project != null)
            {
                // Registering here lets the project track and rename this link when the storage
                // path changes.
                Project.AddLinkedEnvoy(ReferencingEnvoy);
            }
        }
        #endregion // Initalization

        #region Detachment
        /// <summary>
        /// Performs shutdown if this ExternalFileType is no longer being used by a project
        /// </summary>
        /// <param name="contentServices">Services needed to create the ExternalFileType</param>
        protected internal override void OnDetached(IElementServices contentServices)
        {
            // Disposes the in-memory content, but the field keeps its reference.
            if (_storageStream != null)
            {
                _storageStream.Dispose();
            }

            base.OnDetached(contentServices);
        }
        #endregion

        #region StorageChanging

        /// <summary>
        /// Do any necessary work to prepare for a full update of StoragePath.  This may
        /// include dealing with renaming issues.
        /// </summary>
        /// <param name="operationComplete">Completion callback for the operation.  If no exception is
        /// the completion is successful.</param>
        internal override void StorageChanging(Action<Exception> operationComplete)
        {
            // Only a non-empty relative path needs work. For rooted or empty paths the callback is
            // called at once with no exception.
            if (!string.IsNullOrEmpty(_storagePath) && !LongPath.IsPathRooted(_storagePath))
            {
                // Store the locations.  This could happen if a file exists on disk and we're adding it and then saving.
                // Since this all happens synchronously, we don't want to erase the actual disk path.  We just want to update
                // the storage path.  GetReadableStream will find the disk stream.
                var tempExternalFile = this;
                GetReadableStream(
                    Host.Dispatcher,
                    (ms, exception) =>
                    {
                        if (exception == null)
                        {
                            if (ms != null)
                            {
                                // The setter copies ms into its own MemoryStream, so disposing ms
                                // further down does not affect the stored content.
                                tempExternalFile.TemporaryStorageStream = ms;
                            }

                            // The content is held in memory before the path is cleared. Clearing
                            // it first would leave nothing to read the file from.
                            _storagePath = null;
                            ReferencingEnvoy.TransactionRecruiter.EnlistPropertyChanged(ReferencingEnvoy, "StoragePath");
                        }

                        if (ms != null)
                        {
                            ms.Dispose();
                        }

                        if (operationComplete != null)
                        {
                            operationComplete(exception);
                        }
                    });
            }
            else if (operationComplete != null)
            {
                // Nothing to do; no operation is happening
                operationComplete(null);
            }
        }

        #endregion // StorageChanging

        #region Properties

        /// <summary>
        /// The path to the external file relative to the containing directory. It will be
        /// relative to the root of the project if there is no containing document.
        /// </summary>
        public string RelativePath
        {
            get
            {
                // Only a rooted path is made relative. A relative, empty or null stored path is
                // returned unchanged.
                if (Project != null && Project.StorageManager != null && LongPath.IsPathRooted(_storagePath))
                {
                    return Project.StorageManager.CreateRelativeStoragePath(_storagePath);
                }

                return _storagePath;
            }
        }

        /// <summary>
        /// The storage path for this ExternalFileType.  This will be fully normalized for broken
        /// relative links so will exist.
        /// </summary>
        public string StoragePath
        {
            get
            {
                var path = string.Empty;

                // A rooted path is used as is. A relative one is resolved against the envoy's base
                // directory, so "data\f.txt" with base "C:\p" becomes a full path under "C:\p".
                if (LongPath.IsPathRooted(_storagePath))
                {
                    path = _storagePath;
                }
                else if (Project != null && Project.StorageManager != null && ReferencingEnvoy != null)
                {
                    var baseDirectory = ReferencingEnvoy.GetBaseDirectory();

                    if (!string.IsNullOrEmpty(baseDirectory))
                    {
                        path = Project.StorageManager.MakeFullStoragePath(_storagePath, baseDirectory);
                    }
                    else
                    {
                        path = _storagePath;
                    }
                }

                // Never return an empty path -- always return something that has a name. If the storage path is bad
                // then make it look like it's part of a new file (which it should be)
                if (string.IsNullOrEmpty(path) && TemporaryStorageStream != null)
                {
                    // The name is only used as a fallback when there is in-memory content. Without
                    // it, an unresolved path stays empty.
                    path = Name.Last;
                }

                return path;
            }

            internal set
            {
                if (_storagePath != value)
                {
                    var oldPath = _storagePath;

                    // The update runs right away, outside any transaction. The envoys it returns
                    // are only used to enlist undo records afterwards.
                    IEnumerable<Envoy> linkedEnvoysToUpdateReferenceNamesFor = UpdateStoragePathForAllLinksNonTransacting(value, oldPath);

                    // Then enlist the transactions.
                    var callback = new PropertySetter<string>(
                        (newValue, reason) =>
                        {
                            // On undo or redo this re-applies the path to every link. It compares
                            // against whatever _storagePath holds at replay time, not against the
                            // value captured when the setter first ran.
                            UpdateStoragePathForAllLinksNonTransacting(newValue, _storagePath);
                        });

                    foreach (var definition in linkedEnvoysToUpdateReferenceNamesFor)
                    {
                        // The new value recorded here is _storagePath after the update. That may
                        // already be the relativized form, not the value passed to the setter.
                        TransactionRecruiter.EnlistPropertyItem(
                            definition,
                            "StoragePath",
                            oldPath,
                            _storagePath,
                            callback,
                            FlagsObject<TransactionHints>.None);
                        // Only the first enlisted property item carries the callback. An undo or
                        // redo of the whole group then re-runs the link update once, not once per
                        // linked envoy.
                        callback = null; // only call the callback one time.
                    }
                }
            }
        }

        #endregion // Properties

        #region Stream Handling
        /// <summary>
        /// Gets or sets the stream representing the content of this ExternalFileType
        /// </summary>
        public Stream TemporaryStorageStream
        {
            get
            {
                return _storageStream;
            }

            internal set
            {
                // The previous buffer is closed before being replaced. The caller keeps ownership
                // of value, which is copied, not kept.
                if (_storageStream != null)
                {
                    _storageStream.Close();
                }

                _storageStream = new MemoryStream();
                // value must be non-null and readable. Copying starts from its current position,
                // not from its beginning.
                value.CopyTo(_storageStream);
                // Rewound so later readers start at the beginning of the copied content.
                _storageStream.Position = 0;
            }
        }

        /// <summary>
        /// Empties the temporary storage stream.
        /// </summary>
        internal void EmptyTemporaryStorageStream()
        {
            // Callers must only call this while a stream is held.
            _storageStream.Close();
            _storageStream = null;
        }

        /// <summary>
        /// Gets the stream used to store this file
        /// </summary>
        /// <param name="dispatcher">Platform dispatcher to synchronously perform the operation</param>
        /// <param name="operationComplete">Completion callback for the operation.  
        /// On failure, the first paramter of the completion is null.  The second parameter is
        /// a FileNotFoundException that represents the failure.</param>
        public void GetReadableStream(PlatformDispatcher dispatcher, Action<MemoryStream, Exception> operationComplete)
        {
            // Ignore write lock requirements
            if (_storageStream != null)
            {
                // Internally we have a stream to read or write from
                var returnStream = new MemoryStream();
                // Earlier copies leave the shared buffer at its end, so it is rewound before every
                // copy.
                _storageStream.Position = 0;
                // The caller gets its own copy and can dispose or move it without disturbing the
                // held content.
                _storageStream.CopyTo(returnStream);
                returnStream.Position = 0;

                dispatcher.InvokeIfNecessary(
                    PlatformDispatcher.AsyncOperationAlwaysValid,
                    () => { operationComplete(returnStream, null); },
                    "GetReadableStream");
            }
            else
            {
                // necessarystreams have no guarentee of being on a certain thread or holding a write lock
                var storageManager = Project.StorageManager;
                // Verify file exists
                if (storageManager == null || string.IsNullOrEmpty(this.StoragePath) ||
                    !storageManager.FileExists(LongPath.GetFileName(this.StoragePath), LongPath.GetDirectoryName(this.StoragePath)))
                {
                    dispatcher.InvokeIfNecessary(
                        PlatformDispatcher.AsyncOperationAlwaysValid,
                        () =>
                        {
                            operationComplete(
                                null,
                                new FileNotFoundException("GetReadableStream cannot find file", this.StoragePath));
                        },
                        "GetReadableStream");
                }
                else
                {
                    storageManager.OpenReadStream(
                        this.StoragePath,
                        AsyncTaskPriority.High,
                        dispatcher,
                        (stream, exception) =>
                        {
                            // Create a memory stream that's readable from another thread so the caller can dump it to an XML file
                            MemoryStream returnStream = new MemoryStream();
                            // If the read fails, the callback gets an empty MemoryStream together
                            // with the exception, not a null stream.
                            if (exception == null)
                            {
                                stream.CopyTo(returnStream);
                                returnStream.Position = 0;
                                // The storage stream is disposed here once its bytes are copied.
                                // Only the memory copy reaches the caller.
                                stream.Dispose();
                            }

                            operationComplete(returnStream, exception);
                        });
                }
            }
        }

        /// <summary>
        /// Opens a memory read stream that can be used from any thread. The storage stream is used
        /// if it exists otherwise UDA is used to retrieve a read-only stream.
        /// </summary>
        /// <param name="onStreamOpened">The callback to receive the opened stream. Callers must dispose the stream if not
        /// null. Callers should check the exception to determine if a stream was successfully opened. If no stream is found then
        /// a null stream and null exception are returned.</param>
        internal void OpenReadableMemoryStream(OpenStreamComplete onStreamOpened)
        {
            if (_storageStream != null)
            {
                // Internally we have a stream to read or write from
                var returnStream = new MemoryStream();
                _storageStream.Position = 0;
                _storageStream.CopyTo(returnStream);
                returnStream.Position = 0;

                onStreamOpened(returnStream, null);
            }
            else
            {
                // External file support envoy class has a reference to a ProjectManager class so it can access the UDA for this external file
                var storageManager = Project.StorageManager;
                if (storageManager != null)
                {
                    if (storageManager.FileExists(
                        LongPath.GetFileName(this.StoragePath),
                        LongPath.GetDirectoryName(this.StoragePath)))
                    {
                        storageManager.OpenReadStream(
                            StoragePath,
                            AsyncTaskPriority.Medium,
                            PlatformDispatcher.EmptyDispatcher,
                            (stream, exception) =>
                            {
                                // Create a memory stream that's readable from another thread so the caller can dump it to an XML file
                                var returnStream = new MemoryStream();
                                if (exception == null)
                                {
                                    stream.CopyTo(returnStream);
                                    returnStream.Position = 0;
                                    onStreamOpened(returnStream, null);
                                }
                                else
                                {
                                    onStreamOpened(stream, exception);
                                }

                                if (stream != null)
                                {
                                    stream.Dispose();
                                }
                            });
                    } 
                    else
                    {
                        // no stream
                        onStreamOpened(null, null);
                    }
                }
            }
        }
        #endregion // Stream Handling

        #region Write file support
        /// <summary>
        /// Writes the ExternalFileType to the storage location in StoragePath
        /// </summary>
        public virtual void WriteToStorage()
        {
            if (this.TemporaryStorageStream != null)
            {
                var writeFile = this.TemporaryStorageStream;
                // The stored path is combined with the project's directory. For example, a project
                // at "C:\p\a.proj" with "sub\f.txt" writes to "C:\p\sub\f.txt".
                var writePath = LongPath.Combine(LongPath.GetDirectoryName(this.Project.StoragePath), _storagePath);

                var resultStream = Project.StorageManager.BeginSave(this.ElementServices.ReferencingEnvoy, writePath);

                if (resultStream != null)
                {
                    // Earlier reads may have moved the position, so it is rewound to write the
                    // full content.
                    writeFile.Position = 0;
                    writeFile.CopyTo(resultStream);
                    Project.StorageManager.EndSave(resultStream, PlatformDispatcher.EmptyDispatcher, null, null);
                }
                else
                {
                    // We don't seem to have a good way to see node status from this model
                    NIMessageBox.Show(
                        string.Format(
                            CultureInfo.InvariantCulture,
                            ProjectExplorerStrings.Error_UnableToSaveFile,
                            writePath));
                }

                // The in-memory content is dropped whether or not the save succeeded. After this,
                // content is read from disk and StoragePath no longer falls back to the name.
                this.EmptyTemporaryStorageStream();
            }
        }

        /// <summary>
        ///  Move the contents of this stream and save to the specified location
        /// </summary>
        /// <param name="path">Path to save contents of stream to</param>
        public virtual void WriteToStorage(string path)
        {
            if (this.TemporaryStorageStream != null)
            {
                // The path is set before writing so that WriteToStorage uses the new location.
                // With no in-memory content, nothing happens.
                InitializeStoragePath(path);
                WriteToStorage();
            }
        }
        #endregion  // Write file support

        #region Private Methods
        /// <summary>
        /// Initializes the storage path for this external file from an absolute path (not a logical name).
        /// </summary>
        /// <param name="path">The absolute storage path to initialize this external file's storage path from.</param>
        public void InitializeStoragePath(string path)
        {
            InitializeStoragePath(path, Project);
        }

        /// <summary>
        /// Given optionally a path and project, initializes the storage path for this external file
        /// </summary>
        /// <param name="path">The absolute storage path to initialize this external file's storage path from.</param>
        /// <param name="project">The project to use as a basis for relativizing the storage path.</param>
        private void InitializeStoragePath(string path, Project project)
        {
            // The raw path is kept as given when there is no project, no storage manager, or the
            // project is new and unsaved, because there is no saved location to be relative to.
            this._storagePath = path;

            if (project != null &&
                project.StorageManager != null &&
                !project.IsNewAndUnsaved)
            {
                // If the FGV is embedded in another file, relativize to base directory of that file instead.
                var embeddedRef = Owner as EmbeddedDefinitionReference;
                // Files embedded in another file are made relative to that parent's base
                // directory, not the project root.
                if (embeddedRef != null)
                {
                    // For an EmbeddedDefinitionReference, relativizing is done using the base directory of the parent
                    var parentStoragePath = embeddedRef.GetBaseDirectory();
                    this._storagePath = project.StorageManager.CreateRelativeStoragePath(path, parentStoragePath);
                }
                else
                {
                    this._storagePath = project.StorageManager.CreateRelativeStoragePath(path);
                }
            }
        }

        /// <summary>
        /// When this externalFileType is initialized as an embed, 
        /// the externalFileType embeds carries the original StoragePath.
        /// This method re-initializes the StoragePath for the embed,
        /// when the externalFileType can look outside the envoy manager
        /// </summary>
        protected internal override void InitializationComplete()
        {
            base.InitializationComplete();

            // Owner must be an Envoy here. _creationPath is null when the item was created from a
            // stream, so the stored path is cleared in that case.
            InitializeStoragePath(this._creationPath, ((Envoy)Owner).Project);
        }

        /// <summary>
        /// Updates storage path for links to this.
        /// This method is just a helper for the StoragePath property.
        /// Callers should enlist this call in a transaction if necessary.
        /// </summary>
        /// <param name="newPath">New path to assign</param>
        /// <param name="oldPath">Current path</param>
        /// <returns>All embedded definition links to this FGV</returns>
        private IEnumerable<Envoy> UpdateStoragePathForAllLinksNonTransacting(string newPath, string oldPath)
        {
            IEnumerable<Envoy> linkedEnvoysToUpdateReferenceNamesFor;

            // This file's own path is set first, so the name calculations below see the new
            // location.
            InitializeStoragePath(newPath);

            // Link names come from the file name alone, so "C:\a\b\f.txt" gives a name built from
            // "f.txt". A null or empty path maps to QualifiedName.Empty.
            var newPathQName = !string.IsNullOrEmpty(newPath) ? new QualifiedName(Project.StorageManager.GetFileName(newPath)) : QualifiedName.Empty;
            var oldPathQName = !string.IsNullOrEmpty(oldPath) ? new QualifiedName(Project.StorageManager.GetFileName(oldPath)) : QualifiedName.Empty;

            var linkedEnvoysByManager = ReferencingEnvoy.LinkedEnvoysByEnvoyManager();
            // With no per-manager link map, only this envoy is renamed and it is the only envoy
            // returned for enlisting.
            if (linkedEnvoysByManager == null)
            {
                this.ReferencingEnvoy.SetNameAndUpdateRelationshipsForThisLinkNonTransacting(newPathQName, oldPathQName);
                if (this.Project != null)
                {
                    var name = ReferencingEnvoy.CalculateLinkReferenceName();
                    // An invalid LinkId means the envoy is not registered with the project yet, so
                    // it is added instead of renamed.
                    if (ReferencingEnvoy.LinkId.IsInvalid)
                    {
                        this.Project.AddLinkedEnvoy(ReferencingEnvoy);
                    }
                    else
                    {
                        this.Project.UpdateLinkedEnvoyName(ReferencingEnvoy.LinkId, name);
                    }
                }

                linkedEnvoysToUpdateReferenceNamesFor = ReferencingEnvoy.ToEnumerable();
            }
            else
            {
                // Links to the same file may live in several envoy managers. The links in the current envoy manager
                // are updated now; the links in the other envoy managers are updated later in their own transaction.
                var externalFileUpdatesInCurrentEnvoyManager = linkedEnvoysByManager[this.ReferencingEnvoy.EnvoyManager].OfType<EmbeddedDefinitionReference>();

                linkedEnvoysToUpdateReferenceNamesFor = externalFileUpdatesInCurrentEnvoyManager;

                // Stop work on the linked envoys in the current envoy manager (including external files) until all interesting envoys have been discovered.
                var currentEnvoyManagerLinker = ParentScope.Linker;
                // Every path out of this block ends this deferral exactly once. It ends either in
                // the finally block below or in the scheduled transaction for the other envoy
                // managers.
                currentEnvoyManagerLinker.BeginBatchDeferExportsChanged();
                try
                {
                    foreach (var externalFileReference in externalFileUpdatesInCurrentEnvoyManager)
                    {
                        (externalFileReference.ReferenceDefinition as ExternalFileType)?.InitializeStoragePath(newPath);
                        externalFileReference.SetNameAndUpdateRelationshipsForThisLinkNonTransacting(newPathQName, oldPathQName);
                    }

                    var project = this.Project;
                    var name = ReferencingEnvoy.CalculateLinkReferenceName();
                    if (!ReferencingEnvoy.LinkId.IsInvalid)
                    {
                        project.UpdateLinkedEnvoyName(ReferencingEnvoy.LinkId, name);
                    }

                    // Lazy consistency for other envoy managers.
                    // Schedule work to be done in other envoy managers after the current transaction has been committed.
                    if (linkedEnvoysByManager.Count > 1)
                    {
                        // The current manager's links were already updated above. Removing it
                        // leaves the scheduled pass touching only the other managers.
                        linkedEnvoysByManager.Remove(ReferencingEnvoy.EnvoyManager);

                        // The scheduled action ends the deferral of the current linker.
                        var linkerForTopLevel = currentEnvoyManagerLinker;
                        // Clearing the local hands ownership of the deferral to the scheduled
                        // action. The finally block then does not end it a second time, so each
                        // Begin is matched by exactly one End.
                        currentEnvoyManagerLinker = null;
                        // The returned task is not awaited. The setter returns before links in the
                        // other envoy managers are updated, and those changes commit in their own
                        // transaction.
                        AsyncHelpers.IgnoreAwait(SourceModelWriteLockManager.MultiSystemTransactTopLevelAndDiscardAsync(
                            "Update linked envoy storage paths in other envoy managers",
                            linkedEnvoysByManager.Keys, // Lock additional envoy managers for work in them.
                            true,
                            () =>
                            {
                                foreach (var modelManagerAndLinkedEnvoys in linkedEnvoysByManager)
                                {
                                    UpdateStoragePathForEnvoyManagerWithLinkedEnvoy(
                                        (EmbeddedDefinitionReference)ReferencingEnvoy, // the original EF envoy reference
                                        modelManagerAndLinkedEnvoys.Key,            // an embedded FGV envoy manager
                                        modelManagerAndLinkedEnvoys.Value);         // an EF envoy reference in the FGV envoy manager
                                }

                                // The current linker's deferral ends only after the other managers
                                // have been updated, so its export changes are held until then.
                                AsyncHelpers.IgnoreAwait(linkerForTopLevel.EndBatchDeferExportsChangedAsync());
                            }));
                    }
                }
                finally
                {
                    // Ignore the returned task, so that the current model manager's work can continue without being interrupted by the other manager lock.
                    if (currentEnvoyManagerLinker != null)
                    {
                        AsyncHelpers.IgnoreAwait(currentEnvoyManagerLinker.EndBatchDeferExportsChangedAsync());
                    }
                }
            }

            return linkedEnvoysToUpdateReferenceNamesFor;
        }

        /// <summary>
        /// This is a helper for updating FGV definition references in other envoy managers after changing the paths of embedded FGVs, but does not enlist these changes transactionally.
        /// </summary>
        /// <param name="originalEnvoy">The envoy being repathed in the current envoy manager and in need of updates elsewhere.</param>
        /// <param name="envoyManager">The target of broken links that need updates.</param>
        /// <param name="linkedEnvoys">The collection of envoys to consider in the target envoy manager.</param>
        private static void UpdateStoragePathForEnvoyManagerWithLinkedEnvoy(EmbeddedDefinitionReference originalEnvoy, EnvoyManager envoyManager, List<Envoy> linkedEnvoys)
        {
            // Envoy managers that are not rooted, and links that are not rooted, are skipped.
            if (!envoyManager.Rooted)
            {
                return;
            }

            foreach (var externalFileReference in linkedEnvoys.Where(link => link.Rooted).OfType<EmbeddedDefinitionReference>())
            {
                externalFileReference.InitializeStoragePathFromOriginalEnvoy(originalEnvoy);
                // The link takes the original envoy's name, so every copy ends up named like the
                // file that was moved.
                externalFileReference.SetNameAndUpdateRelationshipsForThisLinkNonTransacting(originalEnvoy.Name, externalFileReference.Name);
                externalFileReference.TransactionRecruiter.EnlistPropertyChanged(externalFileReference, "StoragePath");
            }
        }
        #endregion // Private Helper Methods


        #region Data
        static ExternalFileType()
        {
            // The property symbol reads and writes the raw field, so the serialized value is the
            // stored, possibly relative, path and not the resolved StoragePath.
            StoragePathPropertySymbol = Element.ExposeStaticProperty<ExternalFileType>(
                    "StoragePath",
                     obj => obj._storagePath,
                    (obj, value) => obj._storagePath = (string)value,
                     PropertySerializers.StringSerializer,
                     null,
                     PropertySymbolAttributes.Nonlocalizable);

            Definition.LocalizationPolicyPropertySymbol.OverrideMetadataAttributes(
                PropertySymbolAttributes.Cached,
                PropertySymbolAttributes.None,
                typeof(ExternalFileType));
        }

        /// <summary>
        /// The XmlElementName of this element
        /// </summary>
        private const string ElementName = "ExternalFile";

        private Stream _storageStream;
        private string _creationPath;
        private string _storagePath;
        #endregion // Data

        #region Definition extension methods
        /// <summary>
        /// Gets the project for this type (may or may not be bound).
        /// </summary>
        internal Project Project
        {
            get
            {
                // The referencing envoy's project takes precedence over the containing file's main
                // definition. The result is null if neither gives a project.
                Project project = null;
                if (ReferencingEnvoy != null)
                {
                    project = ReferencingEnvoy.Project;
                }
                else if (File != null && File.MainDefinition is Project)
                {
                    project = (Project)File.MainDefinition;
                }

                return project;
            }
        }
        #endregion
    }
    
    /// <summary>
    /// Helper methods for ExternalFileTypes
    /// </summary>
    public static class ExternalFileTypeExtensions
    {
        /// <summary> 
        /// Determines if 'this' envoy references an ExternalFileType
        /// </summary>
        public static bool ReferencesExternalFile(this Envoy envoy)
        {
            // Consumers are likely to want to call this from threads that don't hold write locks.
            if (envoy == null)
            {
                return false;
            }

            // The read lock lets callers on threads without a write lock inspect the referenced
            // definition.
            using (envoy.AcquireModelReadLock())
            {
                return envoy.ReferenceDefinition is ExternalFileType;
            }
        }
    } // ExternalFileTypeExtensions
}
