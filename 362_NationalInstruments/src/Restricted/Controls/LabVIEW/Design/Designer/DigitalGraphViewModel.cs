/*
 * Design-time view model that connects a digital graph model to a DigitalGraph visual. It binds
 * each added component (cursor, digital axis, horizontal axis or digital plot) into the proxied
 * graph and detaches it again on removal. It forwards two dynamic properties and brackets
 * left-button presses in the plot area with an interactive transaction. When a run finishes it
 * copies runtime plots, signals, renderers, axes and the active bus back into the model.
 * InitializeView subscribes three view handlers, and OnBoundViewChanged detaches them from the old
 * view; the Children handler mirrors cursors added in the view into the model in a separate
 * transaction.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Reflection;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Design;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Controls.Runtime;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.PanelRuntime;
using System.Windows;
using System.Windows.Input;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    ///<summary>
    /// View model for <see cref="DigitalGraph"/>
    ///</summary>
    [ExportAttributedType] 
    public class DigitalGraphViewModel : GraphBaseViewModel, IGraphViewModelWithCursors, IGraphViewModelWithPlots,IGraphViewModelWithPlotAreaMargin
    {
        /// <summary>
        /// Creates a new view model
        /// </summary>
        /// <param name="model">The model that the view model should be created for.</param>
        public DigitalGraphViewModel(Element model)
            : base(model)
        {
        }

        /// <inheritdoc/>
        protected override ResourceUri ForegroundUri
        {
            get { return new ResourceUri(typeof(DigitalGraphViewModel), "Resources/FrontPanel/NeutralDigitalGraph"); }
        }

        IEnumerable<CursorViewModel> IGraphViewModelWithCursors.Cursors
        {
            // Filtered from AllComponents on every enumeration, so the sequence reflects the
            // components present at the time it is read.
            get { return AllComponents.OfType<CursorViewModel>(); }
        }
        IEnumerable<PlotBaseViewModel> IGraphViewModelWithPlots.Plots
        {
            get
            {
                // Flattens each digital plot into the plot itself followed by its signal
                // components, giving plot A, A's signals, plot B, B's signals. Removed uses this
                // to unregister every plot and signal model.
                return AllComponents.OfType<DigitalPlotViewModel>()
                    .SelectMany(plot => plot.ToEnumerable<PlotBaseViewModel>().Concat(plot.SignalComponents));
            }
        }
        /// <summary>
        /// Implements dynamic properties
        /// </summary>
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            // Dispatch is by the property's name string; any name not handled here falls through
            // to the base implementation.
            var symbol = identifier.Name;
            switch (symbol)
            {
                case "PreferIndexData":
                    // The unbox throws InvalidCastException for a non-bool value. Time stamps are
                    // the inverse of the setting: PreferIndexData true turns UseTimeStamp off.
                    bool preferIndexData = (bool)value;
                    GraphElement.PreferIndexData = preferIndexData;
                    var useTimeStamp = !preferIndexData;
                    var horizontalAxis = GraphElement.HorizontalAxis as RangeScale;
                    // The formatter is reached only when the horizontal axis is a RangeScale; for
                    // any other axis type, or a null axis, presenter stays null and the pattern
                    // test below fails.
                    var presenter = horizontalAxis == null ? null : horizontalAxis.MajorDivisions.LabelPresenter;
                    // A frozen formatter is left unchanged, so in that case only PreferIndexData
                    // on the graph takes the new value.
                    if (presenter is LVTimeStampFormatter formater && formater.IsFrozen==false)
                    {
                        formater.UseTimeStamp = useTimeStamp;
                    }
                    break;
                case "PlotAreaMargin":
                    // The boxed value is first unboxed as SMThickness, then converted to the WPF
                    // Thickness by that type's conversion, so a boxed Thickness here would throw.
                    GraphElement.PlotAreaMargin = (Thickness)(SMThickness)value;
                    break;
                default:
                    base.SetProperty(identifier, value);
                    break;
            }
        }

        /// <summary>
        /// Runs when we are removed from the design.
        /// </summary>
        public override void Removed()
        {
            // Base cleanup runs first; the plots, cursors and graph bindings are detached
            // afterwards.
            base.Removed();
            // Detach all plots and cursors so that they are completely clean when pasted elsewhere.
            ((IGraphViewModelWithPlots) this).Plots.SafeForEach(plot =>
            {
                // Registering null against each plot and signal model drops its designer-item
                // registration with the edit control.
                EditControl.RegisterDesignerItem(null, plot.Model);
            });
            ((IGraphViewModelWithCursors)this).Cursors.SafeForEach(cursor =>
            {
                EditControl.RegisterDesignerItem(null, cursor.Model);
            });

            // We don't do this binding at all times, so check for null just in case it hasn't been done.
            if (GraphElement != null)
            {
                // Clears the same bindings as ClearComponents except DefaultPlotRenderers, leaving
                // the visual with no axes, plots or child cursors.
                GraphElement.DigitalAxis = null;
                GraphElement.HorizontalAxis = null;
                GraphElement.Plots.Clear();
                GraphElement.Children.Clear();
            }
        }

        /// <summary>
        /// Gets the element that this view model is proxying. Requires that a view has been created using <see cref="CreateView"/>.
        /// </summary>
        internal DigitalGraph GraphElement
        {
            // The cast throws if ProxiedElement is some other non-null type; a null ProxiedElement
            // yields null, which the null checks in Removed and ClearComponents rely on.
            get { return (DigitalGraph)ProxiedElement; }
        }

        private DigitalGraphModel GraphModel
        {
            // The cast throws if Model is not a DigitalGraphModel.
            get { return (DigitalGraphModel)Model; }
        }

        ///<summary>
        /// Creates a new <see cref="DigitalGraph"/>
        ///</summary>
        ///<returns>A new <see cref="DigitalGraph"/>.</returns>
        public override object CreateView()
        {
            return new DigitalGraph();
        }

        /// <inheritdoc/>
        protected override void InitializeView(GraphBase graph)
        {
            base.InitializeView(graph);

            // The three subscriptions here must stay paired with the three removals in
            // OnBoundViewChanged; a handler added here and not removed there would keep the old
            // view calling into this view model.
            var digitalGraph = (DigitalGraph)graph;
            digitalGraph.Children.CollectionChanging += OnGraphChildrenCollectionChanging;
            digitalGraph.PlotAreaMouseLeftButtonDown += GraphOnPlotAreaMouseLeftButtonDown;
            digitalGraph.PlotAreaMouseLeftButtonUp += GraphOnPlotAreaMouseLeftButtonUp;
        }

        /// <inheritdoc/>
        protected override void OnBoundViewChanged(PlatformVisual oldView)
        {
            // Handlers come off the previous view before base processing, and only when that view
            // is a DigitalGraph.
            var oldDigitalGraph = TryGetView<DigitalGraph>(oldView);
            if (oldDigitalGraph != null)
            {
                oldDigitalGraph.Children.CollectionChanging -= OnGraphChildrenCollectionChanging;
                oldDigitalGraph.PlotAreaMouseLeftButtonDown -= GraphOnPlotAreaMouseLeftButtonDown;
                oldDigitalGraph.PlotAreaMouseLeftButtonUp -= GraphOnPlotAreaMouseLeftButtonUp;
            }

            base.OnBoundViewChanged(oldView);
        }

        private void GraphOnPlotAreaMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            OnPlotAreaMouseLeftButtonUp();
        }

        /// <summary>
        /// Called when the MouseLeftButtonUp event happens in the PlotArea
        /// </summary>
        protected virtual void OnPlotAreaMouseLeftButtonUp()
        {
            // Ending the transaction is queued on the dispatcher rather than done inline; the
            // first lambda checks that the proxied element and model are still non-null when the
            // call is dispatched.
            PlatformDispatcher.Current.BeginInvoke(
                () => ProxiedElement != null && Model != null, EndInteractionTransaction, "OnPlotAreaMouseLeftButtonUp");
        }

        private void EndInteractionTransaction()
        {
            // Only a transaction this view model owns is ended, so a transaction started by
            // another owner is left open.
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
        /// Called when the MouseLeftButtonDown event happens in the PlotArea
        /// </summary>
        protected virtual void OnPlotAreaMouseLeftButtonDown()
        {
            // Opened on mouse-down and ended by the queued EndInteractionTransaction after
            // mouse-up.
            TransactionManager.BeginInteractiveTransaction("graph interaction", this);
        }
        /// <summary>
        /// Create the command content for the View
        /// </summary>
        /// <param name="context">The context in which the commands are added.</param>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);
            using (context.AddConfigurationPaneContent())
            {
                // The UseTimeStamp behavior command is offered only when the default bound data is
                // a digital waveform or an array of them.
                if(IsConnectedToWaveform())
                { 
                    using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
                    {
                        context.Add(GraphCommands.UseTimeStampCommand);
                    }
                }
                GraphCommands.AddGraphPartCommandsContent(context, true, true, true, true);
                GraphCommands.AddPlotAreaMarginContent(context);
            }
        }

        private bool IsConnectedToWaveform()
        {
            // With no default property data item there is no type to check, and the graph counts
            // as not connected to a waveform.
            var item = GraphModel.ToBindable().GetDefaultPropertyDataItem();
            if (item == null)
            {
                return false;
            }
            var dataType = item.DataType;
            // The array test is IsArrayOfType with the digital waveform predicate and 1.
            return dataType.IsDigitalWaveform()
                || dataType.IsArrayOfType(t => t.IsDigitalWaveform(), 1);
        }

        /// <inheritdoc/>
        protected override void AddComponentToGraph(IUIViewModel componentViewModel)
        {
            // The digital axis test precedes the general Cartesian test, so a view model matching
            // both is treated as the digital axis. A type that matches none of the four is
            // ignored.
            if (componentViewModel is CursorViewModel)
            {
                AddCursor(componentViewModel as CursorViewModel);
            }
            else if (componentViewModel is DigitalAxisViewModel)
            {
                AddDigitalAxis(componentViewModel as DigitalAxisViewModel);
            }
            else if (componentViewModel is CartesianAxisViewModel)
            {
                AddHorizontalAxis(componentViewModel as CartesianAxisViewModel);
            }
            else if (componentViewModel is DigitalPlotViewModel)
            {
                AddPlot(componentViewModel as DigitalPlotViewModel);
            }
        }

       private void AddDigitalAxis(DigitalAxisViewModel axisViewModel)
        {
            // The view must exist before its element can be compared with the graph's current
            // digital axis.
            axisViewModel.EnsureViewCreated();

            // Re-adding the axis that is already bound skips rebinding and only restores the
            // selection below.
            if (GraphElement.DigitalAxis != axisViewModel.DigitalAxisElement)
            {
                // If axis was removed from the graph, clear its entry before recreating the view,
                // which would otherwise be skipped.
                if (axisViewModel.DigitalAxisElement.GraphParent != null)
                {
                    axisViewModel.Entry = null;
                    axisViewModel.EnsureViewCreated();
                }

                // bind
                GraphElement.DigitalAxis = axisViewModel.DigitalAxisElement;
            }

            // Re-set selections that may have been lost when Rebind happened.
            if (GraphModel.SelectedAxis == null)
            {
                // SelectedAxis is shared by the digital and horizontal axes, so whichever is added
                // first while nothing is selected becomes the selection.
                GraphModel.SelectedAxis = (DigitalAxisModel)axisViewModel.Model;
            }
        }

       private void AddHorizontalAxis(CartesianAxisViewModel axisViewModel)
        {
            axisViewModel.EnsureViewCreated();

            if (GraphElement.HorizontalAxis != axisViewModel.AxisElement)
            {
                // If axis was removed from the graph, clear its entry before recreating the view,
                // which would otherwise be skipped.
                if (((AxisDouble)axisViewModel.AxisElement).GraphParent != null)
                {
                    axisViewModel.Entry = null;
                    axisViewModel.EnsureViewCreated();
                }

                // bind
                GraphElement.HorizontalAxis = axisViewModel.AxisElement;
            }

            // Re-set selections that may have been lost when Rebind happened.
            if (GraphModel.SelectedAxis == null)
            {
                GraphModel.SelectedAxis = (CartesianAxisModel)axisViewModel.Model;
            }
        }
       private void AddPlot(DigitalPlotViewModel plotViewModel)
        {
            // The shared AddPlotCore helper is given the graph's Plots collection as the place to
            // put the plot element.
            AddPlotCore<DigitalPlot, DigitalGraph>(plotViewModel, graph => graph.Plots);

            // Re-set selections that may have been lost when Rebind happened.
            if (GraphModel.SelectedPlot == null)
            {
                // The first plot added while no plot is selected becomes the selection.
                GraphModel.SelectedPlot = plotViewModel.PlotModel;
            }
        }
       private void AddCursor(CursorViewModel cursorViewModel)
        {
            cursorViewModel.EnsureViewCreated();

            // GraphParent is null here when the cursor has no parent or its parent is not a
            // LayeredGraph.
            var paneColl = cursorViewModel.CursorElement.GraphParent as LayeredGraph;
            // Skipped while IsViewUpdate is set, which OnGraphChildrenCollectionChanging does
            // while writing view changes into the model, so those model edits do not move view
            // cursors. Also skipped when the cursor already belongs to this graph.
            if (!IsViewUpdate.IsSet && paneColl != GraphElement)
            {
                if (paneColl != null)
                {
                    // The cursor is taken out of its old graph's Children before it is inserted
                    // into this graph.
                    paneColl.Children.Remove(cursorViewModel.CursorElement);
                }
                // Move to the index that corresponds to the model
                int move2Index = GraphModel.GetChildModelIndex(cursorViewModel.CursorModel);

                // To avoid snapping the cursors... if cursor value was loaded from BD, we need to save value because would be overrided by new CursorExtentsView
                string value2Set = cursorViewModel.CursorModel.Value;

                // Inserting before the saved value is reapplied matters, because the insertion
                // itself can replace the cursor's value.
                GraphElement.Children.Insert(move2Index, cursorViewModel.CursorElement);

                // Setting cursor position for fixing CAR #406405
                if (value2Set != null)
                {
                    // The saved string is parsed back into a cursor value, and its List is applied
                    // as the cursor's data position.
                    var cursorValue = NationalInstruments.Controls.Converters.CursorValueConverter.CursorValueFromString(value2Set);
                    cursorViewModel.CursorElement.SetDataPosition(cursorValue.List);
                }

                // Must run to update glyph from model
                cursorViewModel.SetContentFontToView();
            }
            // Set selections that may have been lost when Rebind happened.
            if (GraphModel.SelectedCursor == null)
            {
                // The first cursor added while no cursor is selected becomes the selection.
                GraphModel.SelectedCursor = cursorViewModel.CursorModel;
            }
        }
        /// <inheritdoc/>
        protected override void RemoveComponentFromGraph(IUIViewModel componentViewModel)
        {
            // Only digital plots and cursors are handled; axes and any other component types are
            // left bound.
            var plotViewModel = componentViewModel as DigitalPlotViewModel;
            var cursorViewModel = componentViewModel as CursorViewModel;

            if (plotViewModel != null)
            {
                // A plot whose element was never created has nothing to take out of Plots.
                if (plotViewModel.PlotElement != null)
                {
                    GraphElement.Plots.Remove(plotViewModel.PlotElement);
                }
            }
            else if (cursorViewModel != null)
            {
                GraphElement.Children.Remove(cursorViewModel.CursorElement);
            }
        }

        /// <inheritdoc/>
        protected override void Rebind(Element oldElement, Element newElement)
        {
            // The handler is detached before ClearComponents so that clearing Children does not
            // start cursor model updates.
            GraphElement.Children.CollectionChanging -= OnGraphChildrenCollectionChanging;
            ClearComponents();
            base.Rebind(oldElement, newElement);
        }

        /// <summary>
        /// Unlike Removed, this also clears DefaultPlotRenderers.
        /// </summary>
        private void ClearComponents()
        {
            if (GraphElement != null)
            {
                GraphElement.DigitalAxis = null;
                GraphElement.HorizontalAxis = null;
                GraphElement.Plots.Clear();
                GraphElement.Children.Clear();
                GraphElement.DefaultPlotRenderers.Clear();
            }
        }

        /// <inheritdoc/>
        public override void OnRunFinished(PlatformVisual runtimeVisual)
        {
            base.OnRunFinished(runtimeVisual);
            // The active plot is read from an attached property on the runtime visual and stored
            // as the model's ActiveBus.
            GraphModel.ActiveBus = NationalInstruments.Controls.Runtime.RuntimeAttachedProperties.GetActivePlot(runtimeVisual.AsFrameworkElement);
        }

        /// <inheritdoc  />
        protected override PlotBaseModel CreateNewPlotModelOnRunFinished(IPlotObserver runtimePlot)
        {
            // A fresh plot model gets only the runtime plot's label; UpdatePlotModelOnRunFinished
            // fills in the rest.
            var plotModel = DigitalPlotModel.Create(ElementCreateInfo.ForNew);
            plotModel.Label = runtimePlot.Label.ToString();
            return plotModel;
        }

        /// <inheritdoc />
        protected override void UpdatePlotModelOnRunFinished(PlotBaseModel plotBaseModel, IPlot runtimePlot)
        {
            // Both casts throw if the plot model or runtime plot is of another kind.
            var plotModel = (DigitalPlotModel)plotBaseModel;
            var digitalPlot = (DigitalPlot)runtimePlot;

            // Add child signal plots to the model
            for (int i = plotModel.Signals.Count; i < digitalPlot.AllSignalPlots.Count; i++)
            {
                var digitalSignalPlotModel = DigitalSignalPlotModel.Create(ElementCreateInfo.ForNew);
                digitalSignalPlotModel.Label = digitalPlot.AllSignalPlots[i].Label.ToString();
                plotModel.Signals.Add(digitalSignalPlotModel);
            }

            // After the loop above, Signals.Count is at least the runtime count, so this minimum
            // equals the runtime count: with 5 runtime signals and a model that had 7, indices 0
            // to 4 are updated and 5 and 6 are left as they were.
            int childCount = Math.Min(digitalPlot.AllSignalPlots.Count, plotModel.Signals.Count);
            for (int i = 0; i < childCount; i++)
            {
                var runtimeSignalPlot = digitalPlot.AllSignalPlots[i].UnwrapTo<DigitalSignalPlot>();
                var signalPlotModel = plotModel.Signals[i];
                var valueToRestoreToModel = RunnableUIViewModelHelper.GetValueToRestoreToModelFromVisual(
                    PlatformVisual.CastToVisual(runtimeSignalPlot), signalPlotModel, UIComponentModel.LabelSymbol, runtimeSignalPlot.Label,
                    signalPlotModel.Label);
                // The helper picks which label to restore from the visual and the model; a null
                // result clears the model's label.
                signalPlotModel.Label = valueToRestoreToModel != null ? valueToRestoreToModel.ToString() : null;
                signalPlotModel.Visibility = NationalInstruments.Controls.Runtime.SMVisibilityConverter.FromVisibility(runtimeSignalPlot.Visibility);
            }
            plotModel.IsExpanded = digitalPlot.IsExpanded;

            plotModel.DisplayMode = digitalPlot.DisplayMode;
            // The as casts give null for renderers of other types, and
            // UpdatePlotRendererOnRunFinished then leaves that renderer model unchanged.
            UpdatePlotRendererOnRunFinished(plotModel.GroupRenderer, digitalPlot.GroupRenderer as DigitalPlotRenderer);
            UpdatePlotRendererOnRunFinished(plotModel.SignalRenderer, digitalPlot.SignalRenderer as DigitalPlotRenderer);
        }

        private static void UpdatePlotRendererOnRunFinished(DigitalPlotRendererModel rendererModel, DigitalPlotRenderer renderer)
        {
            if (renderer == null)
            {
                return;
            }

            // These five properties are cleared before copying, so values set on the renderer
            // model earlier do not linger where UpdateFromRenderer writes nothing.
            rendererModel.ClearProperty(DigitalPlotRendererModel.StrokeSymbol);
            rendererModel.ClearProperty(DigitalPlotRendererModel.StrokeThicknessSymbol);
            rendererModel.ClearProperty(DigitalPlotRendererModel.ValuePresenterSymbol);
            rendererModel.ClearProperty(DigitalPlotRendererModel.RenderModeSymbol);
            rendererModel.ClearProperty(DigitalPlotRendererModel.TransitionLocationSymbol);

            rendererModel.UpdateFromRenderer(renderer);
        }

        /// <inheritdoc  />
        protected override void UpdateAxesOnRunFinished(LayeredGraph runtimeGraph, bool needsAutoScale)
        {
            // The casts throw if the runtime graph or its horizontal axis is of another type.
            var runtimeDigitalGraph =  (DigitalGraph)runtimeGraph;
            var horizontalAxis = (AxisDouble)runtimeDigitalGraph.HorizontalAxis;
            var horizontalAxisModel = GraphModel.HorizontalAxis;
            // Inversion, scale kind and adjuster are copied on every call.
            horizontalAxisModel.IsInverted = horizontalAxis.IsInverted;
            horizontalAxisModel.ScaleKind = horizontalAxis.ScaleKind;
            horizontalAxisModel.Adjuster = horizontalAxis.Adjuster;
            if(needsAutoScale)
            {
                // When autoscaling is still needed, the horizontal range and the digital axis
                // screen offset are not copied back.
                return;
            }
            horizontalAxisModel.Range = horizontalAxis.Range;

            var digitalAxis = runtimeDigitalGraph.DigitalAxis;
            GraphModel.DigitalAxis.ScreenOffset = digitalAxis.ScreenOffset;
        }

        /// <inheritdoc />
        protected override void SetAxisAdjusterToModelSetting(UIComponentViewModel axisViewModel)
        {
            // The Adjuster property is looked up by reflection on AxisDouble on each call, so
            // ProxiedElement must be an AxisDouble for SetValue to succeed. Only Cartesian axis
            // models are changed; other axis view models are left as they are.
            PropertyInfo adjusterProperty = typeof(AxisDouble).GetProperty("Adjuster");
            CartesianAxisModel axisModel = axisViewModel.Model as CartesianAxisModel;
            if (axisModel != null)
            {
                adjusterProperty.SetValue(axisViewModel.ProxiedElement, axisModel.Adjuster, null);
            }
        }

        /// <inheritdoc />
        protected override void SetAxisAdjusterToNone(UIComponentViewModel axisViewModel)
        {
            PropertyInfo adjusterProperty = typeof(AxisDouble).GetProperty("Adjuster");
            if (axisViewModel.Model is CartesianAxisModel)
            {
                // The adjuster is forced to None whatever the model's own setting is.
                adjusterProperty.SetValue(axisViewModel.ProxiedElement, RangeAdjuster.None, null);
            }
        }

        private void OnGraphChildrenCollectionChanging(object sender, NotifyCollectionChangingEventArgs e)
        {
            int removeCount = e.OldItems.Count;
            // The expected child count after the change is current + added − removed: 3 children
            // with 1 item added and none removed gives 4.
            int resultingCount = GraphElement.Children.Count + e.NewItems.Count - removeCount;

            var allModelCursors = GraphModel.Cursors;
            // The cursor views backed by model cursors are collected before the change and
            // materialized with ToList, so later model edits do not alter the list.
            // FindOrCreateViewModelForModel can create view models while this runs.
            IEnumerable<LVMultiPlotCursor> currentCursorViews = (from c in allModelCursors
                                                                 select EditControl.FindOrCreateViewModelForModel(ParentViewModel, c)).Select(vm => ((CursorViewModel)vm).CursorElement).ToList();

            // In the case where there are new cursor views that will not be represented in the cursor model (such as when
            // these collection changes are from a ObservableCollection resset and not undo/redo) update the cursor model after the
            // refresh, so that all changes are in a new transaction (otherwise the undo/redo framework pends these changes and
            // applies them out of order to other changes).
            if (GraphModel.Cursors.Count != resultingCount)
            {
                e.AddChangeCompleteCallback(() =>
                {
                    // If the transaction manager does not allow a transaction now, the model is
                    // not updated for this change.
                    if (GraphModel.TransactionManager.ShouldBeginTransaction() == BeginTransactionState.NotAllowed)
                    {
                        return;
                    }

                    // Update the model
                    using (IsViewUpdate.SetFlag())
                    {
                        using (GraphModel.ViewIsAddingComponent.SetFlag())
                        {
                            using (var tx = GraphModel.TransactionManager.BeginTransaction("changing cursors"))
                            {
                                for (int i = 0; i < removeCount; i++)
                                {
                                    // Removing at the same StartingIndex removeCount times deletes
                                    // a contiguous run, because each removal shifts the next item
                                    // into that index.
                                    GraphModel.Cursors.RemoveAt(e.StartingIndex);
                                }

                                for (int i = 0; i < e.NewItems.Count; i++)
                                {
                                    var newCursorView = (LVMultiPlotCursor)e.NewItems[i];
                                    // Views already backed by a model cursor are skipped; only
                                    // views with no model get a new CursorModel.
                                    if (!currentCursorViews.Contains(newCursorView))
                                    {
                                        var newCursorModel = CursorModel.Create(ElementCreateInfo.ForNew);
                                        newCursorModel.InitializeFromView(newCursorView.Label as string, newCursorView.Value, newCursorView.SnapToData, newCursorView.SnapToWatchedPlotsOnly, NationalInstruments.Controls.Runtime.SMVisibilityConverter.FromVisibility(newCursorView.Visibility), NationalInstruments.Controls.Runtime.SMVisibilityConverter.FromVisibility(newCursorView.LabelVisibility), this.GraphModel);
                                        // When the view gave no font setting, the new cursor's
                                        // content font falls back to the graph model's font; the
                                        // label font below does the same.
                                        if (newCursorModel.ContentFontSetting == null)
                                        {
                                            newCursorModel.ContentFont = this.GraphModel.Font;
                                        }

                                        if (newCursorModel.LabelFontSetting == null)
                                        {
                                            newCursorModel.LabelFont = this.GraphModel.Font;
                                        }

                                        // Insert in the same place the cursor was inserted in the view
                                        GraphModel.Cursors.Insert(i + e.StartingIndex, newCursorModel);
                                    }
                                }
                                // The removals and inserts are committed together as one "changing
                                // cursors" transaction.
                                tx.Commit();
                            }
                        }
                    }
                });
            }
        }


        /// <inheritdoc />
        public Thickness DesiredPlotAreaMargin => GraphElement.DesiredPlotAreaMargin;

        /// <inheritdoc />
        public Thickness PlotAreaMargin => GraphElement.PlotAreaMargin;
    }
}
