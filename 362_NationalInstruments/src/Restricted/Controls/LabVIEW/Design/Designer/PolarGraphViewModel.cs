/*
 * Keeps a PolarGraph view and its PolarGraphModel in step in the designer. Component view models
 * are routed by type into the graph: axes are assigned to AngularAxis or RadiusAxis, plots go
 * through AddPlotCore, and cursors and default renderers are inserted at their model's child
 * index. The first axis, plot and cursor added each become the model's selected item when none is
 * set. In the other direction, a handler on the graph's Children collection turns cursor changes
 * made on the view into matching edits of the model's Cursors inside a user transaction, with
 * IsViewUpdate set so AddCursor does not move those elements again. After a run, the active plot
 * and cursor and axis settings are copied from the runtime graph into the model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Design;
using NationalInstruments.Controls.LabVIEW.Design;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Runtime;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.PanelRuntime;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using PolarRadiusAxisModel = NationalInstruments.Controls.SourceModel.PolarRadiusAxisModel;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>
    /// The designer for the PolarGraph control.
    /// </summary>
    public class PolarGraphViewModel : RenderableGraphViewModel, IGraphViewModelWithCursors, IGraphViewModelWithPlots
    {
        #region Construction and Disposal

        /// <summary>
        /// Initializes a new instance of the PolarGraphViewModel.
        /// </summary>
        /// <param name="model">The source model.</param>
        public PolarGraphViewModel(Element model)
            : base(model)
        {
        }

        #endregion

        #region Public Properties

        /// <inheritdoc />
        public override ResizeDirections ResizeDirections
        {
            // Resizing is allowed from all four edges.
            get { return ResizeDirections.Left | ResizeDirections.Top | ResizeDirections.Right | ResizeDirections.Bottom; }
        }

        /// <inheritdoc />
        public override AspectRatioBehavior AspectRatioBehavior
        {
            // No fixed aspect ratio is imposed while resizing.
            get { return AspectRatioBehavior.Undefined; }
        }

        /// <inheritdoc />
        public override NationalInstruments.Core.SMSize MinimumSize
        {
            // The graph cannot be sized below 100 by 100.
            get { return new NationalInstruments.Core.SMSize(100, 100); }
        }
        #endregion
        #region Protected Properties

        /// <inheritdoc />
        protected override ResourceUri ForegroundUri
        {
            get { return new ResourceUri(typeof(PolarGraphViewModel), "Resources/FrontPanel/NeutralPolarGraph"); }
        }

        #endregion

        #region IGraphViewModelWithCursors Members

        /// <inheritdoc />
        IEnumerable<CursorViewModel> IGraphViewModelWithCursors.Cursors
        {
            // Cursors are found by filtering every component view model by type; Plots below works
            // the same way.
            get { return AllComponents.OfType<CursorViewModel>(); }
        }

        #endregion

        #region IGraphViewModelWithPlots Members

        /// <inheritdoc />
        IEnumerable<PlotBaseViewModel> IGraphViewModelWithPlots.Plots
        {
            get { return AllComponents.OfType<PlotBaseViewModel>(); }
        }

        #endregion


        #region ViewModelBase Overrides

        #region Public Methods

        /// <inheritdoc />
        public override void Removed()
        {
            // After base removal, each plot and cursor model is registered with a null designer
            // item, and then the view's axes, plots and children are cleared.
            base.Removed();
            ((IGraphViewModelWithPlots)this).Plots.SafeForEach(plot => EditControl.RegisterDesignerItem(null, plot.Model));
            ((IGraphViewModelWithCursors)this).Cursors.SafeForEach(cursor => EditControl.RegisterDesignerItem(null, cursor.Model));
            // GraphElement is null when there is no proxied element, and then the view clearing is
            // skipped.
            if (GraphElement != null)
            {
                GraphElement.AngularAxis = null;
                GraphElement.RadiusAxis = null;
                GraphElement.Plots.Clear();
                GraphElement.Children.Clear();
            }
        }

        #endregion

        #endregion

        #region Properties

        internal PolarGraph GraphElement
        {
            // A direct cast, so a proxied element of another type throws instead of yielding null.
            get { return (PolarGraph) ProxiedElement; }
        }

        private PolarGraphModel GraphModel
        {
            get { return (PolarGraphModel) Model; }
        }

        #endregion

        #region IGraphViewModelWithRenderers virtuals

        #region Public Methods

        /// <inheritdoc/>
        public override Object CreateView()
        {
            // Each call creates a new PolarGraph, which GraphElement later casts ProxiedElement
            // back to.
            return new PolarGraph();
        }

        /// <inheritdoc/>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);
            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ConfigurationPaneCommands.PlotsGroupCommand))
                {
                    // The default plot style is offered as a gallery in the Plots group of the
                    // configuration pane.
                    context.Add(GraphPlotCommands.DefaultPolarPlotStyleCommand, GalleryFactory.ForConfigurationPane);
                }
                GraphCommands.AddGraphPartCommandsContent(context, true, true, true, false);
            }
        }

        #endregion

        #endregion

        #region IComponentGraphViewModel virtuals

        #region Protected Methods

        /// <inheritdoc/>
        protected override void InitializeView(GraphBase graph)
        {
            // Subscribing to Children lets cursor edits on the view reach the model;
            // OnBoundViewChanged and Rebind unsubscribe again.
            base.InitializeView(graph);
            ((PolarGraph) graph).Children.CollectionChanging += OnGraphChildrenCollectionChanging;
        }

        /// <inheritdoc/>
        protected override void OnBoundViewChanged(PlatformVisual oldView)
        {
            // Unsubscribing from the old graph before the base rebinding means a replaced view no
            // longer feeds cursor changes into this model.
            var oldGraph = TryGetView<PolarGraph>(oldView);
            if (oldGraph != null)
            {
                oldGraph.Children.CollectionChanging -= OnGraphChildrenCollectionChanging;
            }

            base.OnBoundViewChanged(oldView);
        }

        /// <inheritdoc />
        protected override void AddComponentToGraph(IUIViewModel componentViewModel)
        {
            // Dispatch is by type in this order, so the first matching check wins; a component
            // matching none of these types is ignored.
            if (componentViewModel is CursorViewModel)
            {
                AddCursor(componentViewModel as CursorViewModel);
            }
            else if (componentViewModel is PolarAngularAxisViewModel)
            {
                AddAngularAxis(componentViewModel as PolarAngularAxisViewModel);
            }
            else if (componentViewModel is PolarRadiusAxisViewModel)
            {
                AddRadiusAxis(componentViewModel as PolarRadiusAxisViewModel);
            }
            else if (componentViewModel is PolarPlotViewModel)
            {
                AddPlot(componentViewModel as PolarPlotViewModel);
            }
            else if (componentViewModel is PlotRendererViewModel)
            {
                AddRenderer(componentViewModel as PlotRendererViewModel);
            }
        }

        /// <summary>
        /// Adds an angular axis to the GraphElement.
        /// </summary>
        private void AddAngularAxis(PolarAngularAxisViewModel axisViewModel)
        {
            // Ensuring the view makes PolarAngularAxisElement available. If it is parented to a
            // different graph, Entry is cleared and the view ensured again before the element is
            // assigned; an element already on this graph is left in place.
            axisViewModel.EnsureViewCreated();
            var graphParent = axisViewModel.PolarAngularAxisElement.GraphParent;
            if (graphParent != GraphElement)
            {
                if (graphParent != null)
                {
                    axisViewModel.Entry = null;
                    axisViewModel.EnsureViewCreated();
                }

                GraphElement.AngularAxis = axisViewModel.PolarAngularAxisElement;
            }

            // The first axis added, angular or radius, becomes the selected axis; later axes leave
            // the selection unchanged.
            if (GraphModel.SelectedAxis == null)
            {
                GraphModel.SelectedAxis = (NationalInstruments.Controls.SourceModel.PolarAngularAxisModel)axisViewModel.Model;
            }
        }

        /// <summary>
        /// Adds an radius axis to the GraphElement.
        /// </summary>
        private void AddRadiusAxis(PolarRadiusAxisViewModel axisViewModel)
        {
            // Same steps as AddAngularAxis, applied to the radius axis element and RadiusAxis.
            axisViewModel.EnsureViewCreated();
            var graphParent = axisViewModel.PolarRadiusAxisElement.GraphParent;
            if (graphParent != GraphElement)
            {
                if (graphParent != null)
                {
                    axisViewModel.Entry = null;
                    axisViewModel.EnsureViewCreated();
                }

                GraphElement.RadiusAxis = axisViewModel.PolarRadiusAxisElement;
            }

            if (GraphModel.SelectedAxis == null)
            {
                GraphModel.SelectedAxis = (NationalInstruments.Controls.SourceModel.PolarRadiusAxisModel)axisViewModel.Model;
            }
        }

        /// <summary>
        /// Adds a plot to the GraphElement.
        /// </summary>
        private void AddPlot(PolarPlotViewModel plotViewModel)
        {
            // AddPlotCore is given the graph's Plots collection as the place for the plot element.
            this.AddPlotCore<PolarPlot, PolarGraph>(plotViewModel, graph => graph.Plots);
            if (GraphModel.SelectedPlot == null)
            {
                GraphModel.SelectedPlot = (PolarPlotModel)plotViewModel.Model;
            }
        }

        /// <summary>
        /// Adds a cursor to the GraphElement.
        /// </summary>
        private void AddCursor(CursorViewModel cursorViewModel)
        {
            cursorViewModel.EnsureViewCreated();
            var parentGraph = cursorViewModel.CursorElement.GraphParent as LayeredGraph;
            // While IsViewUpdate is set the change came from the view itself, so the element is
            // not moved. Otherwise a cursor held by another graph is taken out of that graph's
            // Children and inserted here at its model's child index.
            if (!IsViewUpdate.IsSet && parentGraph != GraphElement)
            {
                if (parentGraph != null)
                {
                    parentGraph.Children.Remove(cursorViewModel.CursorElement);
                }
                var index = GraphModel.GetChildModelIndex(cursorViewModel.CursorModel);
                var value = cursorViewModel.CursorModel.Value;
                GraphElement.Children.Insert(index, cursorViewModel.CursorElement);
                // A stored cursor value string is parsed and applied as the data position; a null
                // value keeps the element's current position.
                if (value != null)
                {
                    var cursorValue = CursorValueConverter.CursorValueFromString(value);
                    cursorViewModel.CursorElement.SetDataPosition(cursorValue.List);
                }
                cursorViewModel.SetContentFontToView();
            }
            if (GraphModel.SelectedCursor == null)
            {
                GraphModel.SelectedCursor = cursorViewModel.CursorModel;
            }
        }


        /// <summary>
        /// Adds an plot renderer to the GraphElement.
        /// </summary>
        private void AddRenderer(PlotRendererViewModel rendererViewModel)
        {
            var renderer = rendererViewModel;
            renderer.EnsureViewCreated();
            // The element's renderer list is replaced from its model each time, even when the
            // element is already on the graph.
            renderer.RendererElement.PlotRenderers.ReplaceAll(renderer.RendererModel.GetRenderers());
            // Insertion happens only when the element is absent, so adding the same renderer twice
            // does not duplicate it.
            if (!GraphElement.DefaultPlotRenderers.Contains(renderer.RendererElement))
            {
                var index = GraphModel.GetChildModelIndex(rendererViewModel.RendererModel);
                GraphElement.DefaultPlotRenderers.Insert(index, renderer.RendererElement);
            }
        }

        /// <inheritdoc />
        protected override void RemoveComponentFromGraph(IUIViewModel componentViewModel)
        {
            // Only plots, cursors and renderers are handled here; axes are detached by
            // ClearComponents and Removed.
            var plotViewModel = componentViewModel as PolarPlotViewModel;
            var cursorViewModel = componentViewModel as CursorViewModel;
            var rendererViewModel = componentViewModel as PlotRendererViewModel;
            if (plotViewModel != null)
            {
                // A plot whose element was never created has nothing to remove.
                if (plotViewModel.PlotElement != null)
                {
                    GraphElement.Plots.Remove(plotViewModel.PlotElement);
                }
            }
            else if (cursorViewModel != null)
            {
                GraphElement.Children.Remove(cursorViewModel.CursorElement);
            }
            else if (rendererViewModel != null)
            {
                GraphElement.DefaultPlotRenderers.Remove(rendererViewModel.RendererElement);
            }
        }

        /// <inheritdoc />
        protected override void Rebind(Element oldElement, Element newElement)
        {
            // Unsubscribing before ClearComponents means clearing Children is not reported to
            // OnGraphChildrenCollectionChanging as cursor removals.
            GraphElement.Children.CollectionChanging -= OnGraphChildrenCollectionChanging;
            ClearComponents();
            base.Rebind(oldElement, newElement);
        }

        private void ClearComponents()
        {
            if (GraphElement != null)
            {
                GraphElement.AngularAxis = null;
                GraphElement.RadiusAxis = null;
                GraphElement.Plots.Clear();
                GraphElement.Children.Clear();
                GraphElement.DefaultPlotRenderers.Clear();
            }
        }

        #endregion

        #endregion

        #region IRuntimeRevertable Members

        /// <inheritdoc/>
        public override void OnRunFinished(PlatformVisual runtimeVisual)
        {
            base.OnRunFinished(runtimeVisual);
            var graph = (PolarGraphModel) Model;
            // The runtime visual's attached properties supply the active plot and cursor, which
            // are stored on the model.
            graph.ActivePlot = RuntimeAttachedProperties.GetActivePlot((DependencyObject)runtimeVisual);
            graph.ActiveCursor = RuntimeAttachedProperties.GetActiveCursor((DependencyObject)runtimeVisual);
        }

        #endregion

        #region GraphViewModelBase virtuals

        #region Protected Methods

        /// <inheritdoc />
        protected override void UpdateAxesOnRunFinished(LayeredGraph runtimeGraph, bool needsAutoScale)
        {
            // The radius is copied from the runtime axis only when no auto-scale is needed; major
            // divisions are then ensured, and the scale kind and adjuster are copied in every
            // case.
            var runtimePolarRadiusAxis = ((PolarGraph)runtimeGraph).RadiusAxis;
            var graphRadiusAxis = GraphModel.RadiusAxis;
            var runtimePolarAngularAxis = ((PolarGraph)runtimeGraph).AngularAxis;
            var graphAngularAxis = GraphModel.AngularAxis;

            if (!needsAutoScale)
            {
                graphRadiusAxis.Radius = runtimePolarRadiusAxis.Radius;
            }

            graphRadiusAxis.EnsureMajorDivisions(ElementCreateInfo.ForNew);
            graphAngularAxis.ScaleKind = runtimePolarAngularAxis.ScaleKind;
            graphRadiusAxis.Adjuster = runtimePolarRadiusAxis.Adjuster;
        }

        #endregion


        #region Protected Methods

        /// <inheritdoc />
        protected override PlotBaseModel CreateNewPlotModelOnRunFinished(IPlotObserver runtimePlot)
        {
            // Each plot model created at run end gets a unique name from the graph model before it
            // is returned.
            var plotModel = PolarPlotModel.Create(ElementCreateInfo.ForNew);
            GraphModel.AssignPlotUniqueName(plotModel);
            return plotModel;
        }

        /// <inheritdoc />
        protected override void SetAxisAdjusterToModelSetting(UIComponentViewModel axisViewModel)
        {
            // The Adjuster property of PolarRadiusAxis is set by reflection on the proxied
            // element, only when the model is a radius axis model; other axes are not touched.
            var adjusterProperty = typeof(PolarRadiusAxis).GetProperty("Adjuster");
            if (axisViewModel.Model is PolarRadiusAxisModel)
            {
                adjusterProperty.SetValue(axisViewModel.ProxiedElement, ((PolarRadiusAxisModel)axisViewModel.Model).Adjuster, null);
            }
        }

        /// <inheritdoc />
        protected override void SetAxisAdjusterToNone(UIComponentViewModel axisViewModel)
        {
            var adjusterProperty = typeof(PolarRadiusAxis).GetProperty("Adjuster");
            if (axisViewModel.Model is PolarRadiusAxisModel)
            {
                // Same reflective path as SetAxisAdjusterToModelSetting, but writes
                // RangeAdjuster.None instead of the model's adjuster.
                adjusterProperty.SetValue(axisViewModel.ProxiedElement, RangeAdjuster.None, null);
            }
        }

        #endregion


        #endregion

        #region Private Methods

        private void OnGraphChildrenCollectionChanging(object sender, NotifyCollectionChangingEventArgs e)
        {
            // newCount is the child count once the change is applied, e.g. 2 children plus 1 new
            // item minus 0 removed gives 3.
            var removeCount = e.OldItems.Count;
            var newCount = GraphElement.Children.Count + e.NewItems.Count - removeCount;
            var currentCursors = GraphModel.Cursors;
            // Captures, before the change, the cursor elements the model already has view models
            // for, so that re-added existing elements are not turned into new cursor models.
            var currentCursorViews = currentCursors.Select(c => EditControl.FindOrCreateViewModelForModel(ParentViewModel, c))
                .Select(vm => ((CursorViewModel)vm).CursorElement).ToList();
            // When the model's cursor count already equals the new child count nothing is synced;
            // otherwise the model is updated once the collection change has completed.
            if (GraphModel.Cursors.Count != newCount)
            {
                e.AddChangeCompleteCallback(() =>
                {
                    // The sync is skipped when the transaction manager does not allow a
                    // transaction to begin.
                    if (GraphModel.TransactionManager.ShouldBeginTransaction() == BeginTransactionState.NotAllowed)
                    {
                        return;
                    }
                    // IsViewUpdate keeps AddCursor from moving elements the view already holds,
                    // and ViewIsAddingComponent is set on the model for the duration.
                    using (IsViewUpdate.SetFlag())
                    using (GraphModel.ViewIsAddingComponent.SetFlag())
                    using (var transaction = GraphModel.TransactionManager.BeginTransaction("changing cursors", TransactionPurpose.User))
                    {
                        // Removing at StartingIndex repeatedly drops a contiguous range, e.g.
                        // StartingIndex 1 with 2 removals removes the model cursors at 1 and 2.
                        for (int i = 0; i < removeCount; ++i)
                        {
                            GraphModel.Cursors.RemoveAt(e.StartingIndex);
                        }
                        for (int i = 0; i < e.NewItems.Count; ++i)
                        {
                            var addedCursor = (LVMultiPlotCursor)e.NewItems[i];
                            // Only elements without an existing model get one: a new CursorModel
                            // is initialized from the element's label, value, snap settings and
                            // visibilities, given the graph font for any unset content or label
                            // font, and inserted at the element's own index.
                            if (!currentCursorViews.Contains(addedCursor))
                            {
                                var cm = CursorModel.Create(ElementCreateInfo.ForNew);
                                cm.InitializeFromView(addedCursor.Label as string, addedCursor.Value, addedCursor.SnapToData, addedCursor.SnapToWatchedPlotsOnly,
                                    NationalInstruments.Controls.Runtime.SMVisibilityConverter.FromVisibility(addedCursor.Visibility), NationalInstruments.Controls.Runtime.SMVisibilityConverter.FromVisibility(addedCursor.LabelVisibility), GraphModel);
                                if (cm.ContentFontSetting == null)
                                {
                                    cm.ContentFont = GraphModel.Font;
                                }
                                if (cm.LabelFontSetting == null)
                                {
                                    cm.LabelFont = GraphModel.Font;
                                }
                                GraphModel.Cursors.Insert(i + e.StartingIndex, cm);
                            }
                        }
                        // All removals and inserts are committed together as one user transaction.
                        transaction.Commit();
                    }
                });
            }
        }


        #endregion

    }
}
