using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.Design;
using NationalInstruments.DataManagement.Resources;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using SourceModelElement = NationalInstruments.SourceModel.Element;
using Project = NationalInstruments.SourceModel.Envoys.Project;
using CultureInfo = System.Globalization.CultureInfo;

namespace NationalInstruments.Restricted.DataManagement.Design
{
    /// <summary>
    /// Represents the root of the DataPane tree.
    /// </summary>
    public class DataPaneRootItemViewModel : DataPaneItemViewModel
    {
        #region Fields and Constructors

        // The dictionaries make it fast to find things in the data pane when data items change, so that
        // no linear search over the tree is needed.
        private readonly Dictionary<Envoy, DataPaneItemViewModel> _envoyToViewModel = new Dictionary<Envoy, DataPaneItemViewModel>();
        /// <summary>
        /// Keyed by the group's source string; at most one source node exists per source, and it is
        /// removed once its last child goes.
        /// </summary>
        private readonly Dictionary<string, DataPaneSourceItemViewModel> _sourceToViewModel = new Dictionary<string, DataPaneSourceItemViewModel>();

        private DataPaneViewModel _dataPaneViewModel;
        /// <summary>
        /// Set when an item is added outside a sort pass; cleared only after the next committed
        /// transaction has re-sorted the tree.
        /// </summary>
        private bool _needSorting;

        private DataPaneItemViewModel _itemToHighlight;

        private string _dataPaneStatus;

        private string _dataPaneStatusHeader;

        internal Project Project { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataPaneRootItemViewModel" /> class.
        /// </summary>
        /// <param name="dataPaneViewModel">The view model for the data pane opened by the user.</param>
        /// <param name="dataEnvoy">The data envoy.</param>
        public DataPaneRootItemViewModel(DataPaneViewModel dataPaneViewModel, Envoy dataEnvoy)
            : base(dataEnvoy, null, dataPaneViewModel.Host)
        {
            _dataPaneViewModel = dataPaneViewModel;
            // The empty-pane message is driven only by this handler, so it reflects whether the
            // root has any top-level children.
            Children.CollectionChanged += Children_CollectionChanged;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the root item.
        /// </summary>
        /// <value>The root item.</value>
        public override DataPaneRootItemViewModel RootItem
        {
            get { return this; }
        }

        /// <summary>
        /// Gets the presentation configuration.
        /// </summary>
        /// <value>The presentation configuration.</value>
        public PresentationConfigurationSetting PresentationConfiguration
        {
            get { return _dataPaneViewModel.PresentationConfiguration; }
        }

        /// <summary>
        /// Gets the data pane status message header.
        /// </summary>
        /// <value>The data pane status message header.</value>
        public string DataPaneStatusHeader
        {
            get
            {
                return _dataPaneStatusHeader;
            }
            private set
            {
                _dataPaneStatusHeader = value;
                // The setter is private, so the status text changes only through this class (empty
                // pane or load error).
                OnPropertyChanged("DataPaneStatusHeader"); // No CSP Rule
            }
        }
        /// <summary>
        /// Gets the data pane status message.
        /// </summary>
        /// <value>The data pane status message.</value>
        public string DataPaneStatus
        {
            get
            {
                return _dataPaneStatus;
            }
            private set
            {
                _dataPaneStatus = value;
                OnPropertyChanged("DataPaneStatus"); // No CSP Rule
            }
        }

        private void Children_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // A load error message set earlier is replaced here on any later change to the root's
            // children, whether the tree fills or empties.
            if (Children.Any())
            {
                // We need to refresh the DataPaneStatus message for the cases where an empty DataPaneScopeViewModel
                // creates an empty data file, the file changes externally, or the data
                // was not loaded by the observer.
                DataPaneStatus = null;
                DataPaneStatusHeader = null;
            }
            else
            {
                DataPaneStatus = LocalizedStrings.EmptyDataWindowCaption;
                DataPaneStatusHeader = LocalizedStrings.EmptyDataWindowHeader;
            }
        }

        /// <summary>
        /// Gets the display name.
        /// </summary>
        /// <value>The display name.</value>
        /// <remarks />
        public override string DisplayName
        {
            get { return String.Empty; }
        }

        /// <summary>
        /// Gets the copy paste helper.
        /// </summary>
        /// <value>The copy paste helper.</value>
        public override IDataPaneItemCopyPasteService CopyPasteHelper
        {
            // Returns null when there is no data envoy or no service is registered.
            get { return DataEnvoy?.QueryService<IDataPaneItemCopyPasteService>().FirstOrDefault(); }
        }

        /// <summary>
        /// Gets the drag-and-drop helper.
        /// </summary>
        /// <value>The drag-and-drop helper.</value>
        public override IEnumerable<IProjectDragDropSupport> DragDropHelpers
        {
            get { return Enumerable.Empty<IProjectDragDropSupport>(); }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Deletes the children of this item in the view on the data pane.
        /// </summary>
        public override async Task DeleteItemAsync()
        {
            var childrenCount = Children.Count;
            // Usually there will only be one child - the scope item. So, iterating backwards likely takes the same amount of time as
            // iterating forwards. This way, we don't need to mutate a copied list, which would be allocations and CPU usage we don't need.
            for (var i = childrenCount - 1; i >= 0; i--)
            {
                // Source nodes are keyed by display name, so the lookup entry goes before the node
                // is deleted to keep the map in step with the tree.
                _sourceToViewModel.Remove(Children[i].DisplayName);

                await Children[i].DeleteItemAsync();
            }
        }

        /// <summary>
        /// Loads the data for this item.
        /// </summary>
        public override void LoadData(Action<bool> whileLoaded)
        {
            // The root has nothing to load itself; the callback is told at once that loading
            // succeeded.
            whileLoaded(true);
        }

        /// <summary>
        /// Signals the data pane that the data pane is loaded and is ready to display data-related messages.
        /// Intended to be called by the viewmodel after the control is loaded.
        /// </summary>
        public void StartListening()
        {
            // The observer is a shared export, so the same instance must be used here and in
            // StopListening for the handlers to be removed.
            var observer = Host.GetSharedExportedValue<DataPaneObserver>();

            observer.DataItemAdded += Observer_DataItemAdded;
            observer.DataItemRemoved += Observer_DataItemRemoved;
            observer.DataLoaded += Observer_DataLoaded;
            observer.TransactionCommitted += Observer_TransactionCommitted;
            observer.ErrorLoadingData += Observer_ErrorLoadingData;

            // Repopulate reads from Project, so it must be set before the call below.
            Project = Host.GetSharedExportedValue<IDocumentManager>().ActiveProject;

            // Update DataPane content in case data modification via programmatic API has occured before
            // the observer was subscribed to model changed events, e.g. when there are measurements loaded.
            Repopulate();

            // Repopulate above may clear the status through the children handler; this check runs
            // afterwards so the error message is the one left showing.
            if (DataEnvoy?.GetReferencedFileService().LastLoadException != null)
            {
                // The observer won't fire events for a load error until enough time has passed, so we need to show this
                // message manually here.
                ShowLoadErrorMessage(DataEnvoy.GetFilePath());
            }
        }

        /// <summary>
        /// Signals the data pane that the data pane should stop listening for new data items.
        /// </summary>
        public void StopListening()
        {
            var observer = Host.GetSharedExportedValue<DataPaneObserver>();

            observer.DataItemAdded -= Observer_DataItemAdded;
            observer.DataItemRemoved -= Observer_DataItemRemoved;
            observer.DataLoaded -= Observer_DataLoaded;
            observer.TransactionCommitted -= Observer_TransactionCommitted;
            observer.ErrorLoadingData -= Observer_ErrorLoadingData;

            // Logging runs before Project is cleared because it takes the project as its argument.
            DataItemUsageDataLogging.OnProjectClose(Project);

            Project = null;

            _itemToHighlight = null;
            _dataPaneViewModel = null;
            _envoyToViewModel.Clear();
            _sourceToViewModel.Clear();
            // Clearing children raises the change handler, which sets the empty-pane message one
            // last time.
            Children.Clear();
            // After this the instance cannot be started again without a new host.
            Host = null;
        }

        private void Observer_ErrorLoadingData(object sender, DataEventArgs e)
        {
            var indexFilePath = e.DataEnvoy.GetFilePath();
            ShowLoadErrorMessage(indexFilePath);
        }

        /// <summary>
        /// A null path is formatted into the message as empty text.
        /// </summary>
        private void ShowLoadErrorMessage(string? indexFilePath)
        {
            DataPaneStatus = String.Format(CultureInfo.CurrentCulture, DataCaptureStrings.ErrorLoadingDataIndexFile, indexFilePath);
            DataPaneStatusHeader = DataCaptureStrings.ErrorLoadingDataIndexFileHeader;
        }

        /// <summary>
        /// Respond to a group of data that has just been loaded and available for access.
        /// </summary>
        private void Observer_DataLoaded(object? sender, DataEventArgs e)
        {
            // Only the pane's own data envoy is expected; in release builds any source still
            // triggers a rebuild.
            Debug.Assert(e.DataEnvoy == DataEnvoy, "Unexpected event source");

            Repopulate();
        }

        /// <summary>
        /// Handler for the DataItemAdded event, which will occur when new UI-visible data items are created or loaded.
        /// </summary>
        private void Observer_DataItemAdded(object? sender, DataEventArgs e)
        {
            // Because necessary sorting info (like the timestamp) is not available when the data item
            // added event is fired, the sorting needs to be delayed till the transaction is committed.
            AddDataItem(e.DataEnvoy, true);
            _needSorting = true;
        }

        /// <summary>
        /// Handler for the DataItemRemoved event, which will occur when a previously existing data item is removed from the data file.
        /// </summary>
        private void Observer_DataItemRemoved(object? sender, DataEventArgs e)
        {
            RemoveDataItem(e.DataEnvoy);
        }

        /// <summary>
        /// Reads the data file and updates the data pane viewmodel collection to ensure it's in sync with data items in the data file.
        /// Should be called when the data file is updated or a new data file is loaded.
        /// </summary>
        internal void Repopulate()
        {
            // Rebuilds from scratch: the tree and both lookup maps are emptied together so no
            // stale envoy or source entry survives.
            DataEnvoy = Project.GetDataIndexEnvoy();
            Children.Clear();
            _envoyToViewModel.Clear();
            _sourceToViewModel.Clear();

            var dataScope = Project.GetDataScope();

            if (dataScope != null)
            {
                // Items owned directly by the scope are found through this entry, so they attach
                // to the root.
                _envoyToViewModel[dataScope] = this;

                var dataItemEnvoys = Project.GetDataPaneEnvoys();
                foreach (var item in dataItemEnvoys)
                {
                    // Items are added without highlight during a rebuild so that loading many
                    // items does not flash each one.
                    AddDataItem(item, false);
                }

                // Sorting runs once after all items are added instead of on every insert.
                SortItems();
            }
        }

        /// <summary>
        /// Checks whether the given <see cref="IExportData"/> can export the item.
        /// </summary>
        /// <param name="exporter">An exporter to use to export the item.</param>
        /// <returns>
        ///     <c>true</c> if the item can be exported by the given exporter; otherwise, <c>false</c>.
        /// </returns>
        public override bool CanExport(IExportData exporter)
        {
            return false;
        }

        /// <summary>
        /// Asynchronously writes items in the subtree into a file.
        /// </summary>
        /// <param name="exportLocation">The path for the exported output file proposed by the export manager.</param>
        /// <param name="exporter">An exporter to use to export the item.</param>
        /// <param name="token">
        ///     <para>Indicates whether to cancel the export operation or not.</para>
        ///     <para>
        ///     <see cref="CancellationToken"/> that allows the export operation to listen for cancellation requests.</para>
        /// </param>
        public override Task OnExportAsync(string exportLocation, IExportData exporter, CancellationToken token)
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// Breadth-first walk: every child of the root is yielded, and a node's children are queued
        /// only when the predicate accepts it (a null predicate visits all).
        /// </summary>
        public IEnumerable<DataPaneItemViewModel> GetAllDataUIItems(Predicate<DataPaneItemViewModel> visitComponentsPredicate = null)
        {
            var q = new Queue<DataPaneItemViewModel>(100);

            foreach (var item in Children)
            {
                q.Enqueue(item);
            }

            while (q.Count > 0)
            {
                var component = q.Dequeue();

                yield return component;

                // A node rejected by the predicate is still yielded; only its subtree is skipped.
                if (visitComponentsPredicate == null || visitComponentsPredicate(component))
                {
                    foreach (var c in component.Children)
                    {
                        q.Enqueue(c);
                    }
                }
            }
        }

        private void RemoveDataItem(Envoy envoy)
        {
            // Unknown envoys are ignored, so removing an item twice does nothing.
            if (_envoyToViewModel.TryGetValue(envoy, out var item))
            {
                _envoyToViewModel.Remove(envoy);
                var parent = item.Parent;
                parent.Children.Remove(item);

                // A source node is dropped once empty so grouping never shows an empty source.
                if (parent is DataPaneSourceItemViewModel sourceItem &&
                    !sourceItem.Children.Any())
                {
                    sourceItem.Parent!.Children.Remove(sourceItem);
                    // The envoy's own map entry was already removed above, so the
                    // envoy-to-view-model map no longer holds the removed item.
                    _sourceToViewModel.Remove(sourceItem.DisplayName);
                }
            }
        }

        private void AddDataItem(Envoy envoy, bool showHighlight)
        {
            // Only data pane items are shown, and the root itself is never added as a child.
            if (!envoy.IsAnyDataPaneItem() ||
                envoy.IsDataPaneRootItem())
            {
                return;
            }

            DataPaneSourceItemViewModel? sourceItem = null;

            // With grouping on, group items hang under a shared source node created on first use;
            // everything else hangs under its owner's view model.
            if (PresentationConfiguration.GroupBySource && envoy.IsDataPaneGroupItem())
            {
                var dataGroupSource = ((TDMSGroupProjectItemDefinition)envoy.ReferenceDefinition).Source;

                if (!_sourceToViewModel.TryGetValue(dataGroupSource, out sourceItem))
                {
                    sourceItem = new DataPaneSourceItemViewModel(dataGroupSource, this, Host);
                    _sourceToViewModel[dataGroupSource] = sourceItem;
                    Children.Add(sourceItem);
                }
            }

            DataPaneItemViewModel? parent;

            if (sourceItem is not null)
            {
                parent = sourceItem;
            }
            else
            {
                var scope = ((SourceModelElement)envoy).Owner as Envoy;

                // An owner that is a root item is skipped one level up, so its items attach to
                // whatever owns it.
                if (scope.IsDataPaneRootItem())
                    scope = (scope as SourceModelElement)?.Owner as Envoy;
                // The parent must already be in the map; items arriving before their parent are
                // logged and dropped, not queued.
                if (scope is null || !_envoyToViewModel.TryGetValue(scope, out parent))
                {
                    Log.ReportError(3166215956u, "unexpected lack of parent");
                    return;
                }
            }

            var item = new DataPaneItemViewModel(envoy, parent, Host);
            _envoyToViewModel[envoy] = item;
            parent.Children.Add(item);

            // The highlight is posted at background priority so it is set after the tree has had a
            // chance to create the item's container.
            if (showHighlight)
            {
                // Run it on the UI thread to ensure the control is completely loaded
                Host.BeginInvoke(AsyncTaskPriority.Background,
                    () => { ItemToHighlight = item; },
                    "AddDataItem");   // No CSP Rule
            }
        }
        #endregion

        /// <summary>
        /// Gets the context menu items.
        /// </summary>
        /// <value>The context menu items.</value>
        public override IEnumerable<ShellCommandInstance> ContextMenuItems
        {
            get
            {
                return new List<ShellCommandInstance>
                {
                    new ShellCommandInstance(DataPaneViewModel.ImportDataContextMenuCommand,_dataPaneViewModel),
                    BuildBasicCommand(CommandHelpers.SeparatorItem),
                    new ShellCommandInstance(DataPaneViewModel.GroupContextMenuCommand,_dataPaneViewModel),
                    BuildBasicCommand(CommandHelpers.SeparatorItem),
                    new ShellCommandInstance(DataPaneViewModel.SortOldToNewCommand,_dataPaneViewModel),
                    new ShellCommandInstance(DataPaneViewModel.SortNewToOldCommand,_dataPaneViewModel),
                    new ShellCommandInstance(DataPaneViewModel.SortAToZCommand,_dataPaneViewModel),
                    new ShellCommandInstance(DataPaneViewModel.SortZToACommand,_dataPaneViewModel)
                };
            }
        }

        public void SortItems()
        {
            SortUsingSetting(PresentationConfiguration);
        }

        /// <summary>
        /// Respond to the model transaction committed event. Items added during
        /// the transaction are sorted here, once their sorting info is available.
        /// </summary>
        private void Observer_TransactionCommitted(object? sender, TransactionEventArgs e)
        {
            // Items added by this transaction now carry their sorting info, such as timestamps, so
            // one sort covers them all.
            if (_needSorting)
            {
                SortItems();
                _needSorting = false;
            }
        }

        internal DataPaneItemViewModel ItemToHighlight
        {
            get { return _itemToHighlight; }
            set
            {
                // Setting the same item again raises no notification.
                if (!ReferenceEquals(_itemToHighlight, value))
                {
                    _itemToHighlight = value;

                    // Clearing to null raises no notification, so listeners react only when an
                    // item is set.
                    if (_itemToHighlight != null)
                    {
                        // There might be many changes to the data pane, but we should only highlight one
                        OnPropertyChanged("ItemToHighlight"); // No CSP Rule
                    }
                }
            }
        }
    }
}
