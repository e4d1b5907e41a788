/*
 * Keeps a designer Graph view in step with its CartesianGraphModel. Model components (axes, plots,
 * cursors and default plot renderers) are mirrored into the view's collections through
 * AddComponentToGraph and RemoveComponentFromGraph, and edits made in the view flow back into the
 * model inside transactions. InitializeView wires the view's events and scale-legend handlers, and
 * OnBoundViewChanged and Rebind unhook them again. Cursor changes in the view's Children are
 * replayed onto GraphModel.Cursors once the view change completes, and axis additions and
 * deletions from the scale legend go through HandleChangeAxesFromView. Pressing and releasing the
 * mouse in the plot area opens and closes an interactive transaction, and after a run the runtime
 * axis, plot and active-item state is copied back into the model.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Compiler;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Design;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Runtime;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.PlatformFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelRuntime;
using Resources = NationalInstruments.Controls.LabVIEW.Design.Resources.LocalizedStrings;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>
    /// The ViewModel for the FrontPanel Cartesian graph
    /// </summary>
    public class CartesianGraphViewModel : RenderableGraphViewModel, IGraphViewModelWithPlotAreaMargin,
        IGraphViewModelWithPlots, IGraphViewModelWithCursors
    {
        /// <summary>
        /// Watches DesiredPlotAreaMargin on the view graph. It is created in InitializeView, and
        /// its Changed handler is removed again in OnBoundViewChanged.
        /// </summary>
        private DependencyPropertyListener _plotAreaMarginListener;
        /// <summary>
        /// Stays null until the first plot-area margin change is seen. After that, MinimumSize
        /// returns this value instead of the base minimum size.
        /// </summary>
        private SMSize? _minimumSize;

        /// <summary>
        /// Wires a new view graph to this view model. The base initialization runs first, and then
        /// the graph's cursor-collection changes, margin changes and plot-area mouse events are
        /// hooked. The scale legend is told to route axis additions and deletions to this view
        /// model.
        /// </summary>
        protected override void InitializeView(GraphBase graph)
        {
            base.InitializeView(graph);

            ((Graph)graph).Children.CollectionChanging += OnGraphChildrenCollectionChanging;
            // The listener reports changes to the view's desired margin so that
            // PlotAreaMarginListenerOnChanged can recompute the minimum size.
            _plotAreaMarginListener = new DependencyPropertyListener(graph, Graph.DesiredPlotAreaMarginProperty);
            _plotAreaMarginListener.Changed += PlotAreaMarginListenerOnChanged;
            ((Graph)graph).PlotAreaMouseLeftButtonDown += GraphOnPlotAreaMouseLeftButtonDown;
            ((Graph)graph).PlotAreaMouseLeftButtonUp += GraphOnPlotAreaMouseLeftButtonUp;
            // Scale-legend axis edits become model edits through HandleChangeAxesFromView, and
            // CanDeleteAxis decides whether a given axis may be deleted.
            ScaleLegendCommandHost.SetChangeCartesianAxesHandler(graph, HandleChangeAxesFromView);
            ScaleLegendCommandHost.SetCanDeleteCartesianAxesHandler(graph, CanDeleteAxis);
            ScaleLegendCommandHost.SetCanChangeCartesianAxesLocations(graph, true);
            // The lambda is evaluated each time a context menu is requested, so the answer follows
            // the current state rather than the state at initialization.
            ScaleLegendCommandHost.SetCanShowContextMenu(graph, () => PanelContextMenuHelper.CanShowContextMenu(this));
        }

        /// <summary>
        /// Initializes a new instance of the CartesianGraphViewModel class.
        /// </summary>
        public CartesianGraphViewModel(Element model) : base(model)
        {
        }

        /// <summary>
        /// Gets the designer graph used for this view model.
        /// </summary>
        public Graph GraphElement
        {
            // Yields null while no view exists or when the proxied element is not a Graph.
            get { return ProxiedElement as Graph; }
        }

        /// <summary>
        /// Gets the model for this view model.
        /// </summary>
        public CartesianGraphModel GraphModel
        {
            get { return Model as CartesianGraphModel; }
        }

        /// <summary>
        /// The plots are filtered from AllComponents lazily, so each enumeration reflects the
        /// components present at that moment.
        /// </summary>
        IEnumerable<PlotBaseViewModel> IGraphViewModelWithPlots.Plots
        {
            get { return AllComponents.OfType<PlotBaseViewModel>(); }
        }

        IEnumerable<CursorViewModel> IGraphViewModelWithCursors.Cursors
        {
            get
            {
                return AllComponents.OfType<CursorViewModel>();
            }
        }

        /// <summary>
        /// The URI of the picture for the graph control's foreground.
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            get { return new ResourceUri(typeof(CartesianGraphViewModel), "Resources/FrontPanel/NeutralGraph"); }
        }

        #region platform specific properties

        /// <summary>
        /// Applies properties that need extra view work beyond a direct assignment. It returns true
        /// when the property was handled here and false so that the caller can fall back to the
        /// base implementation.
        /// </summary>
        private bool SetPlatformSpecificProperty(PropertySymbol identifier, object value)
        {
            switch (identifier.Name)
            {
                case "PreferIndexData":
                    // Preferring index data turns timestamp formatting off. The opposite flag is
                    // pushed into every timestamp formatter found on horizontal range axes, and
                    // formatters whose IsFrozen is true are left unchanged.
                    bool preferIndexData = (bool)value;
                    GraphElement.PreferIndexData = preferIndexData;
                    bool useTimeStamp = !preferIndexData;
                    GraphElement.Axes
                        .Where(axis => axis.Orientation == Orientation.Horizontal)
                        .OfType<RangeScale>()
                        .Select(axis => ((ScaleLabeledDivisions)axis.MajorDivisions).LabelPresenter)
                        .OfType<LVTimeStampFormatter>()
                        .Where(formatter => !formatter.IsFrozen)
                        .SafeForEach(formatter => formatter.UseTimeStamp = useTimeStamp);
                    return true;
                case "PlotAreaMargin":
                    // The model stores the margin as an SMThickness, so it is converted to a WPF
                    // Thickness before it is assigned to the view.
                    GraphElement.PlotAreaMargin = (Thickness)(SMThickness)value;
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// The result is ORed into handled, so a true value set by an earlier handler is never
        /// reset to false.
        /// </summary>
        private void SetPlatformSpecificProperty(PropertySymbol identifier, object value, ref bool handled)
        {
            handled = handled | SetPlatformSpecificProperty(identifier, value);
        }

        #endregion platform specific properties

        /// <summary>
        /// Creates a new axis model for the graph.
        /// </summary>
        /// <returns>The new axis model.</returns>
        protected virtual CartesianAxisModel CreateAxis()
        {
            // The method is virtual so that a derived graph can supply its own axis model.
            return CartesianAxisModel.Create(ElementCreateInfo.ForNew);
        }

        /// <summary>
        /// Applies the graph's font to a new axis where the axis has none of its own.
        /// </summary>
        /// <param name="axisModel">The axis model to initialize.</param>
        protected virtual void InitializeAxis(CartesianAxisModel axisModel)
        {
            // Only unset fonts are filled from the graph's font, so fonts already chosen for the
            // axis are kept.
            if (axisModel.ContentFontSetting == null)
            {
                axisModel.ContentFont = GraphModel.Font;
            }
            if (axisModel.LabelFontSetting == null)
            {
                axisModel.LabelFont = GraphModel.Font;
            }
        }

        /// <summary>
        /// Builds the configuration pane in order: the plot style gallery, then a time-stamp check
        /// box, then the graph-part and plot-area-margin commands. The check box appears only when
        /// the graph is bound to waveform data and SupportsIgnoreTimestamp is true.
        /// </summary>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);
            using (ConfigurationPaneExtensions.AddConfigurationPaneContent(context))
            {
                using (context.AddGroup(ConfigurationPaneCommands.PlotsGroupCommand))
                {
                    context.Add(GraphPlotCommands.DefaultCartesianPlotStyleCommand, GalleryFactory.ForConfigurationPane);
                }
                if (IsConnectedToWaveform() && SupportsIgnoreTimestamp)
                {
                    using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
                    {
                        context.Add(GraphCommands.UseTimeStampCommand, CheckBoxFactory.ForConfigurationPane);
                    }
                }
                GraphCommands.AddGraphPartCommandsContent(context, true, true, true, true);
                GraphCommands.AddPlotAreaMarginContent(context);
            }
        }

        /// <summary>
        /// Returns false when the control has no default-property data item. Otherwise it returns
        /// true when that item's type is an analog waveform, or an array type whose elements
        /// IsArrayOfType (called with argument 1) accepts as analog waveforms.
        /// </summary>
        private bool IsConnectedToWaveform()
        {
            DataItem dataItem = DataItemHelpers.GetDefaultPropertyDataItem(GraphModel.ToBindable());
            if (dataItem == null)
            {
                return false;
            }
            ValriTor dataType = dataItem.DataType;
            return dataType.IsAnalogWaveform() || dataType.IsArrayOfType(t => t.IsAnalogWaveform(), 1);
        }

        /// <summary>
        /// Removes the view element that belongs to a component view model, chosen by the view
        /// model's type. View models of any other type are ignored.
        /// </summary>
        protected override void RemoveComponentFromGraph(IUIViewModel componentViewModel)
        {
            CartesianAxisViewModel axisViewModel = componentViewModel as CartesianAxisViewModel;
            CartesianPlotViewModel plotViewModel = componentViewModel as CartesianPlotViewModel;
            CursorViewModel cursorViewModel = componentViewModel as CursorViewModel;
            PlotRendererViewModel plotRendererViewModel = componentViewModel as PlotRendererViewModel;
            if (axisViewModel != null)
            {
                GraphElement.Axes.Remove(axisViewModel.AxisElement);
            }
            else if (plotViewModel != null)
            {
                // A plot whose view element was never created has nothing to detach.
                if (plotViewModel.PlotElement != null)
                {
                    GraphElement.Plots.Remove(plotViewModel.PlotElement);
                    // After removal the plot's scale references are cleared so that the detached
                    // plot no longer points at this graph's axes, and then the plot view model is
                    // notified.
                    plotViewModel.PlotElement.HorizontalScale = null;
                    plotViewModel.PlotElement.VerticalScale = null;
                    plotViewModel.NotifyPlotRemoved();
                }
            }
            else if (cursorViewModel != null)
            {
                GraphElement.Children.Remove(cursorViewModel.CursorElement);
            }
            else if (plotRendererViewModel != null)
            {
                GraphElement.DefaultPlotRenderers.Remove(plotRendererViewModel.RendererElement);
            }
        }

        /// <summary>
        /// Empties all four view collections. Rebind calls this before the base rebind, so the view
        /// holds no components from the old element when base.Rebind runs.
        /// </summary>
        private void ClearComponents()
        {
            if (GraphElement != null)
            {
                GraphElement.Axes.Clear();
                GraphElement.Plots.Clear();
                GraphElement.Children.Clear();
                GraphElement.DefaultPlotRenderers.Clear();
            }
        }

        /// <summary>
        /// Dispatches on the component's type to the matching Add method. Types that match none of
        /// the checks are ignored.
        /// </summary>
        protected override void AddComponentToGraph(IUIViewModel componentViewModel)
        {
            var cursorViewModel = componentViewModel as CursorViewModel;
            if (cursorViewModel != null)
            {
                AddCursor(cursorViewModel);
            }
            else if (componentViewModel is CartesianAxisViewModel)
            {
                AddAxis(componentViewModel as CartesianAxisViewModel);
            }
            else if (componentViewModel is CartesianPlotViewModel)
            {
                AddPlot(componentViewModel as CartesianPlotViewModel);
            }
            else if (componentViewModel is PlotRendererViewModel)
            {
                AddRenderer(componentViewModel as PlotRendererViewModel);
            }
        }

        /// <summary>
        /// Places an axis's view element in this graph at the same index the axis model has among
        /// the model's children, so the view's axis order follows the model's order.
        /// </summary>
        private void AddAxis(CartesianAxisViewModel axisViewModel)
        {
            axisViewModel.EnsureViewCreated();
            int axisIndex = GraphModel.GetChildModelIndex(axisViewModel.AxisModel);

            var runtimeType = axisViewModel.AxisModel.ValueType.ValriTorToRuntimeType();
            AxisViewHelper helper = AxisViewHelper.CreateHelper(runtimeType, axisViewModel.AxisElement);
            // When the axis element already belongs to a different graph, clearing Entry and
            // recreating the view produces a fresh element, and the helper is rebuilt for it.
            if (helper.GraphParent != null && helper.GraphParent != GraphElement)
            {
                axisViewModel.Entry = null;
                axisViewModel.EnsureViewCreated();
                helper = AxisViewHelper.CreateHelper(runtimeType, axisViewModel.AxisElement);
            }

            var oldParent = helper.GraphParent as Graph;

            // This test avoids inserting the element twice when it is already in this graph's
            // Axes. An element that still sits in another graph is first removed from there.
            if (oldParent != GraphElement || !GraphElement.Axes.Contains(axisViewModel.AxisElement))
            {
                if (oldParent != null)
                {
                    oldParent.Axes.Remove(axisViewModel.AxisElement);
                }
                GraphElement.Axes.Insert(axisIndex, axisViewModel.AxisElement);
            }

            // The first axis added while no axis is selected becomes the selected axis.
            if (GraphModel.SelectedAxis == null)
            {
                GraphModel.SelectedAxis = axisViewModel.Model as CartesianAxisModel;
            }
        }

        /// <summary>
        /// Gets the minimum size of the Control.
        /// </summary>
        public override SMSize MinimumSize
        {
            // Example: when the margin listener last saw a margin of 40,10,20,30, this returns 70
            // by 50. Before any margin change it falls back to base.MinimumSize.
            get
            {
                if (_minimumSize.HasValue)
                {
                    return _minimumSize.GetValueOrDefault();
                }
                else
                {
                    return base.MinimumSize;
                }
            }
        }

        /// <summary>
        /// The shared AddPlotCore places the plot, using the given accessor to reach the view
        /// graph's Plots collection. The first plot added while none is selected becomes the
        /// selected plot.
        /// </summary>
        private void AddPlot(CartesianPlotViewModel plotViewModel)
        {
            AddPlotCore<Plot, Graph>(plotViewModel, graph => graph.Plots);

            if (GraphModel.SelectedPlot == null)
            {
                GraphModel.SelectedPlot = plotViewModel.PlotModel;
            }
        }

        /// <summary>
        /// Adds a cursor's view element to this graph between BeginInit and EndInit. When
        /// IsViewUpdate is set, the change started in the view and the view already holds the
        /// element, so only the selection is updated.
        /// </summary>
        private void AddCursor(CursorViewModel cursorViewModel)
        {
            cursorViewModel.EnsureViewCreated();

            cursorViewModel.BeginInit();
            Graph oldParent = cursorViewModel.CursorElement.GraphParent as Graph;
            // The element is moved only when it is not already a child of this graph. It is
            // detached from any previous graph first and then inserted at the cursor model's child
            // index.
            if (!IsViewUpdate.IsSet && oldParent != GraphElement)
            {
                oldParent?.Children.Remove(cursorViewModel.CursorElement);

                int cursorIndex = GraphModel.GetChildModelIndex(cursorViewModel.CursorModel);

                // The model's stored value is a string. When it is present it is parsed and
                // applied as the element's data position after insertion; a null value leaves the
                // element's position as it is.
                string cursorValue = cursorViewModel.CursorModel.Value;
                GraphElement.Children.Insert(cursorIndex, cursorViewModel.CursorElement);
                if (cursorValue != null)
                {
                    var currentValue = NationalInstruments.Controls.Converters.CursorValueConverter.CursorValueFromString(cursorValue);
                    cursorViewModel.CursorElement.SetDataPosition(currentValue.List);
                }

                cursorViewModel.SetContentFontToView();
            }

            if (GraphModel.SelectedCursor == null)
            {
                GraphModel.SelectedCursor = cursorViewModel.CursorModel;
            }
            cursorViewModel.EndInit();
        }

        /// <summary>
        /// Copies the renderer model's renderers into the view element, then inserts the element at
        /// its position among the renderers that are already shown.
        /// </summary>
        private void AddRenderer(PlotRendererViewModel rendererViewModel)
        {
            var childViewModel = rendererViewModel;
            childViewModel.EnsureViewCreated();

            childViewModel.RendererElement.PlotRenderers.ReplaceAll(childViewModel.RendererModel.GetRenderers());

            int newIndex = IndexOfPlotRenderer(rendererViewModel);
            GraphElement.DefaultPlotRenderers.Insert(newIndex, childViewModel.RendererElement);
        }

        /// <summary>
        /// Computes the insertion index from the model's renderer order. Only renderers already in
        /// the view, plus the one being added, are counted. Example: model renderers [A, B, C] with
        /// only C shown; adding B filters to [B, C] and gives index 0. If the child is not found,
        /// IndexOf returns -1, which is clamped to 0.
        /// </summary>
        private int IndexOfPlotRenderer(PlotRendererViewModel child)
        {
            IEnumerable<PlotRendererModel> rendererModels = Model.Components.OfType<PlotRendererModel>()
                .Where(c => FindOrCreateChildViewModel(c) is PlotRendererViewModel viewModel &&
                            (GraphElement.DefaultPlotRenderers.Contains(viewModel.ProxiedElement) ||
                             viewModel == child));
            return Math.Max(0, rendererModels.IndexOf(child.Element));
        }

        /// <summary>
        /// Returns the runtime UI element and completes the binding.
        /// </summary>
        /// <returns>The runtime UI element for the view model.</returns>
        public override object CreateView()
        {
            // A new Graph is created on each call.
            return new Graph();
        }

        /// <summary>
        /// Sets the specified dynamic property (given as an PropertySymbol) to the specified value,
        /// including recording the change in the transaction log.
        /// </summary>
        /// <param name="identifier">The dynamic property to set.</param>
        /// <param name="value">The value to set.</param>
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            // RenderMode is assigned directly. Any other property is tried by
            // SetPlatformSpecificProperty and reaches base.SetProperty only when it was not
            // handled there.
            switch (identifier.Name)
            {
                case "RenderMode":
                    GraphElement.RenderMode = (RenderMode)value;
                    break;
                default:
                    var handled = false;
                    SetPlatformSpecificProperty(identifier, value, ref handled);
                    if (!handled)
                    {
                        base.SetProperty(identifier, value);
                    }
                    break;
            }
        }

        /// <summary>
        /// After the base removal, every axis, plot and cursor view model is unhooked from the
        /// designer.
        /// </summary>
        public override void Removed()
        {
            base.Removed();
            foreach (ScaleBaseViewModel viewModel in Axes)
            {
                UnhookComponentFromDesigner(viewModel);
            }
            foreach (PlotBaseViewModel viewModel in ((IGraphViewModelWithPlots)this).Plots)
            {
                UnhookComponentFromDesigner(viewModel);
            }
            foreach (var viewModel in ((IGraphViewModelWithCursors)this).Cursors)
            {
                UnhookComponentFromDesigner(viewModel);
            }
        }

        /// <summary>
        /// Rebinds specified view model from specified old element to specified new element.
        /// </summary>
        /// <param name="oldElement">
        /// The element to modify.  It is guaranteed that this element will be currently bound to the
        /// specified view model.
        /// </param>
        /// <param name="newElement">
        /// The element to which to rebind the specified view model.  This is guaranteed not to be currently
        /// bound to a view model, and guaranteed not to be null, but may be the same element as
        /// <paramref name="oldElement"/>.
        /// </param>
        protected override void Rebind(Element oldElement, Element newElement)
        {
            // The handler is detached before ClearComponents runs. Otherwise Children.Clear would
            // raise CollectionChanging and the cursor removal would be replayed into the model.
            GraphElement.Children.CollectionChanging -= OnGraphChildrenCollectionChanging;
            ClearComponents();
            base.Rebind(oldElement, newElement);
        }

        /// <summary>
        /// Replays cursor changes made in the view's Children onto GraphModel.Cursors. newLength is
        /// the number of cursors the view will hold after the change. Example: 2 cursors, 1 added
        /// and 0 removed gives 3. If the model already has that many cursors, the change came from
        /// the model and nothing is done.
        /// </summary>
        private void OnGraphChildrenCollectionChanging(object sender, NotifyCollectionChangingEventArgs e)
        {
            int removedCursorCount = e.OldItems.OfType<LVMultiPlotCursor>().Count();
            int oldLength = GraphElement.Children.OfType<LVMultiPlotCursor>().Count();
            var newCursors = e.NewItems.OfType<LVMultiPlotCursor>().ToList();
            var newCursorsCount = newCursors.Count;

            int newLength = oldLength + newCursorsCount - removedCursorCount;

            var cursorModels = ((CartesianGraphModel)Model).Cursors;
            // This query is lazy. It runs each time Contains is called inside the callback, so it
            // sees the model cursors as they are at that moment, including the removals already
            // made.
            var currentCursorViews = cursorModels.Select(c => EditControl.FindOrCreateViewModelForModel(ParentViewModel, c))
                                                   .Select(vm => ((CursorViewModel)vm).CursorElement);

            if (GraphModel.Cursors.Count != newLength)
            {
                // We have to post this because we will otherwise interfere with the state of the current
                // cursor model collection
                e.AddChangeCompleteCallback(() =>
                {
                    // When no transaction may begin, the model is left unchanged.
                    if (GraphModel.TransactionManager.ShouldBeginTransaction() ==
                        BeginTransactionState.NotAllowed)
                    {
                        return;
                    }

                    // IsViewUpdate makes AddCursor skip reinserting elements the view already
                    // holds, and the model is flagged as receiving components from the view. The
                    // cursor changes form one transaction.
                    using (IsViewUpdate.SetFlag())
                    using (GraphModel.ViewIsAddingComponent.SetFlag())
                    using (IActiveTransaction transaction = GraphModel.TransactionManager.BeginTransaction("changing cursors"))
                    {
                        int currentStartingindex = e.StartingIndex;
                        // Maps the view index e.StartingIndex to an index among cursors only:
                        // every non-cursor child before that position shifts it down by one.
                        // Example: children [plot, plot, cursor] with StartingIndex 2 gives cursor
                        // index 0.
                        for (int i = 0; currentStartingindex > 0 && i < Math.Min(GraphElement.Children.Count, e.StartingIndex); i++)
                        {
                            if (!(GraphElement.Children[i] is CursorBase))
                            {
                                currentStartingindex--;
                            }
                        }
                        // Every RemoveAt uses the same index because each removal shifts the later
                        // cursors down. Example: removing 2 cursors at index 1 removes the model
                        // cursors at positions 1 and 2.
                        for (int i = 0; i < removedCursorCount; i++)
                        {
                            GraphModel.Cursors.RemoveAt(currentStartingindex);
                        }

                        for (int i = 0; i < newCursorsCount; i++)
                        {
                            LVMultiPlotCursor newCursor = newCursors[i];
                            // View cursors that already map to a model cursor are skipped. Only
                            // cursors that are new to the model get a model, placed at the cursor
                            // index plus their position in the batch.
                            if (!currentCursorViews.Contains(newCursor))
                            {
                                CursorModel cursorModel = CursorModel.Create(ElementCreateInfo.ForNew);
                                // The new model takes its label, value, snapping and visibility
                                // settings from the view cursor.
                                cursorModel.InitializeFromView(
                                    newCursor.Label as string,
                                    newCursor.Value,
                                    newCursor.SnapToData,
                                    newCursor.SnapToWatchedPlotsOnly,
                                    NationalInstruments.Controls.Runtime.SMVisibilityConverter.FromVisibility(newCursor.Visibility),
                                    NationalInstruments.Controls.Runtime.SMVisibilityConverter.FromVisibility(newCursor.LabelVisibility),
                                    GraphModel);

                                // As with axes, fonts are filled from the graph's font only when
                                // the cursor has none of its own.
                                if (cursorModel.ContentFontSetting == null)
                                {
                                    cursorModel.ContentFont = GraphModel.Font;
                                }
                                if (cursorModel.LabelFontSetting == null)
                                {
                                    cursorModel.LabelFont = GraphModel.Font;
                                }

                                GraphModel.Cursors.Insert(i + currentStartingindex, cursorModel);
                            }
                        }

                        transaction.Commit();
                    }

                });
            }
        }

        /// <summary>
        /// Called when the underlying bound view of this <see cref="CartesianGraphViewModel"/> has changed.
        /// </summary>
        /// <param name="oldView">The old value of <see cref="UIComponentViewModel.ProxiedElement"/>.</param>
        protected override void OnBoundViewChanged(PlatformVisual oldView)
        {
            // The events hooked in InitializeView are detached from the old view before the base
            // switches views.
            if (TryGetView<Graph>(oldView) is Graph graph)
            {
                graph.Children.CollectionChanging -= OnGraphChildrenCollectionChanging;
                graph.PlotAreaMouseLeftButtonDown -= GraphOnPlotAreaMouseLeftButtonDown;
                graph.PlotAreaMouseLeftButtonUp -= GraphOnPlotAreaMouseLeftButtonUp;
                _plotAreaMarginListener.Changed -= PlotAreaMarginListenerOnChanged;
            }
            base.OnBoundViewChanged(oldView);
        }

        /// <summary>
        /// Applies values from the runtime cartesian graph to the GraphModel
        /// </summary>
        /// <param name="runtimeVisual">Runtime instance of the graph or one of its parents</param>
        public override void OnRunFinished(PlatformVisual runtimeVisual)
        {
            // copy properties from runtime graph to graph visual model
            base.OnRunFinished(runtimeVisual);
            // Copies the active plot, active cursor and active X and Y scales from the runtime
            // element's attached properties into the model.
            var cartesianGraphModel = (CartesianGraphModel)Model;
            cartesianGraphModel.ActivePlot = NationalInstruments.Controls.Runtime.RuntimeAttachedProperties.GetActivePlot(runtimeVisual.AsFrameworkElement);
            cartesianGraphModel.ActiveCursor = NationalInstruments.Controls.Runtime.RuntimeAttachedProperties.GetActiveCursor(runtimeVisual.AsFrameworkElement);
            cartesianGraphModel.ActiveXScale = NationalInstruments.Controls.Runtime.RuntimeAttachedProperties.GetActiveXScale(runtimeVisual.AsFrameworkElement);
            cartesianGraphModel.ActiveYScale = NationalInstruments.Controls.Runtime.RuntimeAttachedProperties.GetActiveYScale(runtimeVisual.AsFrameworkElement);
        }

        /// <summary>
        /// Copies each runtime axis's range, visibilities, scale kind, adjuster and inversion into
        /// the model axis at the same index. The model must therefore have at least as many axes as
        /// the runtime graph, in the same order.
        /// </summary>
        protected override void UpdateAxesOnRunFinished(LayeredGraph runtimeGraph, bool needsAutoScale)
        {
            for (int i = 0; i < ((Graph)runtimeGraph).Axes.Count; i++)
            {
                AxisDouble runtimeAxis = (AxisDouble)((Graph)runtimeGraph).Axes[i];
                CartesianAxisModel axisModel = GraphModel.Axes[i];
                axisModel.Range = runtimeAxis.Range;
                axisModel.LabelVisibility = NationalInstruments.Controls.Runtime.SMVisibilityConverter.FromVisibility(((NationalInstruments.Controls.Primitives.Scale)runtimeAxis).LabelVisibility);
                axisModel.Visibility = NationalInstruments.Controls.Runtime.SMVisibilityConverter.FromVisibility(((NationalInstruments.Controls.Primitives.Scale)runtimeAxis).Visibility);
                axisModel.ScaleKind = runtimeAxis.ScaleKind;
                axisModel.Adjuster = runtimeAxis.Adjuster;
                axisModel.IsInverted = runtimeAxis.IsInverted;
            }
        }

        /// <summary>
        /// After the base update, plots that have a renderer get their model scales matched by
        /// index. A runtime scale's position in the runtime graph's Axes selects the model axis at
        /// the same position, and an index of -1 leaves that model scale unchanged.
        /// </summary>
        protected override void UpdatePlotModelOnRunFinished(PlotBaseModel plotBaseModel, IPlot runtimePlot)
        {
            base.UpdatePlotModelOnRunFinished(plotBaseModel, runtimePlot);
            Plot runtimeCartesianPlot = (Plot)runtimePlot;
            if (runtimeCartesianPlot.Renderer != null)
            {
                var cartesianPlotModel = (CartesianPlotModel)plotBaseModel;
                int axisIndex = ((Graph)runtimeCartesianPlot.GraphParent).Axes.IndexOf(runtimeCartesianPlot.HorizontalScale);
                if (axisIndex != -1)
                {
                    cartesianPlotModel.HorizontalScale = GraphModel.Axes[axisIndex];
                }

                axisIndex = ((Graph)runtimeCartesianPlot.GraphParent).Axes.IndexOf(runtimeCartesianPlot.VerticalScale);
                if (axisIndex != -1)
                {
                    cartesianPlotModel.VerticalScale = GraphModel.Axes[axisIndex];
                }
            }
        }

        /// <summary>
        /// Forwards to the virtual method so that derived view models can change the behavior.
        /// </summary>
        private void GraphOnPlotAreaMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            OnPlotAreaMouseLeftButtonUp();
        }

        /// <summary>
        /// Ends the interaction begun on mouse-down. The transaction end is posted to the
        /// dispatcher and runs only while both the view and the model still exist. Every view axis
        /// adjuster is set to None.
        /// </summary>
        protected virtual void OnPlotAreaMouseLeftButtonUp()
        {
            PlatformDispatcher.Current.BeginInvoke(() => ProxiedElement != null && Model != null, EndInteractionTransaction,
                                        "OnPlotAreaMouseLeftButtonUp");

            foreach (CartesianAxisViewModel axisVM in Axes)
            {
                axisVM.AxisElement.Adjuster = RangeAdjuster.None;
            }
        }

        /// <summary>
        /// The transaction is ended only when this view model owns the interactive transaction, so
        /// one owned by something else is left open.
        /// </summary>
        private void EndInteractionTransaction()
        {
            if (TransactionManager.InteractiveTransactionOwner == this)
            {
                TransactionManager.EndInteractiveTransaction(this, false);
            }
        }

        private void GraphOnPlotAreaMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            OnPlotAreaMouseLeftButtonDown();
        }

        /// <summary>
        /// Opens an interactive transaction for the plot-area interaction. Because &amp;&amp; binds
        /// tighter than ||, an axis gets its model adjuster back when it is perpendicular to the
        /// pan direction. Example: with PanHorizontal, vertical axes take the model's adjuster and
        /// horizontal axes are left unchanged.
        /// </summary>
        protected virtual void OnPlotAreaMouseLeftButtonDown()
        {
            TransactionManager.BeginInteractiveTransaction("graph interaction", this);

            foreach (CartesianAxisViewModel viewModel in Axes.Cast<CartesianAxisViewModel>())
            {
                ICartesianAxis axisElement = viewModel.AxisElement;
                bool isPlotAreaInteractionOnAxis = GraphElement.DefaultInteraction == GraphInteraction.PanHorizontal &&
                    axisElement.Orientation == Orientation.Vertical ||
                    GraphElement.DefaultInteraction == GraphInteraction.PanVertical &&
                    axisElement.Orientation == Orientation.Horizontal;

                if (isPlotAreaInteractionOnAxis)
                {
                    axisElement.Adjuster = viewModel.AxisModel.Adjuster;
                }
            }
        }
        
        /// <summary>
        /// Builds a model for a plot that appeared only at run time. It gets a unique name and is
        /// assigned the first horizontal and first vertical model axes, or null when there is no
        /// axis of that orientation.
        /// </summary>
        protected override PlotBaseModel CreateNewPlotModelOnRunFinished(IPlotObserver runtimePlot)
        {
            CartesianPlotModel cartesianPlotModel =
                CartesianPlotModel.Create(ElementCreateInfo.ForNew);
            GraphModel.AssignPlotUniqueName(cartesianPlotModel);
            cartesianPlotModel.HorizontalScale =
                GraphModel.Axes.FirstOrDefault(
                    axis => (axis.Orientation == SMOrientation.Horizontal));
            cartesianPlotModel.VerticalScale =
                GraphModel.Axes.FirstOrDefault(axis => (axis.Orientation == SMOrientation.Vertical));
            return cartesianPlotModel;
        }

        /// <summary>
        /// The minimum size is the margin's total in each direction plus 10. Example: Left 40, Top
        /// 10, Right 20, Bottom 30 gives 40+20+10 = 70 wide and 10+30+10 = 50 high.
        /// </summary>
        private void PlotAreaMarginListenerOnChanged(object sender, DependencyPropertyListenerChangedEventArgs dependencyPropertyListenerChangedEventArgs)
        {
            if (GraphElement != null)
            {
                var thickness = GraphElement.DesiredPlotAreaMargin;
                _minimumSize = new SMSize(
                    (float)thickness.Left + (float)thickness.Right + 10,
                    (float)thickness.Top + (float)thickness.Bottom + 10);

            }
        }

        /// <summary>
        /// The Desired area between an axis and the background.
        /// </summary>
        public Thickness DesiredPlotAreaMargin
        {
            // Without a view this returns default(Thickness), which has all four sides at zero.
            get
            {
                if (GraphElement != null)
                {
                    return GraphElement.DesiredPlotAreaMargin;
                }
                return default(Thickness);
            }
        }

        /// <summary>
        /// The area between an axis and the background.
        /// </summary>
        public virtual Thickness PlotAreaMargin
        {
            // As with DesiredPlotAreaMargin, zero thickness is returned when no view exists.
            get
            {
                if (GraphElement != null)
                {
                    return GraphElement.PlotAreaMargin;
                }
                return default(Thickness);
            }
        }

        /// <summary>
        /// Gets the graph's name, used for undo-redo purposes.
        /// </summary>
        /// <remarks>
        /// If no name is available, Name is empty.
        /// </remarks>
        public override string Name
        {
            // Uses the label text of the panel control: the control itself when it is a
            // LabelModel, otherwise its Label. When there is no panel control or no label, the
            // localized default graph name is returned.
            get
            {
                IPanelControlModel panelControlModel = (Model as UIModel)?.ToPanelControl();
                if (panelControlModel != null)
                {
                    LabelModel labelModel = panelControlModel as LabelModel ?? panelControlModel.Label as LabelModel;

                    if (labelModel != null)
                    {
                        return labelModel.Text;
                    }                    
                }
                // No label
                return NationalInstruments.Controls.LabVIEW.Design.Resources.LocalizedStrings.CartesianGraphViewModel_DefaultGraphControlName;
            }
        }

        /// <summary>
        /// The adjuster is set by reflection through the model's AxisBaseType, because the proxied
        /// axis element's type depends on the axis. The view is created first so that
        /// ProxiedElement exists.
        /// </summary>
        protected override void SetAxisAdjusterToModelSetting(UIComponentViewModel axisViewModel)
        {
            axisViewModel.EnsureViewCreated();

            ((CartesianAxisModel)axisViewModel.Model).AxisBaseType.GetProperty("Adjuster")
                                                     .SetValue(axisViewModel.ProxiedElement,
                                                         ((CartesianAxisModel)axisViewModel.Model).Adjuster, null);
        }

        /// <summary>
        /// Uses the same reflective path to set the view axis adjuster to None. This method does
        /// not create the view first.
        /// </summary>
        protected override void SetAxisAdjusterToNone(UIComponentViewModel axisViewModel)
        {
            ((CartesianAxisViewModel)axisViewModel).AxisModel.AxisBaseType.GetProperty("Adjuster").SetValue(
                axisViewModel.ProxiedElement, RangeAdjuster.None,
                null);
        }

        /// <summary>
        /// Gets whether the time stamp option is offered when the graph shows waveform data.
        /// </summary>
        protected virtual bool SupportsIgnoreTimestamp
        {
            // A derived graph can return false to leave the UseTimeStamp command out of the
            // configuration pane.
            get { return true; }
        }

        #region On Axes Changed From View

        /// <summary>
        /// Applies a scale-legend axis edit to the model in one top-level non-user transaction. For
        /// Add, target is an Orientation and a new axis of that orientation is created, named,
        /// added and selected. For any other action, target is the view axis to delete.
        /// </summary>
        internal void HandleChangeAxesFromView(NotifyCollectionChangedAction action, object target)
        {
            GraphModel.TransactionManager.TransactTopLevel("Modifying axes", TransactionPurpose.NonUser, delegate
            {
                if (action == NotifyCollectionChangedAction.Add)
                {
                    // The boxed WPF Orientation is mapped to the model's SMOrientation.
                    SMOrientation orientation = (Orientation)target == Orientation.Horizontal
                                                                      ? SMOrientation.Horizontal
                                                                      : SMOrientation.Vertical;

                    CartesianAxisModel cartesianAxisModel = CreateAxis();
                    cartesianAxisModel.EnsureMajorDivisions(ElementCreateInfo.ForNew);
                    cartesianAxisModel.MajorDivisions.LabelPresenter = GraphModel.GetDefaultHorizontalAxisFormatter();
                    cartesianAxisModel.Orientation = orientation;
                    GraphModel.AssignAxisUniqueName(cartesianAxisModel);
                    GraphModel.Axes.Add(cartesianAxisModel);
                    // The axis is added to the model before its fonts are filled from the graph
                    // font, and then it becomes the selected axis.
                    InitializeAxis(cartesianAxisModel);
                    GraphModel.SelectedAxis = cartesianAxisModel;
                }
                else
                {
                    // The model axis to remove is found by mapping each model axis to its view
                    // model and comparing that view model's element with the target.
                    ICartesianAxis axis = (ICartesianAxis)target;
                    int axisToRemoveIndex =
                        GraphModel.Axes.Select(FindOrCreateChildViewModel)
                                  .IndexOf(a => ((CartesianAxisViewModel)a).AxisElement == axis);

                    var axisToRemove = GraphModel.Axes[axisToRemoveIndex];
                    // Check for all cartesian plot models that assigned this model as one its scales and reassign them to a new scale.
                    foreach (CartesianPlotModel cartesianPlotModel in GraphModel.Plots)
                    {
                        if (cartesianPlotModel.HorizontalScale == GraphModel.Axes[axisToRemoveIndex])
                        {
                            // Plots that use the doomed axis are moved to the first other axis of
                            // the same orientation. CanDeleteAxis, which is registered as the
                            // legend's delete check, allows deletion only when more than one axis
                            // has that orientation.
                            cartesianPlotModel.HorizontalScale =
                                GraphModel.Axes.First(
                                    a => a.Orientation == axisToRemove.Orientation && (a != cartesianPlotModel.HorizontalScale));
                        }
                        if (cartesianPlotModel.VerticalScale == GraphModel.Axes[axisToRemoveIndex])
                        {
                            cartesianPlotModel.VerticalScale =
                                GraphModel.Axes.First(
                                    a => a.Orientation == axisToRemove.Orientation && (a != cartesianPlotModel.VerticalScale));
                        }
                    }

                    GraphModel.Axes.RemoveAt(axisToRemoveIndex);
                    // After the removal the first remaining axis becomes the selected axis.
                    GraphModel.SelectedAxis = GraphModel.Axes[0];
                }
            });
        }

        /// <summary>
        /// Allows deleting an axis only when the editor is not read-only and more than one model
        /// axis shares the axis's orientation. Example: with two horizontal axes and one vertical
        /// axis, either horizontal axis may be deleted but the vertical one may not.
        /// </summary>
        internal bool CanDeleteAxis(ICartesianAxis axis)
        {
            SMOrientation orientation = axis.Orientation == Orientation.Horizontal
                                            ? SMOrientation.Horizontal
                                            : SMOrientation.Vertical;
            return !DesignerEditControl.GetDesigner(this).EditControl.IsReadOnly &&
                   GraphModel.Axes.Count(a => a.Orientation == orientation) > 1;
        }

        #endregion
    }
}
