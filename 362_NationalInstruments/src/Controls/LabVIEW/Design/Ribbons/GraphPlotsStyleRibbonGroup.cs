/*
 * Shows and edits the style of the graph's selected plot: point shape and size, line width, dash
 * pattern, and the point, line, area and bar fill brushes. The Initialize methods read values from
 * GraphPlotsViewModel.SelectedItem into the selectors. The SelectionChanged handlers write the
 * user's choices back to that same plot view model. The shared _initializing flag is raised around
 * each programmatic resync so those handlers do not write the resynced values back. Weak
 * PropertyChanged listeners on the plot view models, and a subscription to the graph model's
 * SelectedPlot change, trigger the resyncs, while the dialog launcher wraps an EditPlotDialog in
 * an async transaction owned by this group.
 */
namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using System.Windows.Media;
    using System.Windows.Media.Animation;
    using System.Windows.Shapes;
    using NationalInstruments.Controls.LabVIEW.Design.Modeling;
    using NationalInstruments.Controls.LabVIEW.Design.PropertyEditing;
    using NationalInstruments.Controls.Rendering;
    using NationalInstruments.Core.Platform;
    using NationalInstruments.ShellControls;
    using NationalInstruments.ShellControls.Ribbon;
    using NationalInstruments.SourceModel.Modeling;
    using ActivateEventArgs = Divelements.SandRibbon.ActivateEventArgs;

    /// <summary>
    /// Interaction logic for GraphPlotsStyleRibbonGroup.Silverlight.xaml
    /// </summary>
    public partial class GraphPlotsStyleRibbonGroup : RibbonGroup, IAsyncTransactionCreator, IWeakEventListener
    {
        /// <summary>
        /// Set only through the GraphModel property so that its PropertyChanged subscription moves
        /// with it; it also supplies the TransactionManager and the plot that the edit dialog opens
        /// on.
        /// </summary>
        private GraphModelElement _graphModel;
        /// <summary>
        /// Starts true so that SelectionChanged events raised while InitializeComponent loads the
        /// selectors are not written to a plot; OnGraphPlotsViewModelChanged clears it once the
        /// selectors are in sync.
        /// </summary>
        private bool _initializing = true;
        /// <summary>
        /// Kept so that PlotDialogCloseHandler can read DialogOK from the dialog opened most
        /// recently.
        /// </summary>
        private EditPlotDialog _dlg;

        /// <summary>
        /// The last brush picked in each color picker; it is shown in the matching swatch and
        /// reaches the selected plot only when the matching Recent*_Activate handler runs.
        /// </summary>
        private Brush _recentPointFillBrush;
        private Brush _recentLineColorBrush;
        private Brush _recentAreaFillBrush;
        private Brush _recentBarFillBrush;

        /// <summary>
        /// Changing this property runs OnGraphPlotsViewModelChanged, which moves the plot listeners
        /// and resyncs the selectors.
        /// </summary>
        public static readonly DependencyProperty GraphPlotsViewModelProperty =
        DependencyProperty.Register("GraphPlotsViewModel", typeof(GraphPlotsViewModel), typeof(GraphPlotsStyleRibbonGroup), new PropertyMetadata(OnGraphPlotsViewModelChanged));

        public GraphPlotsStyleRibbonGroup(GraphModelElement graphModel, GraphPlotsViewModel graphPlotsVM)
        {
            // Assigned first so that the SelectedPlot subscription already exists when the view
            // model and selectors are set up.
            this.GraphModel = graphModel;
            DataContext = graphPlotsVM;
            InitializeComponent();
            _pointFillColorPicker.BrushPicked += new EventHandler<BrushEventArgs>(PointFillColorPicker_BrushPicked);
            _lineStrokeColorPicker.BrushPicked += new EventHandler<BrushEventArgs>(LineStrokeColorPicker_BrushPicked);
            _areaFillColorPicker.BrushPicked += new EventHandler<BrushEventArgs>(AreaFillColorPicker_BrushPicked);
            _barFillColorPicker.BrushPicked += new EventHandler<BrushEventArgs>(BarFillColorPicker_BrushPicked);

            // Setting the dependency property away from its null default runs
            // OnGraphPlotsViewModelChanged, which syncs the selectors and clears _initializing; it
            // must follow InitializeComponent because that callback uses the selectors.
            GraphPlotsViewModel = graphPlotsVM;
            PlotViewModel selectedPlotVM = GraphPlotsViewModel.SelectedItem as PlotViewModel;
            if (selectedPlotVM != null)
            {
                // The swatches start with the selected plot's current brushes; with no plot
                // selected they keep their markup values.
                _pointFillRect.Fill = selectedPlotVM.PointFill;
                _lineColorRect.Fill = selectedPlotVM.LineStroke;
                _areaFillRect.Fill = selectedPlotVM.AreaFill;
                _barFillRect.Fill = selectedPlotVM.BarFill;
            }
        }

        void BarFillColorPicker_BrushPicked(object sender, BrushEventArgs e)
        {
            // Only remembers and previews the brush; the plot itself changes later, in
            // RecentBarFill_Activate. The other three picker handlers follow the same pattern.
            _recentBarFillBrush = _barFillColorPicker.Brush;
            _barFillRect.Fill = _recentBarFillBrush;
        }

        void AreaFillColorPicker_BrushPicked(object sender, BrushEventArgs e)
        {
            _recentAreaFillBrush = _areaFillColorPicker.Brush;
            _areaFillRect.Fill = _recentAreaFillBrush;
        }

        void LineStrokeColorPicker_BrushPicked(object sender, BrushEventArgs e)
        {
            _recentLineColorBrush = _lineStrokeColorPicker.Brush;
            _lineColorRect.Fill = _recentLineColorBrush;
        }

        void PointFillColorPicker_BrushPicked(object sender, BrushEventArgs e)
        {
            _recentPointFillBrush = _pointFillColorPicker.Brush;
            _pointFillRect.Fill = _recentPointFillBrush;
        }

        private void InitializePointSizeSelector()
        {
            PlotViewModel selectedPlotVM = GraphPlotsViewModel.SelectedItem as PlotViewModel;
            if (selectedPlotVM != null)
            {
                Size ptSize = selectedPlotVM.PointSize;
                // Only Height is compared, and exactly: heights 4, 6 and 8 map to items 0, 1 and
                // 2, and any other height, for example a 10 by 10 point, falls to item 3.
                if (ptSize.Height == 4)
                {
                    _plotPointSizeSelector.SelectedIndex = 0;
                }
                else if (ptSize.Height == 6)
                {
                    _plotPointSizeSelector.SelectedIndex = 1;
                }
                else if (ptSize.Height == 8)
                {
                    _plotPointSizeSelector.SelectedIndex = 2;
                }
                else
                {
                    _plotPointSizeSelector.SelectedIndex = 3;
                }
            }
        }

        private void InitializePointGeometrySelector()
        {
            PlotViewModel selectedPlotVM = GraphPlotsViewModel.SelectedItem as PlotViewModel;
            if (selectedPlotVM != null)
            {
                Geometry ptGeom = selectedPlotVM.PointGeometry;
                // The order of the tests matters: a RectangleGeometry with RadiusX 0 is item 1,
                // any other RectangleGeometry (rounded corners) is item 2, and any geometry that
                // is neither an ellipse nor a rectangle is item 3.
                if (ptGeom is EllipseGeometry)
                {
                    _plotPointStyleSelector.SelectedIndex = 0;
                }
                else if (ptGeom is RectangleGeometry && (ptGeom as RectangleGeometry).RadiusX == 0)
                {
                    _plotPointStyleSelector.SelectedIndex = 1;
                }
                else if (ptGeom is RectangleGeometry)
                {
                    _plotPointStyleSelector.SelectedIndex = 2;
                }
                else
                {
                    _plotPointStyleSelector.SelectedIndex = 3;
                }
            }
        }

        private void InitializeLineWidthSelector()
        {
            PlotViewModel selectedPlotVM = GraphPlotsViewModel.SelectedItem as PlotViewModel;
            if (selectedPlotVM != null)
            {
                double lineWidth = selectedPlotVM.LineWidth;
                // Exact matches for widths 1, 2, 4 and 6 select items 0 to 3; any other width,
                // such as 3 or 1.5, leaves the current selection as it was.
                if (lineWidth == 1)
                {
                    _plotLineWidthSelector.SelectedIndex = 0;
                }
                else if (lineWidth == 2)
                {
                    _plotLineWidthSelector.SelectedIndex = 1;
                }
                else if (lineWidth == 4)
                {
                    _plotLineWidthSelector.SelectedIndex = 2;
                }
                else if (lineWidth == 6)
                {
                    _plotLineWidthSelector.SelectedIndex = 3;
                }
            }
        }

        /// <summary>
        /// The _initializing guard keeps programmatic selection changes from being written back to
        /// the plot. A change that empties the selection, or one made while no plot is selected,
        /// writes nothing.
        /// </summary>
        private void PointStyle_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            PlotViewModel selectedPlotVM = GraphPlotsViewModel.SelectedItem as PlotViewModel;
            // Only the first added item is used, and only when it is a Path; its Data geometry
            // becomes the plot's point geometry.
            Path ptPath = e.AddedItems.Count > 0 ? e.AddedItems[0] as Path : null;
            if (!_initializing && selectedPlotVM != null && ptPath != null)
            {
                selectedPlotVM.PointGeometry = ptPath.Data;
            }
        }

        private void PointSize_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            PlotViewModel selectedPlotVM = GraphPlotsViewModel.SelectedItem as PlotViewModel;
            if (!_initializing && selectedPlotVM != null)
            {
                // Reads the selector's current item rather than e.AddedItems; the selector's items
                // are Size values.
                selectedPlotVM.PointSize = (Size)_plotPointSizeSelector.SelectedItem;
            }
        }

        private void LineWidth_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            PlotViewModel selectedPlotVM = GraphPlotsViewModel.SelectedItem as PlotViewModel;
            if (!_initializing && selectedPlotVM != null)
            {
                // The selector's items are boxed double widths, so the width is read straight from
                // SelectedItem.
                selectedPlotVM.LineWidth = (double)_plotLineWidthSelector.SelectedItem;
            }
        }

        private void InitiazlizeLineStyleSelector()
        {
            PlotViewModel selectedPlotVM = GraphPlotsViewModel.SelectedItem as PlotViewModel;
            if (selectedPlotVM != null)
            {
                // The dash pattern comes from the first LinePlotRenderer inside a
                // PlotRendererGroup; a plot with another kind of renderer, or a group without a
                // line renderer, leaves the selector untouched.
                PlotRendererGroup rendererGroup = selectedPlotVM.Renderer as PlotRendererGroup;

                if (rendererGroup == null)
                {
                    return;
                }

                LinePlotRenderer renderer = rendererGroup.PlotRenderers.OfType<LinePlotRenderer>().FirstOrDefault();
                if (renderer == null)
                {
                    return;
                }
                
                var renderDashes = renderer.StrokeDashArray;
                if (ReferenceEquals(renderDashes, null))
                {
                    //renderer does not have a dash pattern, find the line in the combo box with no StrokeDashArray
                    _plotLineStyleSelector.SelectedItem = ((ItemsControl)_plotLineStyleSelector).Items.Cast<Line>().FirstOrDefault(l => ReferenceEquals(l.StrokeDashArray,null) || l.StrokeDashArray.Count == 0);
                }
                else
                {
                    // Dash arrays are compared element by element, so a renderer pattern of 2,2
                    // selects the item whose pattern is also 2,2 even though the two collections
                    // are different objects; when no item matches, the previous selection stays.
                    var select = ((ItemsControl)_plotLineStyleSelector).Items.Cast<Line>()
                        // we just need the ones with a dash style
                        .Where(l => !ReferenceEquals(l.StrokeDashArray, null))
                        // take the one where the dash is the same as the renderer
                        .FirstOrDefault(l => l.StrokeDashArray.SequenceEqual(renderDashes));
                        
                    if (!ReferenceEquals(select, null))
                    {
                        _plotLineStyleSelector.SelectedItem = select;
                    }
                }
            }
        }

        private void LineStyle_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            PlotViewModel selectedPlotVM = GraphPlotsViewModel.SelectedItem as PlotViewModel;
            Line line = e.AddedItems.Count > 0 ? e.AddedItems[0] as Line : null;
            if (!_initializing && selectedPlotVM != null && line != null)
            {
                // Passes the item's own StrokeDashArray, which is null for an item without a dash
                // pattern.
                selectedPlotVM.LineStrokeDashArray = line.StrokeDashArray;
            }
        }

        private void RibbonGroupLaunchDialog(object sender, EventArgs e)
        {
            FrameworkElement button = (FrameworkElement)sender;
            if (GraphModel != null)
            {
                // This group is passed as the transaction owner; CompleteTransaction checks that
                // ownership before ending the transaction.
                TransactionManager.BeginAsyncTransaction("Configuring axis options through ribbon", this);
                _dlg = new EditPlotDialog(GraphModel.SelectedPlot);
                // PlotDialogCloseHandler runs when the modal dialog closes and ends the
                // transaction opened above.
                _dlg.ShowModal(this, PlotDialogCloseHandler, GraphModel.SelectedPlot);
            }
        }

        private void PlotDialogCloseHandler(BaseWindow who, object userState)
        {
            // Any result other than OK ends the transaction with cancel set; OK ends it without
            // cancelling.
            if (!_dlg.DialogOK)
            {
                CompleteTransaction(true);
            }
            else
            {
                CompleteTransaction(false);
            }
        }

        public GraphPlotsViewModel GraphPlotsViewModel
        {
            get { return (GraphPlotsViewModel)GetValue(GraphPlotsViewModelProperty); }
            set { SetValue(GraphPlotsViewModelProperty, value); }
        }

        private static void OnGraphPlotsViewModelChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            GraphPlotsStyleRibbonGroup item = sender as GraphPlotsStyleRibbonGroup;
            // Raised before the listener and selector work so that the selector updates below are
            // not written back to a plot.
            item._initializing = true;
            // Keeps the bindings in the markup pointed at the new view model.
            item.DataContext = item.GraphPlotsViewModel;
            //Add a listener to each of the plot view models.
            GraphPlotsViewModel newVM = item.GraphPlotsViewModel;
            GraphPlotsViewModel oldVM = args.OldValue as GraphPlotsViewModel;

            if (oldVM != null)
            {          
                // Listeners on the old plots are removed so that their changes no longer resync
                // this group; String.Empty registers for every property name.
                foreach (PlotViewModel plotVM in oldVM.Collection)
                {
                    PropertyChangedEventManager.RemoveListener(plotVM, 
                        item, 
                        String.Empty);
                }
            }

            // Only plots in the collection at this moment get listeners here;
            // GraphModel_PropertyChanged also registers the plot that becomes selected.
            foreach (PlotViewModel plotVM in newVM.Collection)
            {
                PropertyChangedEventManager.AddListener(plotVM,
                    item,
                    String.Empty);
            }

            // Each Initialize method reads GraphPlotsViewModel.SelectedItem, so they run after the
            // property holds its new value.
            item.InitializePointGeometrySelector();
            item.InitiazlizeLineStyleSelector();
            item.InitializePointSizeSelector();
            item.InitializeLineWidthSelector();
            item._initializing = false;
        }

        public GraphModelElement GraphModel
        {
            get { return _graphModel; }
            set
            {
                // Skips the swap when the same model is assigned again, so the handler is not
                // attached twice.
                if (_graphModel != value)
                {
                    if (_graphModel != null)
                    {
                        _graphModel.PropertyChanged -= GraphModel_PropertyChanged;
                    }
                    _graphModel = value;
                    if (_graphModel != null)
                    {
                        _graphModel.PropertyChanged += GraphModel_PropertyChanged;
                    }
                }
            }
        }

        private void GraphModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SelectedPlot")
            {
                if (GraphModel != null && GraphModel.SelectedPlot != null)
                {
                    // The dialog launcher shows only while the graph has a selected plot.
                    ShowDialogLauncher = true;

                    PlotViewModel newVM = GraphPlotsViewModel.SelectedItem as PlotViewModel;

                    if (newVM != null)
                    {
                        // Removing before adding leaves a single registration when this plot
                        // already has a listener from OnGraphPlotsViewModelChanged.
                        PropertyChangedEventManager.RemoveListener(newVM,
                            this,
                            String.Empty);

                        PropertyChangedEventManager.AddListener(newVM,
                            this,
                            String.Empty);
                    }

                    // All four selectors are resynced for the newly selected plot while the guard
                    // is up.
                    _initializing = true;
                    InitiazlizeLineStyleSelector();
                    InitializePointSizeSelector();
                    InitializeLineWidthSelector();
                    InitializePointGeometrySelector();
                    _initializing = false;
                }
                else
                {
                    ShowDialogLauncher = false;
                }
            }
        }

        /// <summary>
        /// Ends the transaction only if this group is still its active owner, forwarding cancel to
        /// EndAsyncTransaction.
        /// </summary>
        public void CompleteTransaction(bool cancel)
        {
            ITransactionManager transManager = TransactionManager;
            if (transManager.ActiveTransactionOwner == this)
            {
                transManager.EndAsyncTransaction(this, cancel);
            }
        }

        public TransactionTransferPolicy NewTransactionStarting(IAsyncTransactionCreator newTransaction)
        {
            // The same policy is returned for every incoming transaction; newTransaction is not
            // inspected.
            return TransactionTransferPolicy.None;
        }

        public ITransactionManager TransactionManager
        {
            get
            {
                // Null while no graph model is set.
                return GraphModel == null ? null : GraphModel.TransactionManager;
            }
        }

        #region IWeakEventListener Members

        /// <summary>
        /// Resyncs only the selector tied to the changed property; other properties are ignored.
        /// Property change events are reported as handled.
        /// </summary>
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            bool result = false;
            if (managerType == typeof(PropertyChangedEventManager))
            {
                result = true;
                // Each selector resync reads GraphPlotsViewModel.SelectedItem, not sender, so a
                // change on a plot that is not selected still resyncs the selectors from the
                // selected plot.
                var ev = (PropertyChangedEventArgs)e;

                //Something changed about the plot view models let's update the ribbon accordingly.
                _initializing = true;

                switch (ev.PropertyName)
                {
                    case "PointSize":
                        InitializePointSizeSelector();
                        break;
                    case "LineStrokeDashArray":
                        InitiazlizeLineStyleSelector();
                        break;
                    case "PointGeometry":
                        InitializePointGeometrySelector();
                        break;
                    case "LineWidth":
                        InitializeLineWidthSelector();
                        break;
                    default:
                        break;
                }

                _initializing = false;
            }

            return result;
        }

        #endregion

        private void RecentBarFill_Activate(object sender, ActivateEventArgs e)
        {
            // Applies the brush remembered from the bar fill picker to the plot that is selected
            // when the button is activated; activating again reapplies the same brush.
            PlotViewModel selectedPlotVM = GraphPlotsViewModel.SelectedItem as PlotViewModel;
            if (selectedPlotVM != null)
            {
                selectedPlotVM.BarFill = _recentBarFillBrush;
            }
        }

        private void RecentAreaFill_Activate(object sender, ActivateEventArgs e)
        {
            PlotViewModel selectedPlotVM = GraphPlotsViewModel.SelectedItem as PlotViewModel;
            if (selectedPlotVM != null)
            {
                selectedPlotVM.AreaFill = _recentAreaFillBrush;
            }
        }

        private void RecentLineColor_Activate(object sender, ActivateEventArgs e)
        {
            PlotViewModel selectedPlotVM = GraphPlotsViewModel.SelectedItem as PlotViewModel;
            if (selectedPlotVM != null)
            {
                selectedPlotVM.LineStroke = _recentLineColorBrush;
            }
        }

        private void RecentPointFill_Activate(object sender, ActivateEventArgs e)
        {
            PlotViewModel selectedPlotVM = GraphPlotsViewModel.SelectedItem as PlotViewModel;
            if (selectedPlotVM != null)
            {
                selectedPlotVM.PointFill = _recentPointFillBrush;
            }
        }
    }
}
