/*
 * Turns catalog item description files into composition exports, later builds the catalog items
 * from them, and records errors per file and per composition host. UpdateMetadata deserializes a
 * file through the abstract Deserialize and lets the subclass fill one metadata builder per item.
 * It rejects duplicate names, caches the results by file path and item name, and returns one
 * Export per item. Each export's value getter creates a DynamicCatalogItemExport whose Build looks
 * the item up in that cache, runs the subclass Build through a wrapping builder, and checks the
 * result against the metadata. Failures go to DynamicCatalogBuilderErrorLogger, a static table
 * keyed by host that raises ErrorsChanged for each added message.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Static error store shared by all exporters: each host gets its own HostErrors entry, created
    /// on its first logged error or listener registration and removed by a predispose action on
    /// that host.
    /// </summary>
    internal static class DynamicCatalogBuilderErrorLogger
    {
        public const string ErrorCategory = "DynamicCatalogBuilderError";

        /// <summary>
        /// Keyed by host instance; an entry leaves this table only through the predispose action
        /// registered in AddNewHost.
        /// </summary>
        private static readonly Dictionary<ICompositionHost, HostErrors> _allErrors = new();

        public static IEnumerable<string> GetErrors(ICompositionHost host)
        {
            // A null or disposed host, or one that never logged anything, yields an empty sequence
            // instead of throwing.
            if (host is not null && !host.IsDisposed && _allErrors.TryGetValue(host, out var hostErrors))
            {
                // FormattedErrors is an iterator, so errors added before the caller enumerates it
                // are included.
                return hostErrors.FormattedErrors;
            }

            return Enumerable.Empty<string>();
        }

        public static void LogError(string filePath, string message, ICompositionHost host)
        {
            // Errors for a null or disposed host are dropped without storing anything.
            if (host is null || host.IsDisposed)
            {
                return;
            }

            if (!_allErrors.TryGetValue(host, out var hostErrors))
            {
                hostErrors = AddNewHost(host);
            }

            hostErrors.AddError(filePath, message);
        }

        private static HostErrors AddNewHost(ICompositionHost host)
        {
            var newHostErrors = new HostErrors(host);
            _allErrors[host] = newHostErrors;
            // Removing the entry just before the host is disposed keeps the static table from
            // holding disposed hosts and their listeners.
            host.AddPredisposeAction(() => _allErrors.Remove(host));
            return newHostErrors;
        }

        /// <summary>
        /// Used for generic fallback messages, so that a specific message already logged for the
        /// same file suppresses this one. For example, if Validate has logged a name mismatch for
        /// a.xml, the later generic failure message for a.xml is not added.
        /// </summary>
        public static void LogErrorIfNoErrorIsReported(string filePath, string errorMessage, ICompositionHost host)
        {
            if (!HasFileErrors(filePath, host))
            {
                LogError(filePath, errorMessage, host);
            }
        }

        private static bool HasFileErrors(string filePath, ICompositionHost host)
        {
            if (host is null || host.IsDisposed)
            {
                return false;
            }

            // True only when this host has at least one message stored under exactly this file
            // path string.
            return _allErrors.TryGetValue(host, out var hostErrors) && hostErrors.GetErrorsForFile(filePath).Any();
        }

        /// <summary>
        /// Creates the host entry when needed, so a listener can subscribe before any error exists
        /// and still receive the first ErrorsChanged.
        /// </summary>
        public static void AddHostErrorsChangedListener(ICompositionHost host, EventHandler handler)
        {
            if (!_allErrors.TryGetValue(host, out var hostErrors))
            {
                hostErrors = AddNewHost(host);
            }

            hostErrors.ErrorsChanged += handler;
        }

        public static void RemoveHostErrorsChangedListener(ICompositionHost host, EventHandler handler)
        {
            // Does nothing when the host has no entry, for example after its predispose action
            // removed it.
            if (_allErrors.TryGetValue(host, out var hostErrors))
            {
                hostErrors.ErrorsChanged -= handler;
            }
        }

        /// <summary>
        /// Errors of one host, grouped by file path; ErrorsChanged is raised with the host as
        /// sender after every added message.
        /// </summary>
        private sealed class HostErrors
        {
            private readonly ICompositionHost _host;
            private readonly Dictionary<string, List<string>> _filePathToErrorsDictionary;

            public HostErrors(ICompositionHost host)
            {
                _host = host;
                _filePathToErrorsDictionary = new Dictionary<string, List<string>>();
            }

            public void AddError(string filePath, string message)
            {
                // The first error for a path creates its list and later ones are appended, so
                // repeated messages are all kept.
                if (!_filePathToErrorsDictionary.TryGetValue(filePath, out var errors))
                {
                    errors = new List<string>();
                    _filePathToErrorsDictionary.Add(filePath, errors);
                }

                errors.Add(message);
                // Raised synchronously for each single message, so logging three errors notifies
                // listeners three times.
                ErrorsChanged?.Invoke(_host, EventArgs.Empty);
            }

            public IEnumerable<string> GetErrorsForFile(string filePath)
            {
                if (_filePathToErrorsDictionary.TryGetValue(filePath, out var errors))
                {
                    return errors;
                }

                return Enumerable.Empty<string>();
            }

            public IEnumerable<string> FormattedErrors
            {
                get
                {
                    // Flattens the groups into one line per message: path a.xml with messages X
                    // and Y yields "a.xml X" and then "a.xml Y".
                    foreach (var fileErrors in _filePathToErrorsDictionary)
                    {
                        var filePath = fileErrors.Key;
                        var errors = fileErrors.Value;
                        foreach (var error in errors)
                        {
                            yield return filePath + " " + error;
                        }
                    }
                }
            }

            public event EventHandler ErrorsChanged;
        }
    }

    /// <summary>
    /// Wraps the host-supplied ICatalogItemBuilder for subclass Build code. Most calls pass
    /// straight through, and the created catalog tree is kept in CatalogTree for Validate. Kind and
    /// symbol lookups by XName go to registries taken from the host, and the process factory
    /// operations throw NotSupportedException.
    /// </summary>
    internal sealed class DynamicCatalogItemBuilder : IDynamicCatalogItemBuilder
    {
        private readonly ICatalogItemBuilder _builder;
        private readonly Lazy<IDynamicPropertySymbolRegistry> _symbolRegistry;
        private readonly Lazy<IKindRegistry> _kindRegistry;

        public DynamicCatalogItemBuilder(ICatalogItemBuilder builder, ICompositionHost host)
        {
            _builder = builder;
            // Both registries are resolved from the host only on first use, so a build that never
            // looks up a kind or symbol by name never asks the host for them.
            _symbolRegistry = new Lazy<IDynamicPropertySymbolRegistry>(() => host.GetSharedExportedValue<IDynamicPropertySymbolRegistry>());
            _kindRegistry = new Lazy<IKindRegistry>(() => host.GetSharedExportedValue<IKindRegistry>());
        }

        public ICatalogTree CreateCatalogItem(string catalogItemName)
        {
            // Keeps the most recently created tree. Validate reads it after Build, so subclass
            // Build code has to call CreateCatalogItem or CatalogTree is still null when it is
            // checked.
            return CatalogTree = _builder.CreateCatalogItem(catalogItemName);
        }

        public void AddSubprocess(IProcess owningProcess, IProcess childProcess)
        {
            _builder.AddSubprocess(owningProcess, childProcess);
        }

        public IChannel CreateChannel(IProcess parent, string name, KindName channelKind, IEnumerable<IPort> endpoints)
        {
            return _builder.CreateChannel(parent, name, channelKind, endpoints);
        }

        public IChannel CreateChannel<TKind>(IProcess parent, string name, IEnumerable<IPort> endpoints) where TKind : ChannelKind
        {
            return _builder.CreateChannel<TKind>(parent, name, endpoints);
        }

        public IProcess CreateOrphanedProcess(string name, KindName kind)
        {
            return _builder.CreateOrphanedProcess(name, kind);
        }

        public IProcess CreateOrphanedProcess<TKind>(string name) where TKind : ProcessKind
        {
            return _builder.CreateOrphanedProcess<TKind>(name);
        }

        public IPort CreatePort(IProcess process, string portName, KindName portKind, NationalInstruments.DataTypes.ValriTor portDataType)
        {
            return _builder.CreatePort(process, portName, portKind, portDataType);
        }

        public IPort CreatePort<TKind>(IProcess process, string portName, NationalInstruments.DataTypes.ValriTor portDataType) where TKind : PortKind
        {
            return _builder.CreatePort<TKind>(process, portName, portDataType);
        }

        public IProcess CreateRootProcess(ITree catalogItem, string name, KindName kind)
        {
            return _builder.CreateRootProcess(catalogItem, name, kind);
        }

        public IProcess CreateRootProcess<TKind>(ITree catalogItem, string name) where TKind : ProcessKind
        {
            return _builder.CreateRootProcess<TKind>(catalogItem, name);
        }

        public IProcess CreateSubprocess(IProcess owningProcess, string name, KindName kind)
        {
            return _builder.CreateSubprocess(owningProcess, name, kind);
        }

        public IProcess CreateSubprocess<TKind>(IProcess owningProcess, string name) where TKind : ProcessKind
        {
            return _builder.CreateSubprocess<TKind>(owningProcess, name);
        }

        public T GetHighLevelHelper<T>() where T : IHighLevelCatalogBuilderHelper
        {
            // The helper from the wrapped builder is cast to HighLevelHelper and initialized with
            // this wrapper and the kind registry, so the calls it makes go through this class. A
            // helper of any other type makes the cast throw InvalidCastException.
            var helper = ((global::NationalInstruments.SystemModel.HighLevelHelper)(object)_builder.GetHighLevelHelper<T>());
            helper.Initialize(this, _kindRegistry.Value);
            return (T)(object)helper;
        }

        public KindInfo GetKind(XName kindName)
        {
            // The named lookup uses the host's kind registry, while the generic overload below is
            // delegated to the wrapped builder.
            return _kindRegistry.Value.GetKind(kindName);
        }

        public KindInfo GetKind<TKind>() where TKind : Kind
        {
            return _builder.GetKind<TKind>();
        }

        public DynamicPropertySymbol GetSymbol(XName symbolName)
        {
            // The success flag is ignored; for an unknown name the caller gets whatever
            // TryGetSymbol wrote to its out value.
            _symbolRegistry.Value.TryGetSymbol(symbolName, out var dynamicPropertySymbol);
            return dynamicPropertySymbol;
        }

        public void SetValue<T>(ISystemModelContent content, DynamicPropertySymbol<T> symbol, T value)
        {
            _builder.SetValue(content, symbol, value);
        }

        public ISystemModelContent InstantiateCatalogItem(XName catalogItemName, string name)
        {
            return _builder.InstantiateCatalogItem(catalogItemName, name);
        }

        public IProcessFactory CreateProcessFactory(IProcess process)
        {
            // This member and the other factory and root channel members below throw
            // NotSupportedException, so dynamically built items cannot use process factories or
            // root channels; RegisterCustomInstantiateCommand is the one member among them that
            // passes through.
            throw new NotSupportedException();
        }

        public IChannel CreateRootChannel(ITree catalogItem, string name, KindName kind)
        {
            throw new NotSupportedException();
        }

        public IChannel CreateRootChannel<TKind>(ITree catalogItem, string name) where TKind : ChannelKind
        {
            throw new NotSupportedException();
        }

        public void InstallProcessFactoryFilter(IProcessFactory processFactory, IProcessFactoryFilter filter)
        {
            throw new NotSupportedException();
        }

        public void RegisterCustomInstantiateCommand(IInstantiateCommand command)
        {
            _builder.RegisterCustomInstantiateCommand(command);
        }

        public void SetProcessFactoryCardinality(IProcessFactory factory, Cardinality cardinality)
        {
            throw new NotSupportedException();
        }

        public void AddAdoptableKindToFactory(IProcessFactory processFactory, KindInfo kind)
        {
            throw new NotSupportedException();
        }

        public void AddCatalogItemToFactory(IProcessFactory processFactory, string name)
        {
            throw new NotSupportedException();
        }

        public void AddCompatibleCatalogItemToFactory(IProcessFactory processFactory, XName name)
        {
            throw new NotSupportedException();
        }

        public void AddFullyQualifiedCatalogItemToFactory(IProcessFactory processFactory, XName name)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Set only by CreateCatalogItem and null until then.
        /// </summary>
        public ICatalogTree CatalogTree { get; private set; }
    }

#pragma warning disable MEF002 // ExportCreators must used wrappers
    /// <summary>
    /// Orchestrates the process of exporting catalog item metadata and
    /// building catalog items.
    /// </summary>
    public abstract class DynamicCatalogItemExporter<T> : DynamicComposition where T : IDeserializedCatalogItemMetadata
    {
        /// <summary>
        /// Host used by LogError. Each call to UpdateMetadata or GetExportCreator overwrites it, so
        /// errors go to the host of the latest such call; before either call it is null and
        /// LogError drops messages.
        /// </summary>
        private ICompositionHost _host;
        /// <summary>
        /// Maps file path to item name string to that item's ExportInfo. A file's entry is replaced
        /// whenever the file is read again without a caught exception.
        /// </summary>
        private readonly IDictionary<string, IDictionary<string, ExportInfo>> _exportCache = new Dictionary<string, IDictionary<string, ExportInfo>>();

        /// <summary>
        /// Everything needed to publish one item: the id (the item name as a string), its MEF
        /// metadata, the deserialized object that Build later consumes, and a getter that creates
        /// the export value.
        /// </summary>
        private sealed class ExportInfo
        {
            public ExportInfo(string id, IDictionary<string, object> metadata, T deserializedCatalogItem, Type exportType)
            {
                Id = id;
                Metadata = metadata;
                DeserializedCatalogItem = deserializedCatalogItem;
                ExportType = exportType;
            }

            public string Id { get; }

            public IDictionary<string, object> Metadata { get; }

            public T DeserializedCatalogItem { get; }

            public Type ExportType { get; }

            public Func<object> ExportedValueGetter { get; set; }
        }

        /// <summary>
        /// Export value handed to the catalog; nothing is built until the catalog calls Build.
        /// </summary>
        private sealed class DynamicCatalogItemExport : ICatalogItemExport
        {
            private readonly DynamicCatalogItemExporter<T> _exporter;
            private readonly string _filePath;
            private readonly string _id;
            private readonly ICompositionHost _host;
            private readonly IDictionary<string, object> _metadata;
            private readonly ICatalog _catalog;

            public DynamicCatalogItemExport(
                DynamicCatalogItemExporter<T> exporter,
                string filePath,
                string id,
                IDictionary<string, object> metadata,
                ICompositionHost host)
            {
                _exporter = exporter;
                _filePath = filePath;
                _id = id;
                _metadata = metadata;
                _host = host;
                // The catalog is resolved once here and used to read sub item metadata in
                // IsRecomposable.
                _catalog = host.GetSharedExportedValue<ICatalog>();
            }

            public void Build(ICatalogItemBuilder builder)
            {
                try
                {
                    // A missing cache entry makes the file be deserialized again, for example when
                    // this export came from GetExportCreator without an earlier UpdateMetadata for
                    // the file. If that yields no items, Build returns without building anything.
                    if (!_exporter._exportCache.TryGetValue(_filePath, out var cachedItems))
                    {
                        cachedItems = _exporter.UpdateExportCache(_filePath, _host);

                        if (!cachedItems.Any())
                        {
                            return;
                        }
                    }

                    var catalogItemBuilder = new DynamicCatalogItemBuilder(builder, _host);
                    // The indexer requires that the cached set for this file still contains an
                    // item with this id.
                    _exporter.Build(catalogItemBuilder, cachedItems[_id].DeserializedCatalogItem);
                    Validate(catalogItemBuilder);
                }
                catch (CatalogItemBuilderException)
                {
                    // A builder exception is rethrown unchanged. The generic message is added only
                    // when nothing more specific, such as a Validate message, was already logged
                    // for this file.
                    DynamicCatalogBuilderErrorLogger.LogErrorIfNoErrorIsReported(
                          _filePath,
                          LocalizedStrings.DynamicCatalogBuilder_FailedToBuildCatalogItem,
                          _host);
                    throw;
                }
                catch (Exception e) when (e.ShouldExceptionBeCaught())
                {
                    DynamicCatalogBuilderErrorLogger.LogErrorIfNoErrorIsReported(
                           _filePath,
                           LocalizedStrings.DynamicCatalogBuilder_FailedToBuildCatalogItem,
                           _host);
                    // Other catchable exceptions are logged the same way and then wrapped, with
                    // the original exception as the inner exception.
                    throw new CatalogItemBuilderException("Failed to build catalog item", e);
                }
            }

            /// <summary>
            /// Every check runs before anything is thrown, so each mismatch gets its own message.
            /// The build fails when the tree's name differs from ExpandedItemName, when the first
            /// root's kind inner name differs from ExpandedKindName, or when nested content refers
            /// to a recomposable catalog item.
            /// </summary>
            private void Validate(DynamicCatalogItemBuilder builder)
            {
                var failed = false;

                // These are keys that DynamicCatalogMetadataCacheBuilder.BuildMefMetadata passes
                // to AddMetadataValue, as the string forms of the item and kind names.
                var expandedItemName = _metadata["ExpandedItemName"] as string;
                var expandedKindName = _metadata["ExpandedKindName"] as string;

                // The metadata string is converted back to XName before the comparison, so
                // "{ns}Item" matches an item with local name Item in namespace ns.
                if (builder.CatalogTree.CatalogItemName != (XName)expandedItemName)
                {
                    _exporter.LogError(_filePath, LocalizedStrings.DynamicCatalogBuilder_CatalogItemHasDifferentNameThenInMetadata);
                    failed = true;
                }

                // Only the first root is compared, and First throws when the tree has no roots.
                if (builder.CatalogTree.Roots.First().Kind.Name.InnerName != (XName)expandedKindName)
                {
                    _exporter.LogError(_filePath, LocalizedStrings.DynamicCatalogBuilder_CatalogItemKindDoesNotMatchWithMetadataKind);
                    failed = true;
                }

                // Skip(1) leaves out the tree itself, so only nested content is checked; content
                // without a parent or without a catalog item name is ignored.
                foreach (var subCatalogItem in builder.CatalogTree.SelfAndDescendantContent.Skip(1))
                {
                    if (subCatalogItem.Parent is not null && subCatalogItem.TryGetValue(FacadeSymbols.CatalogItemName, out XName subCatalogItemName) && IsRecomposable(subCatalogItemName))
                    {
                        _exporter.LogError(_filePath, LocalizedStrings.DynamicCatalogBuilder_RecomposableItemHasRecomposableSubCatalogItem);
                        failed = true;
                    }
                }

                if (failed)
                {
                    throw new CatalogItemBuilderException(LocalizedStrings.DynamicCatalogBuilder_FailedToBuildCatalogItem);
                }
            }

            private bool IsRecomposable(XName subCatalogName)
            {
                var subCatalogRecompositionMetadata = RecompositionMetadata.GetFrom(_catalog.GetMetadata(subCatalogName));
                // A null result from GetFrom counts as not recomposable.
                return subCatalogRecompositionMetadata is { IsRecomposable: true };
            }
        }

        /// <summary>
        /// Reads a file into item descriptions; it may yield any number of items, and each valid
        /// one becomes one export.
        /// </summary>
        protected abstract IEnumerable<T> Deserialize(string filePath);

        /// <summary>
        /// Fills the per-item metadata builder. It may throw CatalogItemBuilderException, whose
        /// message, if it has one, is logged for the file.
        /// </summary>
        protected abstract void AddMetadata(IDynamicCatalogMetadataBuilder builder, T deserializedCatalogItem);

        /// <summary>
        /// Builds the catalog item for one description through the wrapping builder; Validate then
        /// checks the result.
        /// </summary>
        protected abstract void Build(IDynamicCatalogItemBuilder builder, T deserializedCatalogItem);

        public override IEnumerable<Export> UpdateMetadata(string filePath, ICompositionHost compositionHost, IDynamicCompositionHost dynamicHost)
        {
            // The host is stored first so that errors logged while reading the file reach this
            // host.
            _host = compositionHost;
            var exportInfos = UpdateExportCache(filePath, compositionHost);
            return CreateExports(filePath, compositionHost, dynamicHost, exportInfos);
        }

        private IDictionary<string, ExportInfo> UpdateExportCache(string filePath, ICompositionHost compositionHost)
        {
            try
            {
                var deserializedCatalogItems = Deserialize(filePath);
                // The cache is written only when reading succeeds. A caught exception leaves any
                // older entry for the file in place and returns an empty set, so the file
                // publishes no exports.
                return _exportCache[filePath] = CreateExportInfo(filePath, deserializedCatalogItems, compositionHost);
            }
#pragma warning disable MEF001 // Exporters and ExportCreators must not throw
            catch (Exception e) when (e.ShouldExceptionBeCaught())
            {
                return new Dictionary<string, ExportInfo>();
            }
#pragma warning restore MEF001 // Exporters and ExportCreators must not throw
        }

        private IDictionary<string, ExportInfo> CreateExportInfo(
            string filePath,
            IEnumerable<T> deserializedCatalogItems,
            ICompositionHost compositionHost)
        {
            // Sorted by item name string, so the exports of one file come out in name order.
            IDictionary<string, ExportInfo> exportInfos = new SortedDictionary<string, ExportInfo>();
            foreach (var deserializedCatalogItem in deserializedCatalogItems)
            {
                string id;
                // Each item gets a new builder seeded with its own name, kind and access modifier.
                var builder = new DynamicCatalogMetadataCacheBuilder(compositionHost, deserializedCatalogItem, filePath);
                try
                {
                    AddMetadata(builder, deserializedCatalogItem);
                    // Checks every other cached file and the items already read from this file. A
                    // name already exported elsewhere rejects this item.
                    if (exportInfos.ContainsKey(builder.CatalogItemName.ToString()) || IsExported(builder.CatalogItemName, filePath))
                    {
                        LogError(filePath, LocalizedStrings.DynamicCatalogBuilder_DuplicateCatalogItemName);
                        throw new CatalogItemBuilderException();
                    }
                }
                catch (CatalogItemBuilderException e)
                {
                    // An exception without a message falls back to the generic message, which is
                    // added only if nothing was logged for the file yet; otherwise the exception's
                    // own message is logged. Either way only this item is skipped and the loop
                    // moves on to the next one.
                    if (string.IsNullOrEmpty(e.Message))
                    {
                        DynamicCatalogBuilderErrorLogger.LogErrorIfNoErrorIsReported(
                            filePath,
                            LocalizedStrings.DynamicCatalogBuilder_FailedToBuildMetadata,
                            compositionHost);
                    }
                    else
                    {
                        LogError(filePath, e.Message);
                    }
                    continue;
                }
                catch (Exception e) when (e.ShouldExceptionBeCaught())
                {
                    // Other catchable failures also skip only this item.
                    DynamicCatalogBuilderErrorLogger.LogErrorIfNoErrorIsReported(
                        filePath,
                        LocalizedStrings.DynamicCatalogBuilder_FailedToBuildMetadata,
                        compositionHost);
                    continue;
                }

                // id is declared inside the loop, so each getter lambda captures the id of its own
                // item.
                id = builder.CatalogItemName.ToString();

                // Reading MetadataCache here runs the builder's lazy validation if AddMetadata has
                // not already triggered it.
                var exportInfo = new ExportInfo(id, builder.MetadataCache, deserializedCatalogItem, typeof(ICatalogItemExport))
                {
                    ExportedValueGetter = () => GetExportCreator(filePath, id, builder.MetadataCache, compositionHost)
                };
                exportInfos.Add(exportInfo.Id, exportInfo);
            }

            return exportInfos;
        }

        private bool IsExported(XName catalogItemName, string filePath)
        {
            // The current file is excluded, so reading a file again does not clash with its own
            // earlier entries.
            return _exportCache.Any(i => i.Key != filePath && i.Value.ContainsKey(catalogItemName.ToString()));
        }

        private IEnumerable<Export> CreateExports(string filePath, ICompositionHost compositionHost, IDynamicCompositionHost dynamicHost, IDictionary<string, ExportInfo> exportInfos)
        {
            ICollection<Export> exports = new List<Export>(exportInfos.Count);
            foreach (var exportInfo in exportInfos)
            {
                exports.Add(CreateExport(filePath, exportInfo.Value, dynamicHost, compositionHost));
            }

            return exports;
        }

        private Export CreateExport(string filePath, ExportInfo exportInfo, IDynamicCompositionHost dynamicHost, ICompositionHost compositionHost)
        {
            // Each export is also recorded in the dynamic composition cache under this exporter's
            // type name, the file path and the item id, together with its metadata.
            dynamicHost.AddDynamicCompositionCacheExport(GetType().FullName, filePath, exportInfo.Id, exportInfo.ExportType.FullName, exportInfo.Metadata);

            // The value is produced lazily: the getter creates the DynamicCatalogItemExport only
            // when the export value is requested.
            return new Export(exportInfo.ExportType.FullName, exportInfo.Metadata, exportInfo.ExportedValueGetter);
        }

        public override object GetExportCreator(string filePath, string providerId, IDictionary<string, object> metadata, ICompositionHost host)
        {
            // Replaces the stored host, so later LogError calls from this exporter report to this
            // host.
            _host = host;
            
            return new DynamicCatalogItemExport(this, filePath, providerId, metadata, host);
        }

        /// <summary>
        /// Logs against the most recently stored host (see _host); nothing is logged while that
        /// host is null or disposed.
        /// </summary>
        protected void LogError(string filePath, string errorMessage)
        {
            DynamicCatalogBuilderErrorLogger.LogError(
                filePath,
                errorMessage,
                _host);
        }
    }
#pragma warning restore MEF002 // ExportCreators must used wrappers
}
