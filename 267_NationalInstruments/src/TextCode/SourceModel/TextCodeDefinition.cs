using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Media;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Undo;
using QuaneniaSoftware.Windows;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PlatformFramework;
using NationalInstruments.Restricted.TextCode.SourceModel;
using NationalInstruments.Restricted.TextCode.SourceModel.Internal;
using NationalInstruments.Restricted.TextCode.Text;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.TextCode.Text;
using Action = System.Action;
using OutliningMode = QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining.OutliningMode;

namespace NationalInstruments.TextCode.SourceModel
{
    public abstract class TextCodeDefinition : Definition, ITextCodeLanguageProvider, ITextCodeElement,
        ITextCodeContentDocumentProvider, IDocumentEditorSettings, ITextCodeSemanticAnalysis, IReferencedFileOwner, ISourceFileLifetimeManagement
    {
        /// <summary>
        /// The <see cref="PropertySymbol"/> corresponding to the <see cref="StoragePathPropertyName"/> property.
        /// </summary>
        public static readonly PropertySymbol StoragePathPropertySymbol = ExposeStaticProperty<TextCodeDefinition>(
            StoragePathPropertyName,
            tcd => GetStoragePathPersistence(tcd),
            (tcd, str) => SetStoragePathPersistence(tcd, (string)(str ?? string.Empty)),
            PropertySerializers.StringSerializer,
            null);

        /// <summary>
        /// The <see cref="PropertySymbol"/> corresponding to the <see cref="ZoomLevelPropertyName"/> property.
        /// </summary>
        public static readonly PropertySymbol ZoomLevelPropertySymbol =
            ExposeStaticProperty<TextCodeDefinition>(
                ZoomLevelPropertyName,
                tcd => tcd.ZoomLevel,
                (tcd, value) => tcd.ZoomLevel = (double)(value ?? ZoomLevelDefaultValue),
                PropertySerializers.DoubleSerializer,
                ZoomLevelDefaultValue);

        /// <summary>
        /// The <see cref="PropertySymbol"/> corresponding to the <see cref="UserDefinedCollapsibleRegion"/> list property used to persist user defined regions.
        /// </summary>
        public static readonly PropertySymbol UserDefinedRegionsPropertySymbol = ExposeStaticProperty<TextCodeDefinition>(
                                                          "UserDefinedRegions",
                                                          tcd => (tcd.TextCodeContentDocument == null ? tcd._parsedCollapsibleRegions : tcd.TextCodeContentDocument.UserDefinedRegions)!,
                                                          (tcd, regions) => tcd.SetParsedCollapsibleRegions((IEnumerable<UserDefinedCollapsibleRegion>)regions!),
                                                          TextCodeSerializers.UserDefinedCollapsibleRegionSerializer,
                                                          Enumerable.Empty<UserDefinedCollapsibleRegion>());

        /// <summary>
        /// The <see cref="PropertySymbol"/> corresponding to the outlining mode property used to persist the 'outlining mode' used in the editor, if available.
        /// </summary>
        public static readonly PropertySymbol OutliningModePropertySymbol = ExposeStaticProperty<TextCodeDefinition>(
                                                    "OutliningMode",
                                                    tcd => tcd.TextCodeContentDocument == null ? tcd._parsedOutliningMode : tcd.TextCodeContentDocument.OutliningMode,
                                                    (tcd, value) => tcd.SetParsedOutliningMode((OutliningMode)(value ?? OutliningMode.AutomaticCollapsibleRegions)),
                                                    TextCodeSerializers.CurrentOutliningModeSerializer,
                                                    OutliningMode.AutomaticCollapsibleRegions | OutliningMode.MarkedCollapsibleRegions);

        public const string TextCodeContentDocumentPropertyName = "TextCodeContentDocument";

        public abstract TextCodeLanguage TextCodeLanguage { get; }

        private TextCodeContentDocument? _textCodeContentDocument;
        private TextCodeParser? _textCodeParser;
        private ICompositionHost? _host;
        private string? _tcfStoragePath;
        private double _zoomLevel;
        private Encoding _encoding = DefaultEncoding;
        private IDocumentManager? _documentManager;
        private TextCodeMessageHandler? _messageHandler;
        private TextCodeParseData? _parseData;
        private ILanguageServiceProvider? _serviceProvider;
        private IEnumerable<UserDefinedCollapsibleRegion>? _parsedCollapsibleRegions;
        private OutliningMode _parsedOutliningMode;
        private Envoy? _cachedReferencingEnvoy;
        private ReferencedFileLock? _referencedFileLock;

        public static readonly Encoding DefaultEncoding = Encoding.Default;
        public const double ZoomLevelDefaultValue = 1;

        public const string StoragePathPropertyName = "StoragePath";
        public const string ZoomLevelPropertyName = "ZoomLevel";

        protected TextCodeDefinition()
        {
            // The stash fields start from the property defaults. A definition that is never
            // deserialized therefore reports the default mode and an empty region list.
            _parsedOutliningMode = (OutliningMode)OutliningModePropertySymbol.GetDefaultValue(this);
            _parsedCollapsibleRegions = (IEnumerable<UserDefinedCollapsibleRegion>)UserDefinedRegionsPropertySymbol.GetDefaultValue(this);
        }

        public event EventHandler<ExecutionServicesChangedEventArgs>? ExecutionServicesOfDefinitionChanged;

        protected virtual void OnExecutionServicesOfDefinitionChanged(ExecutionServicesChangedEventArgs e)
        {
            ExecutionServicesOfDefinitionChanged?.Invoke(this, e);
        }

        internal event EventHandler<EventArgs>? TextReadCompleted;

        protected virtual void OnTextReadCompleted(EventArgs e)
        {
            TextReadCompleted?.Invoke(this, e);
        }

        public string? TCFStoragePath
        {
            get => _tcfStoragePath;
            set
            {
                // Equal values return early. This prevents redundant undo items and stops the
                // recursion through SynchronizePropertyBetweenLinkedDefinitions.
                if (_tcfStoragePath != value)
                {
                    var oldValue = _tcfStoragePath;
                    _tcfStoragePath = value;
                    SynchronizePropertyBetweenLinkedDefinitions();
                    // The undo action writes only the field. Undo and redo then do not re-sync
                    // linked copies or enlist again.
                    TransactionRecruiter.EnlistPropertyItem(this, StoragePathPropertyName, oldValue, value, (p, _) => _tcfStoragePath = p, TransactionHints.Visual);
                }
            }
        }

        public double ZoomLevel
        {
            get => _zoomLevel;
            set
            {
                if (_zoomLevel != value)
                {
                    _zoomLevel = value;
                }
            }
        }

        public bool IsDirty
        {
            // The dirty state is held by the referenced-file service of the envoy. When there is
            // no envoy or no service, the getter reports false and the setter is a no-op.
            get => ReferencingEnvoy?.GetReferencedFileService()?.IsDirty ?? false;
            private set
            {
                var referencingEnvoy = ReferencingEnvoy;
                var referencedFileService = referencingEnvoy?.GetReferencedFileService();
                if (referencedFileService != null)
                {
                    referencedFileService.IsDirty = value;
                }
            }
        }

        public Encoding Encoding
        {
            get => _encoding;
            set => _encoding = value;
        }

        public bool ReferencedFileLoaded => TextCodeContentDocument != null;

        /// <summary>
        /// Gets the text code parser for this definition.
        /// </summary>
        public virtual TextCodeParser TextCodeParser
        {
            get
            {
                // The parser is created once from the language service provider and reused for
                // every parse.
                _textCodeParser ??= LanguageServiceProvider.CreateLanguageService<TextCodeParser>();
                return _textCodeParser;
            }
        }

        internal IDocumentManager DocumentManager
        {
            get
            {
                if (_documentManager == null && Host != null)
                {
                    // IMPORTANT: When the definition is created before in the container is created,
                    // the DocumentManager must be retrieved lazily because the document manager might
                    // not be initialized yet when this property is first accessed.
                    _documentManager = Host.GetSharedExportedValue<IDocumentManager>();
                }

                return _documentManager!;
            }
        }

        internal IUndoHistory QuaneniaUndoHistory => TextCodeContentDocument!.UndoHistory;

        internal IEnumerable<Envoy> LinkedEnvoys => ReferencingEnvoy == null ? Enumerable.Empty<Envoy>() : ReferencingEnvoy.LinkedEnvoys;

        internal int UsageCount => ((IReferencedFileOwner)this).ReferencedFileLock.UsageCount;

        private TextCodeMessageHandler? MessageHandler
        {
            get
            {
                if (_messageHandler == null && Host != null)
                {
                    _messageHandler = Host.GetSharedExportedValue<TextCodeMessageHandler>();
                }

                return _messageHandler;
            }
        }

        /// <summary>
        /// Regions and outlining mode set during deserialization before the document exists are
        /// stashed. OnTextCodeContentAttached applies them to the document later.
        /// </summary>
        private void SetParsedCollapsibleRegions(IEnumerable<UserDefinedCollapsibleRegion> regions)
        {
            // Content document not available so just stash it and we will apply it later in 'ReferencedFile.Attach'
            if (TextCodeContentDocument == null)
            {
                _parsedCollapsibleRegions = regions;
                return;
            }

            // Content document editor is active and available, so set all the regions
            TextCodeContentDocument.ParsedRegions = regions;
        }

        private void SetParsedOutliningMode(OutliningMode mode)
        {
            // Content document not available so just stash it and we will apply it later in 'ReferencedFile.Attach'
            if (TextCodeContentDocument == null)
            {
                _parsedOutliningMode = mode;
                return;
            }

            // Content document editor is active and available, so set the outlining mode
            TextCodeContentDocument.OutliningMode = mode;
        }

        public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
        {
            get
            {
                foreach (var parsableNamespaceVersionCompatibility in base.ParsableNamespaceVersionCompatibility)
                {
                    yield return parsableNamespaceVersionCompatibility;
                }

                yield return new ParsableNamespaceVersionCompatibility(
                    "http://www.ni.com/TextCode.Editor",
                    NamespaceSchema.VersionZero);
            }
        }
        private static void SetStoragePathPersistence(TextCodeDefinition textCodeDefinition, string? storagePath)
        {
            textCodeDefinition.TCFStoragePath = storagePath;
        }

        private static string? GetStoragePathPersistence(TextCodeDefinition textCodeDefinition)
        {
            var path = textCodeDefinition.TCFStoragePath;

            // An unrooted definition, or an empty path, is persisted as is. A rooted path under
            // the envoy manager directory is saved relative through the storage manager, or as the
            // bare file name when there is no storage manager. A path outside that directory stays
            // absolute.
            if (!textCodeDefinition.Rooted || String.IsNullOrEmpty(path))
            {
                return path;
            }

            var ownerEnvoy = Envoy.GetEnvoy(textCodeDefinition);
            if (ownerEnvoy == null)
            {
                return path;
            }

            var storageManager = ownerEnvoy.GetStorageManager();
            if (!ownerEnvoy.IsOutsideEnvoyManagerDirectory(textCodeDefinition.TCFStoragePath))
            {
                if (storageManager != null)
                {
                    path = storageManager.CreateRelativeStoragePath(path);
                }
                else
                {
                    path = LongPath.GetFileName(textCodeDefinition.TCFStoragePath);
                }
            }
            else
            {
                path = textCodeDefinition.TCFStoragePath;
            }

            return path;
        }

        /// <summary>
        /// Regions from user settings are added on top of the persisted ones. Outlining switches to
        /// marked regions only when at least one stored region exists, so an empty setting leaves
        /// automatic outlining in place.
        /// </summary>
        private void ApplyPersistedUserDefinedCollapsibleRegions()
        {
            var envoy = ReferencingEnvoy;
            // Nothing is applied for an unrooted envoy or while the project closes. The user
            // settings manager may be unavailable or being torn down then.
            if (!envoy.Rooted || envoy.Project!.IsClosing)
            {
                return;
            }

            var us = envoy.GetUserSettingsManager();
            if (us != null &&
                us.GetUserSettings(typeof(UserDefinedCollapsibleRegionManager).Name).FirstOrDefault() is UserDefinedCollapsibleRegionManager regions)
            {
                // Should only switch to marked regions if there are any regions
                if (regions.UserDefinedCollapsibleRegions.Any())
                {
                    TextCodeContentDocument!.OutliningMode = OutliningMode.MarkedCollapsibleRegions;
                }

                regions.UserDefinedCollapsibleRegions.ForEach(TextCodeContentDocument!.AddUserDefinedCollapsibleRegion);
            }
        }

        internal void OnReadCompleted()
        {
            OnTextReadCompleted(EventArgs.Empty);
            ApplyPersistedUserDefinedCollapsibleRegions();
            ReadCompleted();
        }

        private TextCodeContentDocument GetNewOrLinkedTextCodeContentDocument(out TextCodeDefinition ownerTextCodeDefinition)
        {
            // Linked envoys have the same TextCodeContentDocument
            // When "this" TextCodeDefinition owns the TextCodeContentDocument it is the only time that ownerTextCodeDefinition is set to "this".
            foreach (var linkedEnvoy in LinkedEnvoys)
            {
                // The loop skips this definition and returns the first linked definition that
                // already has a document. Every linked copy therefore shares one document.
                // ownerTextCodeDefinition is this definition only when no linked document exists,
                // so a new document is created or the current one kept.
                if (ReferenceEquals(this, linkedEnvoy.ReferenceDefinition))
                {
                    continue;
                }

                if (linkedEnvoy.ReferenceDefinition is TextCodeDefinition definition &&
                    definition.TextCodeContentDocument != null)
                {
                    ownerTextCodeDefinition = definition;
                    return definition.TextCodeContentDocument;
                }
            }

            ownerTextCodeDefinition = this;
            return TextCodeContentDocument ?? new TextCodeContentDocument(this);
        }

        private void SynchronizePropertyBetweenLinkedDefinitions()
        {
            foreach (var linkedEnvoy in LinkedEnvoys)
            {
                // Only linked copies in the same transaction manager are synchronized. Each
                // assignment re-enters the TCFStoragePath setter, so the inequality check is what
                // ends the cascade once all copies agree.
                if (linkedEnvoy.TransactionManager == base.TransactionManager)
                {
                    if (linkedEnvoy.ReferenceDefinition is TextCodeDefinition definition && definition.TCFStoragePath != TCFStoragePath)
                    {
                        //Note This line causes a LoadCascade where we eventually come back to this code to get the other linked envoys and set them all.
                        definition.TCFStoragePath = TCFStoragePath;
                    }
                }
            }
        }

        internal void UnloadQuaneniaDocument(bool unloadLinks)
        {
            // The usage count is read and discarded. This forces the referenced-file lock to be
            // created lazily before the document is dropped.
            _ = UsageCount;

            // The stashed regions are reset to the default empty set. DetachReferencedFile
            // stores its regions after calling this method, so they are kept.
            _parsedCollapsibleRegions = (IEnumerable<UserDefinedCollapsibleRegion>)UserDefinedRegionsPropertySymbol.GetDefaultValue(this);

            OnTextCodeContentDetaching();
            // The handler is removed before the field is cleared. Otherwise the shared document
            // would keep this definition alive and keep writing its dirty flag.
            TextCodeContentDocument!.IsModifiedChanged -= OnQuaneniaDocumentIsModifiedChanged;
            _textCodeContentDocument = null;
            // Linked definitions are unloaded with unloadLinks false so the recursion stops after
            // one level and does not revisit this definition. Only definitions that still hold a
            // document are visited, since UnloadQuaneniaDocument dereferences it.
            if (unloadLinks)
            {
                using (AcquireModelReadLock())
                {
                    // Call unload on all linked envoys
                    foreach (var linkedEnvoy in LinkedEnvoys)
                    {
                        if (linkedEnvoy.ReferenceDefinition is TextCodeDefinition definition
                            && definition._textCodeContentDocument != null)
                        {
                            definition.UnloadQuaneniaDocument(false);
                        }
                    }
                }
            }

            // A definition without a document is never dirty. The flag lives on the
            // referenced-file service, not on this object.
            IsDirty = false;

            TransactionRecruiter.EnlistPropertyChanged(ReferencingEnvoy, "ReferencedFile");
        }

        internal bool InitializeQuaneniaDocument()
        {
            Verifier.Verify(
                TextCodeContentDocument,
                TextCodeContentDocument == null,
                ExceptionGenerator.InvalidOperation,
                "Initializing quanenia document too many times");

            // IMPORTANT: This verification is just here as a test safety check for the Editor. Currently there is plenty of automation to async load the text code controls
            // and we know it causes a lot of unnecessary loading for a lot of tests. In the past we have added forgotten calls to Read on the control but would like to make it explicit
            // to the consumer, the editor code, that you must read the definition to properly initialize the TextCodeContentDocument
            var mgr = ReferencingEnvoy.GetReferencedFileService();
            // A definition with a storage path must be initialized through the referenced-file
            // load. Otherwise the document would be created empty and the file text would never be
            // read into it.
            if (!String.IsNullOrEmpty(TCFStoragePath) &&
                !mgr.Loading)
            {
                throw new InvalidOperationException("Must async load source file before getting it.");
            }

            _textCodeContentDocument = GetNewOrLinkedTextCodeContentDocument(out var ownerTextCodeDefinition);

            // If we already have some parse data, it will apply to the new quanenia document.
            if (_parseData != null)
            {
                UpdateParseData(null);
            }

            // Ownership decides whether language services, outlining mode and stored regions are
            // applied in OnTextCodeContentAttached. Applying them from a non-owner would reset
            // state on a document another definition already configured.
            var hasOwnership = (ReferenceEquals(ownerTextCodeDefinition, this));
            OnTextCodeContentAttached(hasOwnership);

            TextCodeContentDocument!.IsModifiedChanged += OnQuaneniaDocumentIsModifiedChanged;

            return hasOwnership;
        }

        private void OnQuaneniaDocumentIsModifiedChanged(object sender, EventArgs args)
        {
            var doc = (ITextDocument)sender;
            IsDirty = doc.IsModified;
        }

        internal TextCodeContentDocument? TextCodeContentDocument => _textCodeContentDocument;

        TextCodeContentDocument? ITextCodeContentDocumentProvider.TextCodeContentDocument => TextCodeContentDocument;

        private void UpdateParseData(TextCodeParseData? parseData)
        {
            _parseData = parseData;
            OnParseDataUpdated();
        }

        void ITextCodeContentDocumentProvider.UpdateParseData(TextCodeParseData? parseData)
        {
            UpdateParseData(parseData);
        }

        protected virtual void OnParseDataUpdated()
        {
        }

        TextCodeParseData? ITextCodeContentDocumentProvider.ParseData => _parseData;

        public string LanguageIdentifier => TextCodeLanguage.LanguageIdentifier;

        public string LanguageName => TextCodeLanguage.LanguageName;

        /// <summary>
        /// The provider is created on first use with the host current at that moment. A later
        /// change to Host does not replace it.
        /// </summary>
        public ILanguageServiceProvider LanguageServiceProvider =>
            LazyInitializer.EnsureInitialized(
                ref _serviceProvider,
                () => new LanguageServiceProvider(TextCodeLanguage, Host!, new ElementContextInformation(this)));

        /// <summary>
        /// Gets the text code content interface for the text code definition
        /// This is intended to assist in being able to share common code between editor and executor building blocks
        /// as needed.
        /// </summary>
        public virtual ITextCodeContent TextCodeContent => TextCodeContentDocument!;

        public virtual async Task<IParseResult> ParseAsync(CompileCancellationToken cancellationToken)
        {
            // The snapshot taken before the await is stored with the result. Parse data therefore
            // always matches the text that was parsed, even if the document changes during the
            // parse.
            var textSnapshot = TextCodeContentDocument!.CurrentSnapshot;
            var tokReader = new TextCodeTokenReader(textSnapshot.GetReader(0));
            var parseRequest = TextCodeParser.CreateParseRequest(tokReader, this, cancellationToken);
            var parseResult = await TextCodeParser.ParseTextCodeAsync(
                           parseRequest,
                           new TextCodeParseContext(
                               TCFStoragePath!,
                               inSync: !IsDirty,
                               GetType())).ConfigureAwait(false);
            var parseData = new TextCodeParseData(parseResult, textSnapshot, TextCodeParser);
            TextCodeContentDocument!.ParseData = parseData;
            UpdateParseData(parseData);
            return parseResult;
        }

        /// <summary>
        /// Gets if this element supports text based printing.
        /// </summary>
        /// <returns>True, if the definition supports text based printing.</returns>
        public bool IsTextBasedDocument => true;

        /// <summary>
        /// Gets a debuggable document status of this element.
        /// </summary>
        /// <returns>True, if the document supports debugging.</returns>
        public virtual bool IsDebuggableDocument => false;

        /// <summary>
        /// Retrieves the suspensions collection for this document. Will return null if the isDebuggableDocument property returns false.
        /// </summary>
        /// <returns>null or the collection for DebuggerSuspension controls.</returns>
        public virtual IDebuggerSuspensions? Suspensions => null;

        protected virtual void InitializeFromDuplicate(TextCodeDefinition? duplicatedFrom)
        {
        }

        public virtual void ReadCompleted()
        {
        }

        protected virtual void OnTextCodeContentAttached(bool isOwnedByThisDefinition)
        {
            if (!isOwnedByThisDefinition)
            {
                return;
            }

            TextCodeContentDocument!.AttachLanguageServices(LanguageServiceProvider);

            // If we previously had a saved outlining mode, apply it.
            TextCodeContentDocument.OutliningMode = _parsedOutliningMode;

            // If we previously had saved user-defined collapsible regions, apply them.
            // (We might not have any, but applying them will mark them as pristine,
            // which is important for updating the properties window correctly.)
            if (_parsedCollapsibleRegions != null)
            {
                TextCodeContentDocument.ParsedRegions = _parsedCollapsibleRegions;
            }
        }

        protected virtual void OnTextCodeContentDetaching()
        { }

        public override bool NeedsLoading => !ReferencedFileLoaded;

        protected override bool UsesUniqueIdentifier => true;

        public override ICompositionHost? Host
        {
            get => _host;
            set => _host = value;
        }

        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);

            Host = info.Host;

            // A new envoy gets its document immediately, with no file load. A duplicate copies the
            // storage path field directly, bypassing the setter, so no undo item or linked sync
            // occurs.
            if (info.IsForNewReferencedFile())
            {
                InitializeQuaneniaDocument();

                if (info.QueryService<EnvoyCreateInfo>().FirstOrDefault() is { } createInfo)
                {
                    TCFStoragePath = createInfo.StoragePath;
                }
            }
            else
            {
                var envoy = info.GetEnvoyToDuplicate();
                if (envoy != null)
                {
                    var d = (TextCodeDefinition)envoy.ReferenceDefinition!;
                    _tcfStoragePath = d._tcfStoragePath;
                    ZoomLevel = d.ZoomLevel;
                    InitializeFromDuplicate(d);
                }
            }
        }

        public override IElementServices ElementServices => base.ElementServices;

        public override void ReportMessage(MessageCreator message, string? subpartId)
        {
            // A message is forwarded only when the shared handler exists and returns a non-null
            // message. Without a host, messages are dropped.
            if (MessageHandler != null)
            {
                var m = MessageHandler.HandleMessage(message, subpartId);
                if (m != null)
                {
                    base.ReportMessage(m, subpartId);
                }
            }
        }

        public override QueryResult<T> QueryService<T>()
        {
            // ISearchable always gets a searchable service, either the base one or a new default.
            // Text search is added only where plugin readiness allows it; otherwise searching is
            // turned off. Each query appends another text property to a reused base service.
            if (typeof(T) == typeof(ISearchable))
            {
                // create a new searchable service if a previous one was not made for us
                var searchable = base.QueryService<ISearchable>().FirstOrDefault() ?? new DefaultSearchableService(this);
                if (CodeReadinessSupport.AllowReadiness(CodeReadiness.PluginCapable))
                {
                    // set basic searchable on readiness that allows for insensitive string searching
                    searchable.SearchableProperties = searchable.SearchableProperties.Append(new SearchableProperty(TextCodeContent.DocumentText)
                    {
                        AttachedSearchBaseName = "Text Code Search Plugin"
                    });
                }
                else
                {
                    // do not use basic base property search on readiness that does not allow for insensitive searching
                    searchable.Searchable = false;
                }
                // indicate root element searching
                searchable.IsRootElementForEditor = true;
                return new QueryResult<T>(searchable as T);
            }

            return base.QueryService<T>();
        }

        // For Text Code data types we don't need anything other than what's in ReferencedFile.Attach in UnloadQuaneniaDocument
        //  when all liked references are ready to close.
        bool ISourceFileLifetimeManagement.ParticipatesInProjectWideSourceFileLifetimeManagement => false;

        /// <summary>
        /// The referencing envoy is cached on first access, so later calls return that envoy even
        /// if ReferencingEnvoy changes.
        /// </summary>
        Envoy IReferencedFileOwner.ReferencingEnvoy => _cachedReferencingEnvoy ??= ReferencingEnvoy;
        ReferencedFileLock IReferencedFileOwner.ReferencedFileLock => _referencedFileLock ??= new ReferencedFileLock(this);

        void IReferencedFileOwner.AttachReferencedFile(Object file)
        {
            var stream = (Stream)file;
            // The whole stream is read into one buffer sized by the stream length. The stream is
            // disposed here, so this method owns it once it is passed in. Read is called until
            // the buffer is full or the stream ends.
            var buffer = new byte[stream.Length];
            var totalRead = 0;
            int bytesRead;
            while (totalRead < buffer.Length && (bytesRead = stream.Read(buffer, totalRead, buffer.Length - totalRead)) > 0)
            {
                totalRead += bytesRead;
            }
            stream.Dispose();
            int byteOrderMarkLength = 0;
            // Only the definition that owns the shared document decodes and sets the text. A
            // linked definition reuses the owner's document, which already holds the text, so
            // setting it again would overwrite edits made there.
            if (InitializeQuaneniaDocument())
            {
                Encoding = GetFileEncoding(buffer, out byteOrderMarkLength);
                SetTextConsiderEncoding(TextCodeContentDocument!, Encoding, byteOrderMarkLength, buffer);
            }
            // Read-completed handling runs for owners and linked copies alike, so each definition
            // raises its event and applies persisted regions.
            OnReadCompleted();

            TransactionRecruiter.EnlistPropertyChanged(ReferencingEnvoy, "ReferencedFile");
        }

        void IReferencedFileOwner.DetachReferencedFile()
        {
            // The shared document is torn down only when every linked reference is ready to close.
            // The regions and outlining mode are read before unloading and kept in the stash fields,
            // so the persistence getters still return them while the document is null.
            if (ReferencingEnvoy.AllLinkedReferencesReadyToClose() && TextCodeContentDocument != null)
            {
                Verifier.VerifyValueIsNotNull(TextCodeContentDocument, "closing text code document too many times");

                // When definitions are unloaded consumers may want to access the persisted properties
                // after the document is closed so we store a copy of the user defined regions
                // so the properties are always available.
                var userDefinedRegions = TextCodeContentDocument.UserDefinedRegions;
                _parsedOutliningMode = TextCodeContentDocument.OutliningMode;

                UnloadQuaneniaDocument(true);
                _parsedCollapsibleRegions = userDefinedRegions;
            }
        }

        internal static Encoding GetFileEncoding(byte[] buffer, out int byteOrderMarkLength)
        {
            var encoding = DefaultEncoding;

            byteOrderMarkLength = 0;

            // Byte-order marks are tested longest-match first only for UTF-8. A file starting FF
            // FE is always taken as UTF-16 LE, so a UTF-32 LE mark (FF FE 00 00) is read as UTF-16
            // LE with a 2-byte mark. The length guards keep a short or empty buffer from indexing
            // past its end. With no recognized mark the default encoding is used and
            // byteOrderMarkLength stays 0.
            if (buffer.Length > 2 && buffer[0] == 0xef && buffer[1] == 0xbb && buffer[2] == 0xbf)
            {
                byteOrderMarkLength = 3;
                encoding = Encoding.UTF8;
            }
            else if (buffer.Length > 1 && buffer[0] == 0xff && buffer[1] == 0xfe)
            {
                byteOrderMarkLength = 2;
                encoding = Encoding.Unicode; // Default to utf16-le
            }
            else if (buffer.Length > 3 && buffer[0] == 0x00 && buffer[1] == 0x00 && buffer[2] == 0xfe && buffer[3] == 0xff)
            {
                byteOrderMarkLength = 4;
                encoding = new UTF32Encoding(true, true); // utf32-be
            }
            else if (buffer.Length > 1 && buffer[0] == 0xfe && buffer[1] == 0xff)
            {
                byteOrderMarkLength = 2;
                encoding = Encoding.GetEncoding("unicodeFFFE"); // utf-16be
            }
            return encoding;
        }

        internal static void SetTextConsiderEncoding(ITextCodeContent textCodeContent, Encoding encoding, int byteOrderMarkLength, byte[] buffer)
        {
            // The mark bytes are skipped so they never appear as text. For example, a 10-byte
            // UTF-8 file with a 3-byte mark decodes bytes 3..9, which is 7 bytes.
            string text = encoding.GetString(buffer, byteOrderMarkLength, buffer.Length - byteOrderMarkLength);
            textCodeContent.SetText(text);
        }

        ITransactionRecruiter ITextCodeElement.TransactionRecruiter => base.TransactionRecruiter;

        Element ITextCodeElement.Owner => base.Owner;

        ContentId ITextCodeElement.Identifier => base.Identifier;
    }
}
