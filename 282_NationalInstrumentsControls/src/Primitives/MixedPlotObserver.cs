using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// An object that provides render support for a MixedPlot and is
    /// a proxy for the renderable actual plot it wraps.
    /// </summary>
    public class MixedPlotObserver : PlotObserverBase<MixedPlot>
    {
        /// <summary>
        /// Null when observing a single plot; set only by the aggregating constructor, and its
        /// presence makes UpdateIsValid a no-op.
        /// </summary>
        private readonly PlotObserverCollection _allPlots;

        /// <summary>
        /// Initializes a new instance of the MixedPlotObserver class.
        /// </summary>
        /// <param name="parent">The parent of this observer.</param>
        /// <param name="component">The plot to observe.</param>
        public MixedPlotObserver(MixedGraph parent, MixedPlot component) 
            : this(parent, component, ObserverConstants.MixedPlotProperties)
        {
        }

        /// <summary>
        /// Initializes a new instance of the MixedPlotObserver class.
        /// </summary>
        /// <param name="parent">The parent of this observer.</param>
        /// <param name="component">The plot to observe.</param>
        /// <param name="componentProperties">The properties on the component to observe for changes.</param>
        protected MixedPlotObserver(MixedGraph parent, MixedPlot component, params string[] componentProperties) 
            : base(parent, component, componentProperties)
        {
            // The actual plot is observed with the cartesian property set, so changes inside the
            // wrapped analog or digital plot reach this proxy as well as changes on the mixed plot
            // itself.
            ActualPlotObserver = new RenderablePlotObserver<IRenderablePlot>(parent, component.RenderableActualPlot, ObserverConstants.CartesianPlotProperties);
            ActualPlotObserver.Change += OnActualPlotObserverChanged;
            // Must be null before UpdateIsValid runs; the aggregating constructor assigns it only
            // after this constructor returns.
            _allPlots = null;
            UpdateIsValid();
        }

        /// <summary>
        /// Called when a property on the observed plot has changed, triggering a graph update
        /// if required.
        /// </summary>
        /// <param name="propertyName">The name of the property that changed.</param>
        /// <param name="oldValue">The previous property value.</param>
        /// <param name="newValue">The new property value.</param>
        protected override void OnComponentPropertyChanged(string propertyName, object oldValue, object newValue)
        {
            // Validity is rechecked on every property change because the plot may have been moved
            // to another graph or removed from its collection.
            UpdateIsValid();

            // When the mixed plot swaps its inner plot, the inner observer is retargeted rather
            // than rebuilt, which keeps its Change subscription in place.
            if (propertyName.OrdinalEqual("ActualPlot"))
            {
                // A null new value is allowed, so the inner observer may end up observing no plot.
                var newRenderableActualPlot = newValue.AssertTypeOrNull<IRenderablePlot>();
                ActualPlotObserver.UpdatePlot(newRenderableActualPlot);
            }

            // Runs after the inner observer is retargeted so that listeners see the new actual
            // plot.
            base.OnComponentPropertyChanged(propertyName, oldValue, newValue);
        }

        /// <summary>
        /// Internal constructor used to create an observer that observes
        /// more than one plot.
        /// </summary>
        /// <param name="parent">The parent of this observer.</param>
        /// <param name="allPlots">The collection of plots represented by this observer.</param>
        [SuppressMessage("Microsoft.Design", "CA2222:Do not decrease inherited member visibility", Justification = "For internal use only.")]
        internal MixedPlotObserver(MixedGraph parent, PlotObserverCollection allPlots) 
            : this(parent, 
                   allPlots[0].UnwrapTo<MixedPlot>(), 
                   ObserverConstants.DefaultMixedPlotProperties)
        {
            _allPlots = allPlots;
            // If we are aggregating plots together but don't oberve the whole collection
            // when it changes we need a way to know when user replaces a plot observer
            // and re-set up the plot aggregator to have the new plot's data.
            _allPlots.CollectionChanging += OnAllPlotsCollectionChanging;
            // Set directly because UpdateIsValid skips all checks once _allPlots is set.
            IsValid = true;

            Func<Action> callback;

            // The logic for arranging the actual plot observers is more compliated than passing in the
            // arguments to the constructor call to set up our baseclass.
            NotifyCollectionChangingEventArgs collectionChanging = NotifyCollectionChangingEventArgs.Create(_allPlots, null, 0, out callback);

            // Simulate the first collection changed to represent the first item that was added. We have to 
            // split this up into 2 calls to prevent the base object being set up from being overwritten.
            OnAllPlotsCollectionChanging(allPlots, collectionChanging);
            // The first invocation returns the completion action and the second runs it, which
            // calls ReplaceDefaultObserver with no old observer and takes scales and component
            // from allPlots[0].
            callback()();
        }

        /// <summary>
        /// Updates the MixedPlot component.
        /// </summary>
        /// <param name="plot">The new MixedPlot component.</param>
        internal void UpdatePlot(MixedPlot plot)
        {
            // Switching components does not touch scales; those are set separately through
            // UpdateScales.
            Component = plot;
            UpdateIsValid();
            ActualPlotObserver.UpdatePlot(plot.RenderableActualPlot);
        }

        /// <summary>
        /// Updates the scale observers of the observer.
        /// </summary>
        /// <param name="scaleObservers">Enumeration of the scale observer objects.</param>
        internal void UpdateScales(IEnumerable<IScaleObserver> scaleObservers)
        {
            // ScalesCore is replaced before the inner observer is updated, so the inner observer
            // receives the new Scales.
            ScalesCore.ReplaceAll(scaleObservers);
            // The resulting "Scales" change from the inner observer is swallowed in
            // OnActualPlotObserverChanged and is not forwarded.
            ActualPlotObserver.UpdateScales(Scales);

            // Digital plots also keep scales on their signal plots, so those must be updated too.
            if (ActualPlotObserver.Plot is DigitalPlot)
            {
                ((DigitalPlot)ActualPlotObserver.Plot).UpdateSignalPlotScales(Scales);
            }
        }

        /// <summary>
        /// Gets the actual plot observer of the MixedPlotObserver.
        /// </summary>
        public RenderablePlotObserver<IRenderablePlot> ActualPlotObserver { get; }

        private void UpdateIsValid()
        {
            if (_allPlots != null)
            {
                // This has been updated from the aggregator, so don't try to check it against the plot.
                return;
            }

            // Valid only while the plot belongs to this observer's graph and has a nonnegative
            // index; a negative index marks a plot that is not in a collection.
            IsValid = GraphParent.Equals(Plot.GraphParent) && (Plot.Index >= 0);
        }

        /// <summary>
        /// Crosses the proxy boundary. Forwards the change, except when
        /// the actual plot observer has changed plot scale observers.
        /// That is consumed by this object as public API for this object.
        /// </summary>
        private void OnActualPlotObserverChanged(object o, ObservedChangeEventArgs e)
        {
            //only forward the change if it isn't for the case of our internal API update
            if (!e.MemberName.OrdinalEqual("Scales"))
            {
                OnChange(e);
            }
        }

        /// <summary>
        /// Called when the user replaces an item at index zero of the aggregated plot observer collection.
        /// When the user removes a plot from the graph control we need to rebuild the observer to use the
        /// new plot instance.
        /// </summary>
        /// <param name="sender">Not used.</param>
        /// <param name="e">The new plot.</param>
        private void OnAllPlotsCollectionChanging(object sender, NotifyCollectionChangingEventArgs e)
        {
            // Only care about collection change at index 0, which could replace the default plot.
            if (e.StartingIndex != 0)
            {
                // Changes at any other index leave the default plot alone and need no rebuild.
                return;
            }
            
            // A pure insert has no old items, and the old observer is then null.
            var oldObserver = (e.OldItems.Count > 0) ? e.OldItems[0].AssertType<MixedPlotObserver>() : null;
            var oldActualPlotObserver = (oldObserver != null) ? oldObserver.ActualPlotObserver : null;

            // The new item can only be read after the change completes, so the rewiring is
            // deferred to the completion callback.
            e.AddChangeCompleteCallback(delegate
                {
                    var newObserver = _allPlots[0].AssertType<MixedPlotObserver>();
                    ReplaceDefaultObserver(oldObserver, newObserver);
                    //unsubscribe + subscribe to the proper change events
                    ActualPlotObserver.ReplaceDefaultObserver(oldActualPlotObserver, newObserver.ActualPlotObserver);
                });
        }

        /// <summary>
        /// Called when the user has replaced the default plot observer, which could be the case
        /// of removing a plot from a graph control.
        /// 
        /// This function rebuilds the Scales collection and replaces the missing Component.
        /// </summary>
        internal void ReplaceDefaultObserver(IPlotObserver oldObserver, IPlotObserver newObserver)
        {
            //stop listening to the old observer's changes
            if (oldObserver != null)
            {
                // Unsubscribing first stops a replaced default observer from pushing its scale
                // edits into this aggregate.
                oldObserver.Scales.CollectionChanging -= OnScalesCollectionChanging;
            }
            //copy the scales from the new observer
            ScalesCore.ReplaceAll(newObserver.Scales);
            //listen to the new observer's changed
            newObserver.Scales.CollectionChanging += OnScalesCollectionChanging;
            //now reset the component to the new plot, because the old plot is not there
            Component = newObserver.UnwrapTo<MixedPlot>();
            
        }

        /// <summary>
        /// Called when the scales collection is changing on the underlying default observer,
        /// so that it's updated in the aggregated collection.
        /// </summary>
        private void OnScalesCollectionChanging(object sender, NotifyCollectionChangingEventArgs e)
        {
            // Mirrors the edit on the same range. For example, StartingIndex 1 with one old item
            // and two new items replaces index 1 with two scales.
            ScalesCore.ReplaceRange(e.StartingIndex, e.OldItems.Count, e.NewItems.AssertType<IEnumerable<IScaleObserver>>());
        }
    }
}
