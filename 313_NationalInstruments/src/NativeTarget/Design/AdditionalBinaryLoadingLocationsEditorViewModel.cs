/*
 * Keeps an editable collection of path items in two-way sync with the model's
 * `AdditionalBinaryLoadingLocations` string list. The constructor registers as a model observer
 * and builds the items from the model. A header edit, add, remove or move writes the full header
 * list back in one transaction. A model change rebuilds the items only when their headers differ
 * from the model list, so the editor's own writes come back as no-ops. `RemoveObservers` detaches
 * the item, collection and model handlers.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.NativeTarget.SourceModel;
using NationalInstruments.NativeTarget.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.NativeTarget.Design
{
    internal class AdditionalBinaryLoadingLocationsEditorViewModel : ViewModelBase, IModelObserver
    {
        /// <summary>
        /// New rows start with an empty path, which the item does not mark as an error.
        /// </summary>
        private static readonly string _defaultPathItemValue = string.Empty;
        private NativeApplicationComponentSubtypeProperties _applicationProperties;
        private ObservableCollection<AdditionalBinaryLoadingLocationsItem> _editorItems;
        /// <summary>
        /// Set by `StartDrag` and read by `DragDropped` as the source index of the move.
        /// </summary>
        private int _draggingItemIndex;

        public AdditionalBinaryLoadingLocationsEditorViewModel(
            NativeApplicationComponentSubtypeProperties applicationProperties)
        {
            Verifier.VerifyArgumentIsNotNull(applicationProperties, nameof(applicationProperties));

            _applicationProperties = applicationProperties;
            _applicationProperties.AddObserver(this);
            SynchronizePathItemsFromModel();
        }

        public ObservableCollection<AdditionalBinaryLoadingLocationsItem> EditorItems
        {
            get => _editorItems;
            private set
            {
                _editorItems = value;
                NotifyPropertyChanged(nameof(EditorItems));
            }
        }

        public void RemoveObservers()
        {
            if (EditorItems != null)
            {
                foreach (var item in EditorItems)
                {
                    item.PropertyChanged -= OnEditorItemPropertyChanged;
                }

                EditorItems.CollectionChanged -= OnEditorItemsCollectionChanged;
            }

            _applicationProperties?.RemoveObserver(this);
        }

        public override void BindToView(PlatformVisual view)
        {
            base.BindToView(view);
            view.DataContext = this;
        }

        public void DeleteDirectory(object currentItem)
        {
            // `RemoveAt` raises a Remove change, which writes the shorter list to the model. The
            // handler is detached even when the item was not found in the collection.
            if (currentItem is AdditionalBinaryLoadingLocationsItem item)
            {
                // 1. Delete the row from the grid
                var index = EditorItems.IndexOf(item);
                if (index >= 0)
                {
                    EditorItems.RemoveAt(index);
                }

                // 2. Remove observer from property changed for the items
                item.PropertyChanged -= OnEditorItemPropertyChanged;
            }
        }

        public AdditionalBinaryLoadingLocationsItem? AddDirectory()
        {
            // The new item's index is the current count, its position at the end. The handler is
            // attached before `Add`, and `Add` itself writes the list to the model at once,
            // including the empty path.
            var newItem = new AdditionalBinaryLoadingLocationsItem(_defaultPathItemValue, EditorItems.Count);
            newItem.PropertyChanged += OnEditorItemPropertyChanged;
            EditorItems.Add(newItem);
            return EditorItems.Last();
        }

        public async Task BrowseAndSetPathAsync(object currentItem, DocumentEditSite site)
        {
            // The folder dialog comes from the storage manager of the project that owns the
            // component being configured.
            IStorageManager storageManager = _applicationProperties.GetOwningComponentDefinitionEnvoy().Project
                .StorageManager;

            var currentDirectory = ((AdditionalBinaryLoadingLocationsItem)currentItem).Header;
            // Asks for one folder and opens the dialog at the row's current path.
            PromptForStorageNameOptions options = new PromptForStorageNameOptions(null)
            {
                Title = LocalizedStrings.AdditionalBinaryLoadingLocationsEditorControl_DirectoryBrowserTitle,
                OpenStream = PromptForStorageNameOptions.OpenStreamOption.AsReadOnly,
                MultiSelect = false,
                PromptForOpen = true,
                AllowImport = true,
                InitialDirectory = currentDirectory,
                FolderSelectionMode = true,
            };

            // this line magically gives us a modal experience
            using (site.SetBusy())
            {
                // Turns the callback-based prompt into an awaitable task. An exception passed to
                // the callback is rethrown at the `await` below.
                var promptComplete = new TaskCompletionSource<System.Collections.Generic.IEnumerable<FileStreamInfo>>();
                try
                {
                    storageManager.PromptForStorageName(options, site.Host.Dispatcher, delegate(System.Collections.Generic.IEnumerable<FileStreamInfo> localFileInfos, Exception exception)
                    {
                        if (exception != null)
                        {
                            promptComplete.SetException(exception);
                            return;
                        }

                        promptComplete.SetResult(localFileInfos);
                    });
                }
                catch (ArgumentException)
                {
                    // this gets thrown when the FileStreamInfo StorageName is not set in the option.
                    // This dialog is for selection of a directory path and we do not set it.
                    return;
                }

                // The edit site stays busy until the prompt completes.
                var fileStreamInfos = await promptComplete.Task;

                // An empty result leaves the path unchanged. Otherwise exactly one entry is
                // expected, since `Single` throws on more.
                if (fileStreamInfos.Any())
                {
                    var filePath = fileStreamInfos.Single().StorageName;
                    SetDirectory(currentItem, filePath);
                }
            }
        }

        public void StartDrag(int draggingItemIndex)
        {
            _draggingItemIndex = draggingItemIndex;
        }

        public void DragDropped(int dropIndex)
        {
            // `Move` raises a Move change that writes the new order to the model. For example,
            // [A,B,C] with `StartDrag(2)` and `DragDropped(0)` becomes [C,A,B].
            EditorItems.Move(_draggingItemIndex, dropIndex);
        }

        public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // After the editor's own write the headers equal the model list, so no rebuild happens
            // and the existing item instances are kept.
            if (propertyName == nameof(NativeApplicationComponentSubtypeProperties.AdditionalBinaryLoadingLocations) &&
                EditorItemsOutOfSyncWithModel())
            {
                SynchronizePathItemsFromModel();
            }
        }

        public void ComponentAdded(
            Element owner,
            Element newComponent,
            int insertedAtIndex,
            TransactionItem transactionItem)
        {
        }

        public void ComponentRemoved(
            Element owner,
            Element oldComponent,
            TransactionItem transactionItem)
        {
        }

        public bool ModelDetached(Element modelElement) => true;

        /// <summary>
        /// A selection that is not a path item is ignored. Setting `Header` triggers the write to
        /// the model through the item handler.
        /// </summary>
        private void SetDirectory(object? selection, string path)
        {
            if (selection is AdditionalBinaryLoadingLocationsItem item)
            {
                item.Header = path;
            }
        }

        private void OnEditorItemsCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            // Only Move (with new items), Remove and Add are written back. Replace and Reset
            // changes are not.
            var hasItemsMoved = e.NewItems != null &&
                                e.Action == NotifyCollectionChangedAction.Move;
            var hasItemsRemoved = e.Action == NotifyCollectionChangedAction.Remove;
            var hasItemsAdded = e.Action == NotifyCollectionChangedAction.Add;

            if (hasItemsMoved || hasItemsRemoved || hasItemsAdded)
            {
                SynchronizePathItemsToModel();
            }
        }

        private void OnEditorItemPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            // Changes to `Index` or `PathHasError` do not reach the model.
            if (sender is AdditionalBinaryLoadingLocationsItem && e.PropertyName == nameof(AdditionalBinaryLoadingLocationsItem.Header))
            {
                SynchronizePathItemsToModel();
            }
        }

        private void SynchronizePathItemsToModel()
        {
            // Replaces the whole model list in one transaction with the headers in their current
            // order, empty headers included.
            using (var transaction = _applicationProperties.TransactionManager.BeginTransaction(
                       "Synchronize additional library path to model",
                       TransactionPurpose.Other))
            {
                _applicationProperties.AdditionalBinaryLoadingLocations =
                    EditorItems.Select(item => item.Header).ToList();
                transaction.Commit();
            }
        }

        private void SynchronizePathItemsFromModel()
        {
            // Handlers on the old items and collection are detached first, so the replaced items
            // no longer write to the model.
            if (EditorItems != null)
            {
                foreach (var item in EditorItems)
                {
                    item.PropertyChanged -= OnEditorItemPropertyChanged;
                }

                EditorItems.CollectionChanged -= OnEditorItemsCollectionChanged;
            }

            // The counter is captured by the lambda and advances as the collection constructor
            // enumerates. For example, model ["a","b"] yields items ("a",0) and ("b",1).
            var index = 0;
            EditorItems = new ObservableCollection<AdditionalBinaryLoadingLocationsItem>(
                _applicationProperties.AdditionalBinaryLoadingLocations.Select(path =>
        {
            var newItem = new AdditionalBinaryLoadingLocationsItem(path, index);
            newItem.PropertyChanged += OnEditorItemPropertyChanged;
            index++;
            return newItem;
        }));

            // Subscribed only after the collection is built, so filling it from the model does not
            // write back.
            EditorItems.CollectionChanged += OnEditorItemsCollectionChanged;
        }

        /// <summary>
        /// Compares headers to the model paths in order, so a pure reordering also counts as out of
        /// sync.
        /// </summary>
        private bool EditorItemsOutOfSyncWithModel() =>
            !EditorItems.Select(item => item.Header)
                .SequenceEqual(_applicationProperties.AdditionalBinaryLoadingLocations);
    }
}
