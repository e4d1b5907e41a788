/*
 * Hosts a data element's viewer inside a document. The constructor builds a root grid with a
 * viewer grid in its last row. On each Loaded event the control asynchronously asks the editor
 * info's factory for a data view, places the view's visual in the viewer grid, and sets the root
 * grid's data context to the loaded value or to a factory-built view model. The viewer grid's
 * children show whether a view exists, and OnCleanup nulls the viewer grid to mark the control
 * unloaded. IsOutOfDate drives a warning alert and makes the next load rebuild the view.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows.Controls;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Design;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.Shell;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Document edit control that displays a data element.
    /// </summary>
    public class DataViewerView : DocumentEditControl, ICommandContentMergeStrategyProvider, IContainerEditControl
    {
        /// <summary>
        /// Stays false until the first load pass finishes, so only that pass forces the data
        /// element to load; later passes rely on RefreshAsync having done it.
        /// </summary>
        private bool _hasBeenLoaded;
        /// <summary>
        /// Passed as the alert category id of the out-of-date warning.
        /// </summary>
        private const string OutOfDateAlertCeipId = "DATA_CAPTURE_OUT_OF_DATE";
        private System.Windows.Controls.Grid _grid;
        private System.Windows.Controls.Grid _viewerGrid;
        /// <summary>
        /// Shared by UniqueIdPrefix and by the generated unique ids of the mode items in the view
        /// selector.
        /// </summary>
        private static readonly string _dataViewerViewUniqueIdPrefix = "NI.DataManagement:";
        /// <summary>
        /// Identifies the out-of-date warning so OnIsOutOfDateChanged can test for it and remove
        /// it.
        /// </summary>
        private static readonly Guid OutOfDateAlertId = new Guid("{A3614AD8-EFCD-41F1-9EB3-4B792639B640}");
        
        /// <summary>
        /// Unique ID prefix for commands.
        /// </summary>
        public static readonly string UniqueIdPrefix = $"{_dataViewerViewUniqueIdPrefix}DataViewerView";

        /// <summary>
        /// Default constructor
        /// </summary>
        public DataViewerView()
        {
            // Reset here and in OnUnloaded, so RefreshAsync skips rebuilding the view until a
            // Loaded pass has completed.
            IsCompletelyLoaded = false;
            // The grids must exist before Initialize, Loaded or any zoom call, since all of them
            // reach into _grid or _viewerGrid.
            this.InitializeView();
            this.Loaded += OnLoaded;
            Unloaded += OnUnloaded;
        }

        /// <inheritdoc />
        protected override void Initialize()
        {
            base.Initialize();
            // This context from the editor info is replaced once LoadItemEditorAsync sets the
            // value or view model.
            SetDataContext(this.EditorInfo.DataContext);
        }

        /// <summary>
        /// Gets or sets the mode of the view.
        /// </summary>
        public string Mode
        {
            get
            {
                // Null when no view exists yet or the view has no modes; the setter then does
                // nothing.
                return (this.CurrentView as IDataViewWithMode)?.CurrentMode;
            }
            set
            {
                var dataViewWithMode = this.CurrentView as IDataViewWithMode;
                if (dataViewWithMode != null)
                {
                    dataViewWithMode.CurrentMode = value;
                }
            }
        }

        /// <summary>
        /// Currently active view
        /// </summary>
        public IDataView CurrentView { get; set; }

        /// <inheritdoc />
        public override DesignerEditControl Designer
        { 
            get { return null; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the current data view is out of date.
        /// </summary>
        public bool IsOutOfDate
        {
            get
            {
                // Backed by IsOutOfDateProperty, so each change runs OnIsOutOfDateChanged and
                // updates the warning alert.
                return (bool)this.GetValue(IsOutOfDateProperty);
            }
            set
            {
                this.SetValue(IsOutOfDateProperty, value);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the current data view has been completely loaded.
        /// </summary>
        public bool IsCompletelyLoaded { get; private set; }

        void OnUnloaded(object sender, RoutedEventArgs e)
        {
            // While off-screen, a RefreshAsync call only reloads the data and leaves rebuilding
            // the view to the next Loaded pass.
            IsCompletelyLoaded = false;
        }

        /// <summary>
        /// Called on loaded
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="routedEventArgs">The routed event args</param>
        void OnLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            // The Loaded handler returns at once and does not await the load, which finishes
            // asynchronously.
            AsyncHelpers.IgnoreAwait(this.OnLoadedAsync(sender, routedEventArgs));
        }

        async Task OnLoadedAsync(object sender, RoutedEventArgs routedEventArgs)
        {
            await this.LoadItemEditorAsync();
            // Both flags are set whenever LoadItemEditorAsync returns, including its early returns
            // after a load error or after cleanup; an exception it does not catch leaves them
            // unchanged.
            IsCompletelyLoaded = true;
            this._hasBeenLoaded = true;
        }

        async Task LoadItemEditorAsync()
        {
            // The editor info must be of this generic type; any other type makes the next line
            // throw a NullReferenceException.
            var editInfo = this.EditorInfo as DataViewerDocumentEditControlInfo<DataViewerView>;
            var dataElement = editInfo.DataPaneItem.DataElement;
            try
            {
                // apply forced loading of the data element if necessary
                if (!this._hasBeenLoaded)
                {
                    // An ArgumentException or NIErrorException raised while loading closes the
                    // document, and only the NIErrorException passes its message on; other
                    // exceptions propagate.
                    await ForceLoadDataAsync(editInfo, dataElement);
                }
            }
            catch (ArgumentException)
            {
                CloseEditorOnError();
                return;
            }
            catch (Core.NIErrorException e)
            {
                CloseEditorOnError(e.Message);
                return;
            }

            // The viewer might have been unloaded when
            // awaiting for the factory to realize the output and
            // create a new viewer 
            if (IsUnloaded)
            {
                return;
            }

            // An existing view is kept and only command content is refreshed, unless the view was
            // marked out of date; in that case it is removed and rebuilt below.
            if (ContainsVisuals())
            {
                if (!this.IsOutOfDate)
                {
                    EditSite.RefreshCommandContent();
                    return;
                }

                _viewerGrid.Children.Clear();
            }

            IDataViewWithViewModelFactory viewModelFactory = editInfo.Factory as IDataViewWithViewModelFactory;
            // A view built while the item is still recording is marked out of date at once, so the
            // next load discards it and builds it again from newer data.
            this.IsOutOfDate = editInfo.DataPaneItem.IsRecording;

            IDataView view = editInfo.Factory.CreateDataView(dataElement.DataType, dataElement.GetNullFilteredDataElement());
            this.CurrentView = view;
            // The viewer grid is empty at this point, so the new visual becomes child 0, which
            // AddVisual and OnWindowZoomChanged address.
            this.AddVisual(view.View);

            if (viewModelFactory == null)
            {
                // Without a view-model factory the data value itself becomes the data context, so
                // DataViewModel is null unless that value implements IDataViewerViewModel.
                SetDataContext(await dataElement.GetNullFilteredDataElement().GetValueAsync());
            }
            else
            {
                var viewModel = viewModelFactory.CreateViewModel(EditSite, editInfo.DataPaneItem, view.View);
                SetDataContext(viewModel);

                if (viewModel is IViewModel viewModelView)
                {
                    RaiseEvent(new SelectionGroupChangedEventArgs(this, new[] { viewModelView }));
                }
            }

            // Forces command content to be rebuilt for the new view and data context.
            EditSite.RefreshCommandContent(RefreshCommandOption.ForceRefresh);

            // Mode is read after CurrentView has been replaced, so the logged mode belongs to the
            // new view.
            DataItemUsageDataLogging.OnDataViewerUsed(EditorInfo.Name, this.Mode, Host);
        }

        /// <summary>
        /// True only after OnCleanup has nulled the viewer grid; it is checked after awaits and
        /// before zooming because cleanup may have happened meanwhile.
        /// </summary>
        private bool IsUnloaded => _viewerGrid == null;

        private static async Task ForceLoadDataAsync(DataViewerDocumentEditControlInfo<DataViewerView> editInfo,
            IDataElement dataElement)
        {
            // Data is loaded unless the factory implements the preload preference and declines for
            // this element; the awaited value is discarded, so the call only loads the element and
            // raises its load exceptions here.
            var preload = editInfo.Factory as IDataViewerPreloadDataPreference;
            if (preload == null || preload.CanPreloadData(dataElement))
            {
                await dataElement.GetValueAsync();
            }
        }

        /// <summary>
        /// Shows the load error and then closes the whole document that hosts this editor.
        /// </summary>
        private void CloseEditorOnError(string message = null)
        {
            DataLoadHelper.ShowDataLoadError(message);
            Document.DocumentManager.CloseDocument(Document);
        }

        /// <summary>
        /// Tell the document to refresh the data it is displaying.
        /// </summary>
        /// <returns>A task that completes when the new data has been loaded</returns>
        public async Task RefreshAsync()
        {
            var editInfo = EditorInfo as DataViewerDocumentEditControlInfo<DataViewerView>;
            var dataElement = editInfo.DataPaneItem.DataElement;

            // Force the dataElement to load its data again.
            await ForceLoadDataAsync(editInfo, dataElement);
        
            // When the control is not completely loaded, only the data is reloaded here, and the
            // pending or next Loaded pass builds the view; exceptions from ForceLoadDataAsync are
            // not caught and reach the caller.
            if (IsCompletelyLoaded)
            {
                await LoadItemEditorAsync();
            }
        }

        /// <inheritdoc />
        public override void Activate()
        {
            base.Activate();
            // Only a data context that implements IDataViewerViewModel is activated; a raw data
            // value is skipped.
            if (this.DataViewModel != null)
            {
                this.DataViewModel.Activate();
            }
        }

        /// <inheritdoc />
        public override void CreateCommandContentForDocument(ICommandPresentationContext context, Document document)
        {
            using (ShellCommands.AddDocumentToolBarContent(context))
            {
                // Assumes Document is a DataViewerDocument and every editor info is
                // DataViewerDocumentEditControlInfo<DataViewerView>; otherwise the casts yield
                // null and the loops below throw.
                var dataViewerDocument = Document as DataViewerDocument;

                using (context.AddGroup(ShellToolBar.RightGroupCommand))
                {
                    // Builds the view selector combo box with one item per mode of each editor, or
                    // one item for an editor without modes. Example: one editor with two modes
                    // plus one editor without modes gives three items.
                    using (context.AddGroup(DataViewerDocumentCommands.ViewSelectorCommand, ComboBoxLayoutFactory.ForToolBar))
                    {
                        foreach (var editInfo in dataViewerDocument.AllEditorInfos)
                        {
                            IEnumerable<ModeInfo> modes = (editInfo as DataViewerDocumentEditControlInfo<DataViewerView>).Modes;

                            if (modes.Any())
                            {
                                foreach (ModeInfo mode in modes)
                                {
                                    // SetActiveDocumentEditor receives this tuple of editor info
                                    // and mode identifier when the item is chosen.
                                    var parameter = new Tuple<IDocumentEditControlInfo, string>(editInfo, mode.Identifier);
                                    var instance =
                                        new ShellRelayCommand(DataViewerDocumentCommands.SetActiveDocumentEditor,
                                            DataViewerDocumentCommands.CanSetActiveDocumentEditor)
                                            .SetParameter(parameter);

                                    instance.LabelTitle = mode.DisplayName;
                                    // Several items share one editor info, so each gets a
                                    // generated id with the shared prefix instead of the editor's
                                    // UniqueId.
                                    instance.UniqueId = CommandHelpers.CreateDynamicUniqueId(_dataViewerViewUniqueIdPrefix);

                                    context.Add(instance, ComboBoxItemFactory.ForConfigurationPane);
                                }
                            }
                            else
                            {
                                // The empty mode identifier marks an item that selects the editor
                                // without choosing a mode.
                                var parameter = new Tuple<IDocumentEditControlInfo, string>(editInfo,String.Empty);
                                var instance = 
                                    new ShellRelayCommand(DataViewerDocumentCommands.SetActiveDocumentEditor,
                                        DataViewerDocumentCommands.CanSetActiveDocumentEditor)
                                        .SetParameter(parameter);
                                instance.LabelTitle = editInfo.Name;
                                instance.UniqueId = editInfo.UniqueId;
                                context.Add(instance, ComboBoxItemFactory.ForConfigurationPane);
                            }
                        }
                    }
                }
            }

            // After the selector, the view model adds its own commands, and then the base content
            // follows.
            if (DataViewModel != null)
            {
                DataViewModel.CreateDocumentCommandContent(context);
            }
            base.CreateCommandContentForDocument(context, document);

            // Makes WPF re-query CanExecute so the new items show their current enabled state.
            CommandManager.InvalidateRequerySuggested();
        }

        /// <inheritdoc />
        protected override void OnCleanup()
        {
            this.Loaded -= OnLoaded;
            base.OnCleanup();
            // With the viewer grid null, IsUnloaded becomes true, which stops a load still
            // awaiting data and makes OnWindowZoomChanged return early.
            _viewerGrid = null;
        }

        /// <summary>
        /// Returns selection for this container.
        /// </summary>
        /// <param name="selection"></param>
        /// <returns></returns>
        public IEnumerable<IViewModel> FilterSelection(IEnumerable<IViewModel> selection)
        {
            // Passes the selection through unchanged.
            return selection;
        }

        /// <summary>
        /// Returns the merge strategy to be used when combining content from the designer and the contained data viewer.
        /// </summary>
        /// <param name="selection"></param>
        /// <param name="contentType"></param>
        /// <returns></returns>
        public CommandContentMergeStrategy GetMergeStrategy(IEnumerable<IViewModel> selection, string contentType)
        {
            // Prefers the contributed content whatever the selection or content type is.
            return CommandContentMergeStrategy.PreferContent;
        }

        /// <summary>
        /// Returns null.
        /// </summary>
        /// <param name="contentType"></param>
        /// <returns></returns>
        public IProvideCommandContent GetStaticCommandContentProvider(string contentType)
        {
            return null;
        }

        /// <summary>
        /// Gets the data viewer view model.
        /// </summary>
        public IDataViewerViewModel DataViewModel
        {
            // Null when the data context is a raw data value or any other object that does not
            // implement IDataViewerViewModel.
            get { return this._grid.DataContext as IDataViewerViewModel; }
        }

        /// <summary>
        /// Returns the current view.
        /// </summary>
        public object ActiveView
        {
            get { return this.CurrentView; }
        }

        /// <summary>
        /// Gets a value indicating whether current view can be printed.
        /// </summary>
        public override bool CanPrint
        {
            get
            {
                // Print relies on this check, since it dereferences CurrentView and its View
                // without testing them.
                return this.CurrentView != null && this.CurrentView.View != null && !this.CurrentView.View.IsEmpty;
            }
        }

        /// <summary>
        /// Prints the current view.
        /// </summary>
        public override void Print()
        {
            var viz = this.CurrentView.View;
            Rect bounds = DesignerSurfaceProperties.GetNeededBounds(viz.AsFrameworkElement);
            this.PrintVisual(viz.AsFrameworkElement, bounds);
        }

        static void OnIsOutOfDateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var view = (DataViewerView)d;
            var isOutOfDate = (bool)e.NewValue;
            // The alert is added only when the value turns true and no alert is present; in every
            // other case an existing alert is removed.
            var hasWarning = view.HasAlert(OutOfDateAlertId);

            if (isOutOfDate && !hasWarning)
            {
                view.AddAlert(ResourceHelpers.LoadImage(typeof(DataViewerView), "Resources/Warning_16x16.png"),
                    AlertCategory.Status,
                    NationalInstruments.DataManagement.Resources.LocalizedStrings.OutofDateNotification,
                    alertId: OutOfDateAlertId,
                    alertCategoryId: OutOfDateAlertCeipId,
                    alertCloseBehavior: AlertCloseBehavior.IgnoreClosable,
                    canAlwaysClear: true);
            }
            else if (hasWarning)
            { 
                view.RemoveAlert(OutOfDateAlertId);
            }
        }

        /// <summary>
        /// Defaults to false, and WPF calls OnIsOutOfDateChanged only when the value actually
        /// changes.
        /// </summary>
        public static readonly DependencyProperty IsOutOfDateProperty = DependencyProperty.Register("IsOutOfDate",
            typeof(bool), typeof(DataViewerView), new PropertyMetadata(false, OnIsOutOfDateChanged));

        #region InitializeComponent
        /// <summary>
        /// Builds the visual tree of the view.
        /// </summary>
        public void InitializeView()
        {
            this._grid = new System.Windows.Controls.Grid();
            this._grid.Name = "Root";
            this._grid.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            this._grid.Background = global::NationalInstruments.SourceModel.StockDiagramUIResources.RootDiagramBackgroundBrush;
            this._grid.Width = Double.NaN;

            var row1 = new System.Windows.Controls.RowDefinition();
            // Rows 0 and 1 size to their content, and row 2 takes the remaining space.
            row1.Height = new System.Windows.GridLength(1, System.Windows.GridUnitType.Auto);
            this._grid.RowDefinitions.Add(row1);

            var row2 = new System.Windows.Controls.RowDefinition();
            row2.Height = new System.Windows.GridLength(1, System.Windows.GridUnitType.Auto);
            this._grid.RowDefinitions.Add(row2);

            var row3 = new System.Windows.Controls.RowDefinition();
            row3.Height = new System.Windows.GridLength(1, System.Windows.GridUnitType.Star);
            this._grid.RowDefinitions.Add(row3);

            this._viewerGrid = new System.Windows.Controls.Grid();
            // Row index 2 is the star row, so the viewer fills whatever space the auto rows leave.
            _viewerGrid.SetValue(Grid.RowProperty, 2);
            this._grid.Children.Add(this._viewerGrid);
            this.Content = this._grid;
            _grid.UpdateLayout();

            // ZoomViewer executed from the viewer's visual bubbles up to this binding, which runs
            // Zoom.
            this.CommandBindings.Add(new System.Windows.Input.CommandBinding(ZoomViewer, (sender, args) => Zoom()));
        }

        public static readonly RoutedCommand ZoomViewer = new RoutedCommand("ZoomViewer", typeof(DataViewerView));

        protected override void OnWindowZoomChanged()
        {
            // Zoom is also triggered via command bindings. To not apply WindowZoom twice, only ZoomViewer is used to zoom
            if (IsUnloaded || !ContainsVisuals())
            {
                return;
            }
            // Targeting child 0 lets the routed command bubble to this control's binding, and the
            // guard above keeps Children[0] from throwing. Zoom ignores the WindowZoom parameter
            // and reads the property itself.
            ZoomViewer.Execute(WindowZoom, _viewerGrid.Children[0]);
        }

        private void Zoom()
        {
            // Each call replaces the previous transform, so zoom is absolute: a WindowZoom of 1.5
            // shows the viewer at 150% whatever the earlier value was. As a LayoutTransform it
            // changes the viewer's layout size as well as its rendering.
            ScaleTransform myScaleTransform = new ScaleTransform();
            myScaleTransform.ScaleX = WindowZoom;
            myScaleTransform.ScaleY = WindowZoom;
            _viewerGrid.LayoutTransform = myScaleTransform;
        }

        private bool ContainsVisuals()
        {
            // Throws once OnCleanup has nulled _viewerGrid, which is why callers test IsUnloaded
            // first.
            return this._viewerGrid.Children.Count > 0;
        }
        #endregion

        private void AddVisual(PlatformVisual visual)
        {
            // A NaN size lets the visual take its size from the viewer grid instead of keeping a
            // fixed size.
            visual.Height = float.NaN;
            visual.Width = float.NaN;

            this._viewerGrid.Children.Add(visual.AsFrameworkElement);
            // ZoomEnabled is true only if the routed command, starting from the new visual, finds
            // an enabled binding such as the one added in InitializeView.
            ZoomEnabled = ZoomViewer.CanExecute(null, _viewerGrid.Children[0] );
        }

        private void SetDataContext(object context)
        {
            // Set on the root grid so the viewer inherits it; DataViewModel reads it back from
            // here.
            _grid.DataContext = context;
        }
    }
}
