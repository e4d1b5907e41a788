using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using NationalInstruments;
using NationalInstruments.Common;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Design;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>
    /// View Model for the PlotLegend.
    /// </summary>
    public class PlotLegendViewModel : GraphLegendViewModel
    {
        /// <summary>
        /// Net plot count change (added minus removed) still waiting for UpdateLegendHeight to turn
        /// into a height. It goes back to zero inside every height transaction, and is left as is
        /// when the legend cannot be resized.
        /// </summary>
        private int _plotCountDelta = 0;

        /// <summary>
        /// Removes the plot change handler from the graph it was last added to, if any.
        /// </summary>
        private Action _unhookPlotsChanging;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="model">The model.</param>
        public PlotLegendViewModel(Element model) : base(model)
        {
        }

        /// <summary>
        /// Gets the model cast as a <see cref="PlotLegendModel"/>
        /// </summary>
        protected PlotLegendModel LegendModel
        {
            get { return (PlotLegendModel)Model; }
        }

        private void InitializeView(Legend legend)
        {
            legend.MouseMove += LegendOnMouseMove;

            // Legend commands call back into this view model, so adding and removing plots become
            // model transactions that can be undone.
            PlotLegendCommandHost.SetChangeDigitalPlotsHandler(legend, LegendHandleChangeDigitalPlots);
            PlotLegendCommandHost.SetChangePlotsHandler(legend, LegendHandleChangePlots);
            PlotLegendCommandHost.SetCanDeletePlotsHandler(legend, CanDeletePlot);
            PlotLegendCommandHost.SetAttachContextMenu(legend, true);
            legend.SetValue(ScrollViewer.HorizontalScrollBarVisibilityProperty, ScrollBarVisibility.Hidden);
        }

        /// <summary> Whether the plot items listed in this legend snap to grid.</summary>
        /// <remarks>This is part of a hack to get proper behavior from the selection handles.</remarks>
        public override bool SnapTo
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the collection of legend items.
        /// </summary>
        protected override IEnumerable<UIComponentViewModel> LegendItems
        {
            get { return ((IGraphViewModelWithPlots)GraphModel).Plots; }
        }

        /// <inheritdoc/>
        protected override ResourceUri ForegroundUri
        {
            get { return new ResourceUri(typeof (PlotLegendViewModel), "Resources/FrontPanel/NeutralPlotLegend"); }
        }

        /// <summary>
        /// Handles item changes for the PlotLegend
        /// </summary>
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            switch (identifier.Name)
            {
                case "Graph":
                    if (_unhookPlotsChanging != null)
                    {
                        _unhookPlotsChanging();
                        _unhookPlotsChanging = null;
                    }
                    if (value != null)
                    {
                        // The graph's view must exist before its proxied element is bound to
                        // below.
                        UIViewModelHelpers.EnsureViewCreated(GraphModel);

                        HookUpPlotLegendToGraphContextMenu(ProxiedElement as Legend);

                        if (GraphModel is DigitalGraphViewModel)
                        {
                            // Digital graphs feed the legend through a converter bound to
                            // AllPlots, so the items follow the graph's plots as they change;
                            // other graphs get a one-time assignment.
                            Binding binding = new Binding("AllPlots");
                            binding.Source = GraphModel.ProxiedElement;
                            binding.Converter = new NationalInstruments.Controls.Converters.DigitalPlotsForLegendConverter();
                            BindingOperations.SetBinding(PlotLegendElement, Legend.ItemsSourceProperty, binding);
                        }
                        else
                        {
                            PlotLegendElement.ItemsSource = ((IQueryableGraph)GraphModel.ProxiedElement).AllPlots;
                        }

                        // Only Cartesian and polar graph elements report plot changes for resizing
                        // the legend; the handler on any previous graph is removed before it is added here.
                        if (GraphModel is CartesianGraphViewModel)
                        {
                            var cartesianPlots = ((CartesianGraphViewModel)GraphModel).GraphElement.Plots;
                            cartesianPlots.CollectionChanging += PlotsOnCollectionChanging;
                            _unhookPlotsChanging = () => { cartesianPlots.CollectionChanging -= PlotsOnCollectionChanging; };
                        }
                        else if (GraphModel is PolarGraphViewModel)
                        {
                            var polarPlots = ((PolarGraphViewModel)GraphModel).GraphElement.Plots;
                            polarPlots.CollectionChanging += PlotsOnCollectionChanging;
                            _unhookPlotsChanging = () => { polarPlots.CollectionChanging -= PlotsOnCollectionChanging; };
                        }

                        var plotAreaBackgroundBinding =
                            new Binding
                            {
                                Path = new PropertyPath(LayeredGraph.PlotAreaBackgroundProperty),
                                Source = GraphModel.ProxiedElement
                            };
                        // Legend item backgrounds follow the graph's plot area background.
                        PlotLegendElement.SetBinding(Legend.ItemBackgroundProperty, plotAreaBackgroundBinding);
                    }
                    break;

                default:
                    base.SetProperty(identifier, value);
                    break;
            }
        }

        /// <inheritdoc/>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);
            using (context.AddConfigurationPaneContent())
            {
                // The size editor is removed from the configuration pane for the legend.
                context.RemoveSizeEditor();
            }
        }

        /// <inheritdoc/>
        public override bool IsSelectable(PlatformVisual source)
        {
            // A hidden legend cannot be selected.
            return PlotLegendElement != null && PlotLegendElement.Visibility == Visibility.Visible;
        }

        /// <summary>
        /// Handles model characteristic changes for the PlotLegend
        /// </summary>
        /// <param name="modelElement">The model</param>
        /// <param name="propertyName">The property changed</param>
        /// <param name="transactionItem">The transaction item</param>
        public override void ModelPropertyChanged(Element modelElement, string propertyName,
            TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            var plotLegendModel = (PlotLegendModel)Model;

            // When the font changes on the plot legend we need to set the legend height if it is not a digital graph.
            if (!(plotLegendModel.Graph is DigitalGraphModel) && propertyName == "Font")
            {
                CalculateAndSetLegendHeightFromFontChange(plotLegendModel.PlotCount);
            }
        }

        /// <summary>
        /// Creates the view for the legend.
        /// </summary>
        /// <returns>The view.</returns>
        protected override object CreateLegendView()
        {
            return new Legend();
        }

        private void HookUpPlotLegendToGraphContextMenu(Legend legend)
        {
            if (GraphModel != null && legend != null)
            {
                GraphModel.HookUpPlotLegendToContextMenu(legend);
            }
        }

        /// <summary>
        /// Gets the legend
        /// </summary>
        protected Legend PlotLegendElement
        {
            get { return (Legend)ProxiedElement; }
        }

        /// <summary> Hooks up size and mouse handling when the bound view changes.</summary>
        protected override void OnBoundViewChanged(PlatformVisual oldView)
        {
            base.OnBoundViewChanged(oldView);

            // Handlers are taken off the old view before they are attached to the new one, so
            // events are never handled twice.
            if (oldView != null)
            {
                oldView.AsFrameworkElement.SizeChanged -= OnSizeChanged;
                var buttonInLegend = NationalInstruments.Core.VisualTreeWalker.OfType<Legend>(oldView.Children).FirstOrDefault();

                if (buttonInLegend != null)
                {
                    buttonInLegend.MouseMove -= LegendOnMouseMove;
                }
            }

            if (View != null)
            {
                View.AsFrameworkElement.SizeChanged += OnSizeChanged;

                if (PlotLegendElement != null)
                {
                    InitializeView(PlotLegendElement);

                    HookUpPlotLegendToGraphContextMenu(PlotLegendElement);

                    PlotLegendElement.IsLabelHitTestVisible = true;
                }
            }
        }

        private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            TransactionManager.TransactTopLevel("Update plot legend model size", TransactionPurpose.NonUser, () =>
            {
                // Only the width is written back to the model; height follows the plot count and
                // font changes.
                Model.Width = (float)e.NewSize.Width; 
            });
        }

        internal bool CanDeletePlot()
        {
            var graph = GraphModel.ProxiedElement as IQueryableGraph;
            // Deleting needs more plots than data series and at least two plots, so the legend is
            // never left empty. For example, three plots with two data series allow a delete, but
            // two plots with two series do not.
            return graph != null && graph.AllPlots.Count > graph.Data.Count && graph.AllPlots.Count > 1;
        }

        /// <summary>
        /// Handles a change to the <see cref="NotifyingCollection{T}"/> for Normal PlotModels.
        /// </summary>
        /// <param name="action">The change action for plots.</param>
        /// <param name="target">The object that the change action occurred upon.</param>
        protected virtual void LegendHandleChangePlots(NotifyCollectionChangedAction action, object target)
        {
            IRenderableGraphModel graphModel = (IRenderableGraphModel)LegendModel.Graph;

            // Adding or removing a plot is one top-level command, so it undoes as a single step.
            graphModel.TransactionManager.TransactTopLevel("Modifying plots", TransactionPurpose.Command, () =>
            {
                if (action == NotifyCollectionChangedAction.Add)
                {
                    RenderablePlotModel plot;
                    var cartesianGraph = graphModel as CartesianGraphModel;
                    if (cartesianGraph != null)
                    {
                        // A new Cartesian plot uses the first horizontal and first vertical axis;
                        // First throws if the graph has no axis of that orientation.
                        plot = CartesianPlotModel.Create(ElementCreateInfo.ForNew);
                        ((CartesianPlotModel)plot).HorizontalScale = cartesianGraph.Axes.First(a => a.Orientation == NationalInstruments.Core.SMOrientation.Horizontal);
                        ((CartesianPlotModel)plot).VerticalScale = cartesianGraph.Axes.First(a => a.Orientation == NationalInstruments.Core.SMOrientation.Vertical);
                    }
                    else
                    {
                        plot = PolarPlotModel.Create(ElementCreateInfo.ForNew);
                    }
                    
                    graphModel.AssignPlotUniqueName(plot);
                    graphModel.Plots.Add(plot);
                    graphModel.SelectedPlot = plot;
                }
                else
                {
                    IPlot targetPlot = target as IPlot;
                    if (targetPlot != null)
                    {
                        // The plot is looked up before removal so cursors that still reference it
                        // can be pruned.
                        var plotToRemove = graphModel.Plots.ElementAt(targetPlot.Index);
                        graphModel.Plots.RemoveAt(targetPlot.Index);
                        // Selection falls back to the first plot; CanDeletePlot keeps at least one
                        // plot in place.
                        graphModel.SelectedPlot = (RenderablePlotModel)graphModel.Plots[0];

                        var cursorGraph = graphModel as ICursorGraphModel;
                        if (cursorGraph != null)
                        {
                            foreach (var cursor in cursorGraph.Cursors)
                            {
                                if (cursor.AllowablePlots.Contains(plotToRemove))
                                {
                                    // Each cursor gets a new array rather than being changed in
                                    // place, so the assignment is recorded by the model.
                                    cursor.AllowablePlots = cursor.AllowablePlots.Where(p => p != plotToRemove).ToArray();
                                }
                            }
                        }
                    }
                }
            });
        }

        private void LegendHandleChangeDigitalPlots(NotifyCollectionChangedAction action, object target)
        {
            DigitalGraphModel digitalGraphModel = (DigitalGraphModel)LegendModel.Graph;

            digitalGraphModel.TransactionManager.TransactTopLevel("Modifying plots", TransactionPurpose.Command, () =>
            {
                if (action == NotifyCollectionChangedAction.Add)
                {
                    // Create a new digital signal plot
                    DigitalSignalPlotModel signalPlot = DigitalSignalPlotModel.Create(ElementCreateInfo.ForNew);
                    // A digital plot as the target means the signal goes into that plot; with no
                    // such target, a new plot is created to hold it.
                    var digitalPlotTarget = target as DigitalPlot;

                    // If another plot is selected, then add the signal to the particular plot.
                    if (digitalPlotTarget != null)
                    {
                        ((DigitalPlotModel)digitalGraphModel.Plots[digitalPlotTarget.Index]).Signals.Add(signalPlot);
                    }
                    else
                    {
                        // Create a new digital plot
                        DigitalPlotModel digitalPlot = DigitalPlotModel.Create(ElementCreateInfo.ForNew);

                        // Set the contentfont on the plot so that it matches the legend.
                        if (digitalPlot.ContentFontSetting == null)
                        {
                            // Only a plot with no content font of its own takes the graph's font.
                            digitalPlot.ContentFont = digitalGraphModel.Font;
                        }

                        digitalPlot.Signals.Add(signalPlot);
                        digitalGraphModel.Plots.Add(digitalPlot);
                    }
                }
                else
                {
                    DigitalPlot digitalPlotTarget = target as DigitalPlot;
                    if (digitalPlotTarget != null)
                    {
                        // Removing a digital plot also removes all of its signals.
                        digitalGraphModel.Plots.RemoveAt(digitalPlotTarget.Index);
                    }
                    else
                    {
                        // A target that is not a digital plot must be a signal; any other type
                        // makes this cast throw.
                        var digitalSignalPlot = (DigitalSignalPlot)target;
                        digitalPlotTarget = digitalSignalPlot.PlotParent;
                        ((DigitalPlotModel)digitalGraphModel.Plots[digitalPlotTarget.Index]).Signals.RemoveAt(digitalSignalPlot.Index);
                    }
                }
            });
        }

        /// <summary> Handles a mouse move event. </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="mouseEventArgs">The event args.</param>
        private void LegendOnMouseMove(object sender, MouseEventArgs mouseEventArgs)
        {
            TryHookUpItemViewModelToViewOnMouseMove<PlotBaseViewModel, PlotBase, StackPanel>(mouseEventArgs, null, null);
        }

        private void PlotsOnCollectionChanging(object sender, NotifyCollectionChangingEventArgs notifyCollectionChangingEventArgs)
        {
            // The changing event arguments are read before the change takes effect, so
            // UpdateLegendHeight sees the count before the change.
            var numberOfNewItems = notifyCollectionChangingEventArgs.NewItems.Count;
            var numberOfOldItems = notifyCollectionChangingEventArgs.OldItems.Count;
            UpdateLegendHeight(numberOfNewItems, numberOfOldItems);
        }

        /// <summary>
        /// Updates the legend to grow or shrink to fit in the newly shared vertical space.
        /// </summary>
        protected virtual void UpdateLegendHeight(int newItemsCount, int oldItemsCount)
        {
            // The early return below drops this change from _plotCountDelta.
            double rowHeight = LegendModel.ItemHeight;
            // rowHeight is 0 when control is hidden because no plots are being displayed, but we
            // still want to handle the collection changing to make sure we keep count right.
            if (rowHeight <= 0 || LegendModel.TransactionManager == null)
            {
                return;
            }

            _plotCountDelta  += newItemsCount;
            _plotCountDelta -= oldItemsCount;

            var graphElement = GraphModel.ProxiedElement as Graph;

            // Plot count is after changes and _plotCountDelta has set it to what it will be after
            // transaction is committed. We need to read directly from the graph because not all
            // plots in the collection are exposed through model.
            var currentPlotCount = graphElement != null ?
                graphElement.Plots.Count : ((PolarGraph)GraphModel.ProxiedElement).Plots.Count;

            // Reset the legend height to match the number of rows in the legend, allowing
            // the divider to realize its preferred size (changes of delta plot count do not require
            // its preferred size to change).
            // Divider keeps it LeadingElementSize and grows growable element to fill space. 
            LegendModel.TransactionManager.TransactTopLevel(
                "changing height of plot legend in response to a side effect", 
                TransactionPurpose.NonUser,
                () =>
                {
                    // Only net removals shrink the legend, and only while it is taller than the
                    // remaining rows less half a row. For example, 5 plots at 20 each with a delta
                    // of -2 shrink a legend taller than 50 to 60.
                    if (_plotCountDelta < 0 &&
                        // Adding is handled by growing a growable divider element
                        LegendModel.Height > (currentPlotCount + _plotCountDelta) * rowHeight - rowHeight / 2)
                    {
                        // Instead of _plotCountDelta being negative after decrementing, it gets made positive 
                        // with the changed legend height. This results in the legend growing.
                        LegendModel.Height = (float)rowHeight * (currentPlotCount + _plotCountDelta);
                    }

                    // Cleared inside the transaction whether or not the height changed, so each
                    // change batch is counted only once.
                    _plotCountDelta = 0;
                });
        }
    }
}
