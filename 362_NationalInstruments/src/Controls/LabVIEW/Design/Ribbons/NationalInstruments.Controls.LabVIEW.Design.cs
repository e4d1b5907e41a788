/*
 * Supplies ribbon groups, style settings and show/hide settings to the designer for graphs, grids,
 * groupers and hyperlinks. Each type carries an export attribute naming the model and view types
 * it serves. For a selection, the content providers look at the selected items, build view models
 * over the selected element's model and hand back ribbon groups bound to those view models. Graph
 * and grid groups are cached in instance fields, so later selections rebind the same controls
 * rather than creating new ones. The style and show/hide providers only return fixed tables built
 * once in static fields.
 */
using System.Linq;
using NationalInstruments.LabVIEW.VI.SourceModel;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons {
    /// <summary>
    /// Ribbon content for the <see cref="T:NationalInstruments.Controls.LabVIEW.Design.Graph"/>.
    /// </summary>
    [NationalInstruments.SourceModel.Shell.ExportProvideRibbonContent(typeof(NationalInstruments.SourceModel.Modeling.Proxy.XamlElement), typeof(Graph))]
    public class GraphRibbonContent : NationalInstruments.SourceModel.Shell.IProvideRibbonContent {
        /// <summary>
        /// Builds the graph ribbon only when the selection holds exactly one Graph view, so zero
        /// graphs or two or more give null. Each of the fourteen ribbon groups is created on the
        /// first such call and only rebound with the new model and view models on later calls, so
        /// the same control instances are returned each time.
        /// </summary>
        public System.Collections.Generic.IEnumerable<System.Windows.Controls.Control> CreateRibbonContent(System.Collections.Generic.IEnumerable<NationalInstruments.SourceModel.Shell.IDesignerItem> elements) {
            // A deferred LINQ query, so Count() and First() below each enumerate the selection
            // again.
            System.Collections.Generic.IEnumerable<Graph> graphs = elements.Select(item => item.View).OfType<Graph>();
            if (graphs.Count() == 1) {
                Graph graph = graphs.First();
                // The explicit cast throws InvalidCastException if the model found for the view is
                // some other non-null type.
                NationalInstruments.Controls.LabVIEW.Design.Modeling.GraphModelElement graphModel = ((NationalInstruments.Controls.LabVIEW.Design.Modeling.GraphModelElement)(NationalInstruments.SourceModel.Designer.DesignerNodeHelpers.GetModelForVisual(graph)));
                GraphAxesViewModel axesVM = new GraphAxesViewModel(graphModel);
                // The plots view model also takes the axes view model, so both are built over the
                // same graph model for this call.
                GraphPlotsViewModel plotsVM = new GraphPlotsViewModel(graphModel, axesVM);
                GraphCursorsViewModel cursorsVM = new GraphCursorsViewModel(graphModel);
                GraphViewModelWrapper graphWrapper = new GraphViewModelWrapper(axesVM);
                // Set up the ribbon controls
                if (_graphAxesConfigureGroup == null) {
                    // Created with the model, then given the axes view model as DataContext. A
                    // reused group gets both replaced, so it never keeps bindings from the
                    // previously selected graph.
                    _graphAxesConfigureGroup = new GraphAxesConfigureRibbonGroup(graphModel);
                }
                else {
                    _graphAxesConfigureGroup.GraphModel = graphModel;
                }
                _graphAxesConfigureGroup.DataContext = axesVM;
                if (_graphAxesSelectionGroup == null) {
                    // The selection group takes the axes view model through its constructor or
                    // property and does not have its DataContext set here.
                    _graphAxesSelectionGroup = new GraphAxesSelectionRibbonGroup(axesVM);
                }
                else {
                    _graphAxesSelectionGroup.GraphAxesViewModel = axesVM;
                }
                if (_graphAxesStyleGroup == null) {
                    _graphAxesStyleGroup = new GraphAxesStyleRibbonGroup(graphModel);
                }
                else {
                    _graphAxesStyleGroup.GraphModel = graphModel;
                }
                _graphAxesStyleGroup.DataContext = axesVM;
                if (_graphAxesDeleteGroup == null) {
                    // The delete groups for axes and plots are built with no arguments and get
                    // their view model only through DataContext, so that assignment must run on
                    // every call.
                    _graphAxesDeleteGroup = new GraphAxesDeleteRibbonGroup();
                }
                _graphAxesDeleteGroup.DataContext = axesVM;
                if (_graphPlotsSelectionGroup == null) {
                    _graphPlotsSelectionGroup = new GraphPlotsSelectionRibbonGroup(plotsVM);
                }
                else {
                    _graphPlotsSelectionGroup.GraphPlotsViewModel = plotsVM;
                }
                if (_graphPlotsConfigureGroup == null) {
                    // Configure and style groups for plots need both the model and the plots view
                    // model, and both are reset when the group is reused.
                    _graphPlotsConfigureGroup = new GraphPlotsConfigureRibbonGroup(graphModel, plotsVM);
                }
                else {
                    _graphPlotsConfigureGroup.GraphModel = graphModel;
                    _graphPlotsConfigureGroup.PlotsViewModel = plotsVM;
                }
                if (_graphPlotsStyleGroup == null) {
                    _graphPlotsStyleGroup = new GraphPlotsStyleRibbonGroup(graphModel, plotsVM);
                }
                else {
                    _graphPlotsStyleGroup.GraphModel = graphModel;
                    _graphPlotsStyleGroup.GraphPlotsViewModel = plotsVM;
                }
                if (_graphPlotsPreviewGroup == null) {
                    _graphPlotsPreviewGroup = new GraphPlotsPreviewRibbonGroup(plotsVM);
                }
                else {
                    _graphPlotsPreviewGroup.GraphPlotsViewModel = plotsVM;
                }
                if (_graphPlotsDeleteGroup == null) {
                    _graphPlotsDeleteGroup = new GraphPlotsDeleteRibbonGroup();
                }
                _graphPlotsDeleteGroup.DataContext = plotsVM;
                if (_graphCursorsSelectionGroup == null) {
                    _graphCursorsSelectionGroup = new GraphCursorsSelectionRibbonGroup(cursorsVM);
                }
                else {
                    _graphCursorsSelectionGroup.GraphCursorsViewModel = cursorsVM;
                }
                if (_graphCursorsConfigureGroup == null) {
                    _graphCursorsConfigureGroup = new GraphCursorsConfigureRibbonGroup(graphModel);
                }
                else {
                    _graphCursorsConfigureGroup.GraphModel = graphModel;
                }
                _graphCursorsConfigureGroup.DataContext = cursorsVM;
                if (_graphCursorsStyleGroup == null) {
                    _graphCursorsStyleGroup = new GraphCursorsStyleRibbonGroup(graphModel, cursorsVM);
                }
                else {
                    _graphCursorsStyleGroup.GraphModel = graphModel;
                    _graphCursorsStyleGroup.GraphCursorsViewModel = cursorsVM;
                }
                if (_graphCursorsDeleteGroup == null) {
                    // Unlike the other two delete groups, this one gets the cursors view model
                    // both through its constructor or property and as DataContext.
                    _graphCursorsDeleteGroup = new GraphCursorsDeleteRibbonGroup(cursorsVM);
                }
                else {
                    _graphCursorsDeleteGroup.CursorsViewModel = cursorsVM;
                }
                _graphCursorsDeleteGroup.DataContext = cursorsVM;
                if (_graphRibbonGroup == null) {
                    // The history group reacts to the GraphModel assignment by rechecking the
                    // graph's data source binding and showing or collapsing itself.
                    _graphRibbonGroup = new GraphRibbonGroup(graphModel);
                }
                else {
                    _graphRibbonGroup.GraphModel = graphModel;
                }
                // The groups are returned in this order: axes, plots, cursors, and the history
                // group last. Within each family the order is selection, delete, configure, style,
                // which is not the order in which they were set up above.
                return new System.Windows.Controls.Control[] {
                        _graphAxesSelectionGroup,
                        _graphAxesDeleteGroup,
                        _graphAxesConfigureGroup,
                        _graphAxesStyleGroup,
                        _graphPlotsSelectionGroup,
                        _graphPlotsDeleteGroup,
                        _graphPlotsConfigureGroup,
                        _graphPlotsStyleGroup,
                        _graphPlotsPreviewGroup,
                        _graphCursorsSelectionGroup,
                        _graphCursorsDeleteGroup,
                        _graphCursorsConfigureGroup,
                        _graphCursorsStyleGroup,
                        _graphRibbonGroup};
            }
            return null;
        }
        /// <summary>
        /// Uses the same exactly-one-graph test as CreateRibbonContent, so the
        /// "GraphSelectionContext" context is offered only when graph groups are also built, and
        /// null is returned otherwise.
        /// </summary>
        public System.Collections.Generic.IEnumerable<string> GetEditingContexts(System.Collections.Generic.IEnumerable<NationalInstruments.SourceModel.Shell.IDesignerItem> elements) {
            if (elements.Select(item => item.View).OfType<Graph>().Count() == 1)
                return new string[] {
                        "GraphSelectionContext"};
            return null;
        }
        /// <summary>
        /// These cached groups live for the lifetime of this provider instance and are null until
        /// the first single-graph selection.
        /// </summary>
        private GraphAxesConfigureRibbonGroup _graphAxesConfigureGroup;
        private GraphAxesSelectionRibbonGroup _graphAxesSelectionGroup;
        private GraphAxesStyleRibbonGroup _graphAxesStyleGroup;
        private GraphAxesDeleteRibbonGroup _graphAxesDeleteGroup;
        private GraphPlotsSelectionRibbonGroup _graphPlotsSelectionGroup;
        private GraphPlotsConfigureRibbonGroup _graphPlotsConfigureGroup;
        private GraphPlotsStyleRibbonGroup _graphPlotsStyleGroup;
        private GraphPlotsPreviewRibbonGroup _graphPlotsPreviewGroup;
        private GraphPlotsDeleteRibbonGroup _graphPlotsDeleteGroup;
        private GraphCursorsSelectionRibbonGroup _graphCursorsSelectionGroup;
        private GraphCursorsConfigureRibbonGroup _graphCursorsConfigureGroup;
        private GraphCursorsStyleRibbonGroup _graphCursorsStyleGroup;
        private GraphCursorsDeleteRibbonGroup _graphCursorsDeleteGroup;
        private GraphRibbonGroup _graphRibbonGroup;
    }
    
    /// <summary>
    /// Style ribbon content for a <see cref="T:NationalInstruments.Controls.LabVIEW.Design.Graph"/>.
    /// </summary>
    [NationalInstruments.LabVIEW.Editor.Interfaces.ExportProvideStyleRibbonContent(typeof(NationalInstruments.Controls.LabVIEW.Design.Modeling.GraphModelElement), typeof(Graph))]
    public class GraphStyleRibbonContent : NationalInstruments.LabVIEW.Editor.Interfaces.IProvideStyleRibbonContent {
        /// <summary>
        /// Gets the style info for this model element.
        /// </summary>
        public NationalInstruments.LabVIEW.Editor.Interfaces.XamlElementStyleInfo StyleInfo {
            // Returns one shared static instance, so every caller gets the same style description.
            get {
                return _styleInfo;
            }
        }
        /// <summary>
        /// Maps each brush property on the graph to the label shown for it. The Foreground brush is
        /// listed under the label "Font".
        /// </summary>
        private static NationalInstruments.LabVIEW.Editor.Interfaces.StyleInfoBrushEntry[] _colorProperties = new[] {
                new NationalInstruments.LabVIEW.Editor.Interfaces.StyleInfoBrushEntry(new NationalInstruments.SourceModel.Modeling.Proxy.PropertyIdentifier("Foreground"), "Font"), 
                new NationalInstruments.LabVIEW.Editor.Interfaces.StyleInfoBrushEntry(new NationalInstruments.SourceModel.Modeling.Proxy.PropertyIdentifier("Background"), "Background"), 
                new NationalInstruments.LabVIEW.Editor.Interfaces.StyleInfoBrushEntry(new NationalInstruments.SourceModel.Modeling.Proxy.PropertyIdentifier("BorderBrush"), "Border"), 
                new NationalInstruments.LabVIEW.Editor.Interfaces.StyleInfoBrushEntry(new NationalInstruments.SourceModel.Modeling.Proxy.PropertyIdentifier("PlotAreaBackground"), "Plot Area"), 
                new NationalInstruments.LabVIEW.Editor.Interfaces.StyleInfoBrushEntry(new NationalInstruments.SourceModel.Modeling.Proxy.PropertyIdentifier("PlotAreaBorderBrush"), "Plot Area Border")
        };
        /// <summary>
        /// Size and opacity properties, each edited as a double.
        /// </summary>
        private static NationalInstruments.LabVIEW.Editor.Interfaces.StyleInfoValueEntry[] _valueProperties = new[] {
                new NationalInstruments.LabVIEW.Editor.Interfaces.StyleInfoValueEntry(new NationalInstruments.SourceModel.Modeling.Proxy.PropertyIdentifier("Width"), "Width", typeof(double)), 
                new NationalInstruments.LabVIEW.Editor.Interfaces.StyleInfoValueEntry(new NationalInstruments.SourceModel.Modeling.Proxy.PropertyIdentifier("Height"), "Height", typeof(double)), 
                new NationalInstruments.LabVIEW.Editor.Interfaces.StyleInfoValueEntry(new NationalInstruments.SourceModel.Modeling.Proxy.PropertyIdentifier("Opacity"), "Opacity", typeof(double))
        };
        /// <summary>
        /// C# runs static field initializers in textual order, so this must stay below the two
        /// arrays. If it were moved above them, it would be built with null arrays.
        /// </summary>
        private static NationalInstruments.LabVIEW.Editor.Interfaces.XamlElementStyleInfo _styleInfo = new NationalInstruments.LabVIEW.Editor.Interfaces.XamlElementStyleInfo(_colorProperties, true, _valueProperties);
    }
    
    /// <summary>
    /// Holds the axes view model in a property that is read-only after construction, so a binding
    /// can reach it through an Axes path.
    /// </summary>
    public class GraphViewModelWrapper {
        public GraphViewModelWrapper(GraphAxesViewModel axes) {
            this.Axes = axes;
        }
        public GraphAxesViewModel Axes {
            get;
            private set;
        }
    }
    
    /// <summary>
    /// Shows the history buffer size for a graph whose "DataSource" property is bound to a buffered
    /// data item, and writes edits to that size back to the data item inside a transaction. When no
    /// such binding exists, the whole group is collapsed.
    /// </summary>
    public class GraphRibbonGroup : NationalInstruments.ShellControls.Ribbon.RibbonGroup {
        /// <summary>
        /// The data item found at the last refresh. Edits to the history size are written to this
        /// item.
        /// </summary>
        private NationalInstruments.LabVIEW.VI.SourceModel.DataItem _dataItem;
        internal System.Windows.Controls.TextBlock _historyText;
        internal Int32NumericTextBox _historySize;
        /// <summary>
        /// Registered with OnGraphChanged, so each change of GraphModel to a different value
        /// refreshes the history display.
        /// </summary>
        public static readonly System.Windows.DependencyProperty GraphModelProperty = System.Windows.DependencyProperty.Register("GraphModel", typeof(NationalInstruments.Controls.LabVIEW.Design.Modeling.GraphModelElement), typeof(GraphRibbonGroup), new System.Windows.PropertyMetadata(OnGraphChanged));
        private bool _contentLoaded;
        /// <summary>
        /// InitializeComponent must run first, because setting GraphModel triggers Refresh, which
        /// uses _historySize found in the loaded XAML. With a non-null model, Refresh therefore
        /// runs twice here: once from the property callback and once explicitly.
        /// </summary>
        public GraphRibbonGroup(NationalInstruments.Controls.LabVIEW.Design.Modeling.GraphModelElement graphModel) {
            this.InitializeComponent();
            // Makes the group its own binding source, so its XAML binds to this object's
            // properties.
            this.DataContext = this;
            this.GraphModel = graphModel;
            this.Refresh();
        }
        /// <summary>
        /// The handler is removed while the box is filled from the data item, so the programmatic
        /// assignment does not fire a "Set buffer size" transaction that writes the same value
        /// back. Because removing a handler that is not attached does nothing, each refresh leaves
        /// exactly one subscription.
        /// </summary>
        private void Refresh() {
            this._historySize.ValueChanged -= this.HistorySize_ValueChanged;
            this.ShowOrHideHistoryInfo();
            this._historySize.ValueChanged += this.HistorySize_ValueChanged;
        }
        /// <summary>
        /// Runs when the user changes the number. The new buffer size is set inside a user
        /// transaction, and Commit is reached only if the assignment does not throw.
        /// </summary>
        private void HistorySize_ValueChanged(object sender, NationalInstruments.Controls.ValueChangedEventArgs<int> e) {
            using (NationalInstruments.SourceModel.Modeling.IActiveTransaction transaction = this._dataItem.TransactionManager.BeginTransaction("Set buffer size", NationalInstruments.SourceModel.Modeling.TransactionPurpose.User)) {
                this._dataItem.BufferSize = e.NewValue;
                transaction.Commit();
            }
        }
        /// <summary>
        /// Looks for the first bound property whose name is exactly "DataSource", using an ordinal
        /// comparison. The group is shown only when that binding's data item exists and is
        /// buffered, and in that case the box is loaded with the item's current buffer size.
        /// </summary>
        private void ShowOrHideHistoryInfo() {
            NationalInstruments.LabVIEW.VI.SourceModel.DataItemBinding binding = this.GraphModel.BoundProperties().FirstOrDefault(tuple => string.Equals(tuple.Property.Name, "DataSource"));
            if (binding != null) {
                // Stored even when it is null or unbuffered. When no binding is found at all, the
                // earlier value stays in place.
                this._dataItem = binding.DataItem;
                if (this._dataItem != null && this._dataItem.IsBuffered) {
                    this.Visibility = System.Windows.Visibility.Visible;
                    this._historySize.Visibility = System.Windows.Visibility.Visible;
                    this._historySize.Value = this._dataItem.BufferSize;
                    this._historyText.Visibility = System.Windows.Visibility.Visible;
                }
                else {
                    // Only the group itself is collapsed here. The visibility of the text and the
                    // box is left as it was, which does not matter while their parent is hidden.
                    this.Visibility = System.Windows.Visibility.Collapsed;
                }
            }
            else {
                this.Visibility = System.Windows.Visibility.Collapsed;
            }
        }
        /// <summary>
        /// Wraps the dependency property so that bindings and the property-changed callback both
        /// see the value.
        /// </summary>
        public NationalInstruments.Controls.LabVIEW.Design.Modeling.GraphModelElement GraphModel {
            get {
                return ((NationalInstruments.Controls.LabVIEW.Design.Modeling.GraphModelElement)(this.GetValue(GraphModelProperty)));
            }
            set {
                this.SetValue(GraphModelProperty, value);
            }
        }
        /// <summary>
        /// The property is registered on GraphRibbonGroup, so the sender is one of its instances.
        /// </summary>
        private static void OnGraphChanged(System.Windows.DependencyObject sender, System.Windows.DependencyPropertyChangedEventArgs args) {
            GraphRibbonGroup typedSender = sender as GraphRibbonGroup;
            typedSender.Refresh();
        }
        /// <summary>
        /// The _contentLoaded guard loads the XAML at most once per instance. FindName then fills
        /// the two named fields, which Refresh depends on.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/NationalInstruments.Controls.LabVIEW.Design;component/Ribbons/GraphRibbonGrou" +
                        "p.Silverlight.xaml", System.UriKind.Relative));
            this._historyText = ((System.Windows.Controls.TextBlock)(this.FindName("_historyText")));
            this._historySize = ((Int32NumericTextBox)(this.FindName("_historySize")));
        }
    }
    
    /// <summary>
    /// Show /Hide Ribbon Content for a <see cref="T:NationalInstruments.Controls.LabVIEW.Design.Graph"/>.
    /// </summary>
    [NationalInstruments.LabVIEW.Editor.Interfaces.ExportProvideShowHideRibbonContent(typeof(NationalInstruments.Controls.LabVIEW.Design.Modeling.GraphModelElement), typeof(Graph))]
    public class GraphShowHideRibbonContent : NationalInstruments.LabVIEW.Editor.Interfaces.IProvideShowHideRibbonContent {
        /// <summary>
        /// The three show/hide entries for the graph: plot legend, cursor legend and tool palette
        /// visibility.
        /// </summary>
        private static NationalInstruments.LabVIEW.Editor.Interfaces.PropertyInfoAndModelValueEntry[] _showHideEntries = new NationalInstruments.LabVIEW.Editor.Interfaces.PropertyInfoAndModelValueEntry[] {
                new PlotLegendVisibilityPropertyValueEntry(), 
                new CursorLegendVisibilityPropertyValueEntry(), 
                new GraphToolPaletteVisibilityPropertyValueEntry()};
        /// <summary>
        /// Placed after the entries array because static initializers run in textual order. Moved
        /// earlier, it would receive null.
        /// </summary>
        private static NationalInstruments.LabVIEW.Editor.Interfaces.ShowHideInfo _showHideInfo = new NationalInstruments.LabVIEW.Editor.Interfaces.ShowHideInfo(_showHideEntries, true);
        /// <summary>
        /// Gets the Show/Hide info for this Ribbon Content.
        /// </summary>
        public NationalInstruments.LabVIEW.Editor.Interfaces.ShowHideInfo ShowHideInfo {
            // Every caller gets this one shared static instance.
            get {
                return _showHideInfo;
            }
        }
    }
    
    /// <summary>
    /// Has no logic beyond loading its XAML. GridRibbonContent sets its DataContext to the column
    /// definitions view model.
    /// </summary>
    public class GridColumnDefinitionSizeRibbonGroup : NationalInstruments.ShellControls.Ribbon.RibbonGroup {
        private bool _contentLoaded;
        public GridColumnDefinitionSizeRibbonGroup() {
            this.InitializeComponent();
        }
        /// <summary>
        /// Loads the group's XAML at most once. The URI is split across two string literals that
        /// join into one path.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/NationalInstruments.Controls.LabVIEW.Design;component/Ribbons/GridColumnDefinit" +
                        "ionSizeRibbonGroup.xaml", System.UriKind.Relative));
        }
    }
    
    /// <summary>
    /// Contextual tab group for the <see cref="T:NationalInstruments.Controls.LabVIEW.Design.Grid"/>.
    /// </summary>
    [NationalInstruments.SourceModel.Shell.ExportContextualRibbonTabGroup("ControlSelectionContext")]
    [NationalInstruments.SourceModel.Shell.WhenActiveContextualRibbonTabGroupAlias("AppearanceGroupAlias")]
    [NationalInstruments.SourceModel.Shell.WhenActiveContextualRibbonTabGroupAlias("FrontPanelEditingContext")]
    public class GridSelectionContext : ControlRibbonContext {
        /// <summary>
        /// The name of the prefix used to add Properties to the Text Substitution list.
        /// </summary>
        public const string GridPrefix = "Control";
        /// <summary>
        /// Gets the string used to prefix items within the Text Substitution list.
        /// </summary>
        public override string ControlPrefix {
            // Returns the compile-time constant "Control". Because it is a const, code in other
            // assemblies that reads GridPrefix embeds the value at build time.
            get {
                return NationalInstruments.Controls.LabVIEW.Design.Ribbons.GridSelectionContext.GridPrefix;
            }
        }
    }
    
    /// <summary>
    /// Ribbon Content for a <see cref="T:NationalInstruments.Controls.LabVIEW.Design.GridModelElement"/>.
    /// </summary>
    [NationalInstruments.SourceModel.Shell.ExportProvideRibbonContent(typeof(NationalInstruments.Controls.LabVIEW.Design.Modeling.GridModelElement), typeof(System.Windows.Controls.Grid))]
    public class GridRibbonContent : NationalInstruments.SourceModel.Shell.IProvideRibbonContent {
        /// <summary>
        /// Builds the grid groups only when exactly one Grid view is selected, and returns null
        /// otherwise. The rows-and-columns group binds to a wrapper that holds both view models,
        /// while each size group binds only to its own rows or columns view model.
        /// </summary>
        public System.Collections.Generic.IEnumerable<System.Windows.Controls.Control> CreateRibbonContent(System.Collections.Generic.IEnumerable<NationalInstruments.SourceModel.Shell.IDesignerItem> elements) {
            System.Collections.Generic.IEnumerable<System.Windows.Controls.Grid> items = elements.Select(item => item.View).OfType<System.Windows.Controls.Grid>();
            if (items.Count() == 1) {
                System.Windows.Controls.Grid grid = items.First();
                // The explicit cast throws if a non-null model of another type is found for the
                // grid.
                NationalInstruments.Controls.LabVIEW.Design.Modeling.GridModelElement gridModel = ((NationalInstruments.Controls.LabVIEW.Design.Modeling.GridModelElement)(NationalInstruments.SourceModel.Designer.DesignerNodeHelpers.GetModelForVisual(grid)));
                RowDefinitionsPropertyViewModel rowDefinitions = new RowDefinitionsPropertyViewModel(gridModel);
                ColumnDefinitionsPropertyViewModel columnDefinitions = new ColumnDefinitionsPropertyViewModel(gridModel);
                GridViewModelWrapper wrapper = new GridViewModelWrapper(rowDefinitions, columnDefinitions);
                // These properties create each group on first use and return the cached instance
                // afterwards, so only the DataContext changes between selections.
                GridRowsAndColumnsRibbonGroup rowsAndColumnsGroup = RowsAndColumnsGroup;
                rowsAndColumnsGroup.DataContext = wrapper;
                GridColumnDefinitionSizeRibbonGroup columnSizeGroup = ColumnSizeGroup;
                columnSizeGroup.DataContext = columnDefinitions;
                GridRowDefinitionSizeRibbonGroup rowSizeGroup = RowSizeGroup;
                rowSizeGroup.DataContext = rowDefinitions;
                // Returned in the order rows and columns, row size, then column size.
                return new System.Windows.Controls.Control[] {
                        rowsAndColumnsGroup,
                        rowSizeGroup,
                        columnSizeGroup};
            }
            return null;
        }
        /// <summary>
        /// Unlike the graph provider, this always returns "ControlSelectionContext", whatever the
        /// selection holds, even when CreateRibbonContent would return null.
        /// </summary>
        public System.Collections.Generic.IEnumerable<string> GetEditingContexts(System.Collections.Generic.IEnumerable<NationalInstruments.SourceModel.Shell.IDesignerItem> elements) {
            return new string[] {
                    "ControlSelectionContext"};
        }
        /// <summary>
        /// Creates the group on first access and reuses it from then on.
        /// </summary>
        private GridRowsAndColumnsRibbonGroup RowsAndColumnsGroup {
            get {
                if ( _rowsAndColumnsGroup == null) {
                    _rowsAndColumnsGroup = new GridRowsAndColumnsRibbonGroup();
                }
                return _rowsAndColumnsGroup;
            }
        }
        private GridColumnDefinitionSizeRibbonGroup ColumnSizeGroup {
            get {
                if ( _columnSizeGroup == null) {
                    _columnSizeGroup = new GridColumnDefinitionSizeRibbonGroup();
                }
                return _columnSizeGroup;
            }
        }
        private GridRowDefinitionSizeRibbonGroup RowSizeGroup {
            get {
                if ( _rowSizeGroup == null) {
                    _rowSizeGroup = new GridRowDefinitionSizeRibbonGroup();
                }
                return _rowSizeGroup;
            }
        }
        /// <summary>
        /// Each cached group stays null until its property is first read.
        /// </summary>
        private GridRowsAndColumnsRibbonGroup _rowsAndColumnsGroup;
        private GridColumnDefinitionSizeRibbonGroup _columnSizeGroup;
        private GridRowDefinitionSizeRibbonGroup _rowSizeGroup;
    }
    
    /// <summary>
    /// Pairs the row and column view models in properties that are read-only after construction,
    /// for a group that binds to both.
    /// </summary>
    public class GridViewModelWrapper {
        public GridViewModelWrapper(RowDefinitionsPropertyViewModel rd, ColumnDefinitionsPropertyViewModel cd) {
            this.RowDefinitions = rd;
            this.ColumnDefinitions = cd;
        }
        public RowDefinitionsPropertyViewModel RowDefinitions {
            get;
            private set;
        }
        public ColumnDefinitionsPropertyViewModel ColumnDefinitions {
            get;
            private set;
        }
    }
    
    /// <summary>
    /// Loads only its XAML. Its DataContext is the row definitions view model set by
    /// GridRibbonContent.
    /// </summary>
    public class GridRowDefinitionSizeRibbonGroup : NationalInstruments.ShellControls.Ribbon.RibbonGroup {
        private bool _contentLoaded;
        public GridRowDefinitionSizeRibbonGroup() {
            this.InitializeComponent();
        }
        /// <summary>
        /// Loads the group's XAML at most once, from a path naming the Silverlight XAML file.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/NationalInstruments.Controls.LabVIEW.Design;component/Ribbons/GridRowDefinitio" +
                        "nSizeRibbonGroup.Silverlight.xaml", System.UriKind.Relative));
        }
    }
    
    /// <summary>
    /// Loads only its XAML. GridRibbonContent binds it to a GridViewModelWrapper.
    /// </summary>
    public class GridRowsAndColumnsRibbonGroup : NationalInstruments.ShellControls.Ribbon.RibbonGroup {
        private bool _contentLoaded;
        public GridRowsAndColumnsRibbonGroup() {
            this.InitializeComponent();
        }
        /// <summary>
        /// Loads the group's XAML at most once.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/NationalInstruments.Controls.LabVIEW.Design;component/Ribbons/GridRowsAndColumnsR" +
                        "ibbonGroup.xaml", System.UriKind.Relative));
        }
    }
    
    /// <summary>
    /// Provides style ribbon controls for the <see cref="T:NationalInstruments.Controls.LabVIEW.Design.Grouper"/>.
    /// </summary>
    [NationalInstruments.LabVIEW.Editor.Interfaces.ExportProvideStyleRibbonContent(typeof(NationalInstruments.SourceModel.Modeling.Proxy.XamlElement), typeof(Grouper))]
    public class GrouperRibbonContent : NationalInstruments.LabVIEW.Editor.Interfaces.IProvideStyleRibbonContent {
        /// <summary>
        /// Gets the style info for this model element.
        /// </summary>
        public NationalInstruments.LabVIEW.Editor.Interfaces.XamlElementStyleInfo StyleInfo {
            // Every caller gets the same static style description.
            get {
                return _styleInfo;
            }
        }
        /// <summary>
        /// Brush properties with their labels. This list includes Stroke and Fill, which the graph
        /// list does not have.
        /// </summary>
        private static NationalInstruments.LabVIEW.Editor.Interfaces.StyleInfoBrushEntry[] _colorProperties = new[] {
                new NationalInstruments.LabVIEW.Editor.Interfaces.StyleInfoBrushEntry(new NationalInstruments.SourceModel.Modeling.Proxy.PropertyIdentifier("Foreground"), "Foreground"), 
                new NationalInstruments.LabVIEW.Editor.Interfaces.StyleInfoBrushEntry(new NationalInstruments.SourceModel.Modeling.Proxy.PropertyIdentifier("Background"), "Background"), 
                new NationalInstruments.LabVIEW.Editor.Interfaces.StyleInfoBrushEntry(new NationalInstruments.SourceModel.Modeling.Proxy.PropertyIdentifier("BorderBrush"), "Border"), 
                new NationalInstruments.LabVIEW.Editor.Interfaces.StyleInfoBrushEntry(new NationalInstruments.SourceModel.Modeling.Proxy.PropertyIdentifier("Stroke"), "Stroke"), 
                new NationalInstruments.LabVIEW.Editor.Interfaces.StyleInfoBrushEntry(new NationalInstruments.SourceModel.Modeling.Proxy.PropertyIdentifier("Fill"), "Fill")};
        /// <summary>
        /// BorderThickness is edited as a Thickness, while the other three values are doubles.
        /// </summary>
        private static NationalInstruments.LabVIEW.Editor.Interfaces.StyleInfoValueEntry[] _valueProperties = new[] {
                new NationalInstruments.LabVIEW.Editor.Interfaces.StyleInfoValueEntry(new NationalInstruments.SourceModel.Modeling.Proxy.PropertyIdentifier("Width"), "Width", typeof(double)), 
                new NationalInstruments.LabVIEW.Editor.Interfaces.StyleInfoValueEntry(new NationalInstruments.SourceModel.Modeling.Proxy.PropertyIdentifier("Height"), "Height", typeof(double)), 
                new NationalInstruments.LabVIEW.Editor.Interfaces.StyleInfoValueEntry(new NationalInstruments.SourceModel.Modeling.Proxy.PropertyIdentifier("BorderThickness"), "Border", typeof(System.Windows.Thickness)), 
                new NationalInstruments.LabVIEW.Editor.Interfaces.StyleInfoValueEntry(new NationalInstruments.SourceModel.Modeling.Proxy.PropertyIdentifier("Opacity"), "Opacity", typeof(double))};
        /// <summary>
        /// Must stay after both arrays, since static initializers run in textual order.
        /// </summary>
        private static NationalInstruments.LabVIEW.Editor.Interfaces.XamlElementStyleInfo _styleInfo = new NationalInstruments.LabVIEW.Editor.Interfaces.XamlElementStyleInfo(_colorProperties, true, _valueProperties);
    }
    
    /// <summary>
    /// Selection context for a <see cref="T:NationalInstruments.Controls.LabVIEW.Design.Hyperlink"/>.
    /// </summary>
    [NationalInstruments.SourceModel.Shell.ExportContextualRibbonTabGroup("ControlSelectionContext")]
    [NationalInstruments.SourceModel.Shell.WhenActiveContextualRibbonTabGroupAlias("FrontPanelEditingContext")]
    [NationalInstruments.SourceModel.Shell.WhenActiveContextualRibbonTabGroupAlias("AppearanceGroupAlias")]
    public class HyperlinkSelectionContext : ControlRibbonContext {
        /// <summary>
        /// The name of the prefix used to add Properties to the Text Substitution list.
        /// </summary>
        public const string HyperlinkPrefix = "Control";
        /// <summary>
        /// Gets the string used to prefix items within the Text Substitution list.
        /// </summary>
        public override string ControlPrefix {
            // Returns the constant "Control", the same prefix that GridSelectionContext uses.
            get {
                return NationalInstruments.Controls.LabVIEW.Design.Ribbons.HyperlinkSelectionContext.HyperlinkPrefix;
            }
        }
    }
    
    /// <summary>
    /// Ribbon Content for a <see cref="T:NationalInstruments.Controls.LabVIEW.Design.HyperlinkControl"/>.
    /// </summary>
    [NationalInstruments.SourceModel.Shell.ExportProvideRibbonContent(typeof(NationalInstruments.SourceModel.Modeling.Proxy.XamlElement), typeof(NationalInstruments.Controls.LVHyperlinkControl))]
    public class HyperlinkRibbonContent : NationalInstruments.SourceModel.Shell.IProvideRibbonContent {
        /// <summary>
        /// Unlike the graph and grid providers, this has no count check and no caching. Every
        /// selected item whose model is a XamlElement goes to one new data model, a new group is
        /// created on each call, and null is never returned. An empty selection gives the data
        /// model an empty query.
        /// </summary>
        public System.Collections.Generic.IEnumerable<System.Windows.Controls.Control> CreateRibbonContent(System.Collections.Generic.IEnumerable<NationalInstruments.SourceModel.Shell.IDesignerItem> elements) {
            // Reads each item's Model rather than its View, and passes a deferred LINQ query
            // rather than a materialized list.
            System.Collections.Generic.IEnumerable<NationalInstruments.SourceModel.Modeling.Proxy.XamlElement> viewModels = elements.Select(element => element.Model).OfType<NationalInstruments.SourceModel.Modeling.Proxy.XamlElement>();
            HyperlinkRibbonGroupDataModel dataModel = new HyperlinkRibbonGroupDataModel(viewModels);
            HyperlinkRibbonGroup group = new HyperlinkRibbonGroup();
            group.DataContext = dataModel;
            return new System.Windows.Controls.Control[] {
                    group};
        }
        /// <summary>
        /// Always returns "ControlSelectionContext", whatever the selection.
        /// </summary>
        public System.Collections.Generic.IEnumerable<string> GetEditingContexts(System.Collections.Generic.IEnumerable<NationalInstruments.SourceModel.Shell.IDesignerItem> elements) {
            return new string[] {
                    "ControlSelectionContext"};
        }
    }
}
