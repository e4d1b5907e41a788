using System.Linq;

using System.Windows;

using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Handles overall management of a LabVIEW graph/chart.
    /// </summary>
    public class LVRuntimeGraphManager : DependencyObject
    {
        #region public static DependencyProperty GraphProperty
        /// <summary>
        /// Identifies the LVRuntimeGraphManager.Graph dependency property.
        /// </summary>
        public static readonly DependencyProperty GraphProperty =
            DependencyProperty.RegisterAttached("Graph", typeof(GraphBase), typeof(LVRuntimeGraphManager),
                new PropertyMetadata(null, GraphChanged));

        /// <summary>
        /// Gets the graph owning the element.
        /// </summary>
        /// <param name="element">The System.Windows.UIElement from which to read the Graph attached property.</param>
        /// <returns>The value of the Graph attached property</returns>
        public static GraphBase GetGraph(UIElement element)
        {
            element.GuardParam("element").NotNull();
            return (GraphBase)element.GetValue(GraphProperty);
        }

        /// <summary>
        /// Sets the graph owning the element.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="value">The new owner of the element.</param>
        public static void SetGraph(UIElement element, GraphBase value)
        {
            element.GuardParam("element").NotNull();
            element.SetValue(GraphProperty, value);
        }
        #endregion

        #region HadManualScaleUpdate
        /// <summary>
        /// Identifies the LVRuntimeGraphManager.HadManualScaleUpdate dependency property.
        /// </summary>
        public static readonly DependencyProperty HadManualScaleUpdateProperty =
            DependencyProperty.RegisterAttached("HadManualScaleUpdate", typeof(bool?), typeof(LVRuntimeGraphManager),
            new PropertyMetadata(null));

        /// <summary>
        /// Gets whether or not there has been a manual range update to the element.
        /// </summary>
        /// <param name="element">The System.Windows.UIElement from which to read the HadManualScaleUpdate attached property.</param>
        /// <returns>The value of the HadManualScaleUpdate attached property</returns>
        public static bool? GetHadManualScaleUpdate(UIElement element)
        {
            element.GuardParam("element").NotNull();
            return (bool?)element.GetValue(HadManualScaleUpdateProperty);
        }

        /// <summary>
        /// Sets whether or not there has been a manual range update to the element.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="value">Whether or not there has been an update to the object.</param>
        public static void SetHadManualScaleUpdate(UIElement element, bool? value)
        {
            element.GuardParam("element").NotNull();
            element.SetValue(HadManualScaleUpdateProperty, value);
        }

        /// <summary>
        /// Holds the per-graph listener so it can be found again when scales change or the graph is
        /// detached.
        /// </summary>
        private static readonly DependencyProperty ScaleDataMapperListenerProperty =
            DependencyProperty.RegisterAttached("ScaleDataMapperListener", typeof(IWeakEventListener<IDataMapper>),
                typeof(LVRuntimeGraphManager), new PropertyMetadata(null));

        private static IWeakEventListener<IDataMapper> GetScaleDataMapperListener(LayeredGraph element)
        {
            element.GuardParam("element").NotNull();
            return (IWeakEventListener<IDataMapper>)element.GetValue(ScaleDataMapperListenerProperty);
        }

        private static void SetScaleDataMapperListener(LayeredGraph element, IWeakEventListener<IDataMapper> value)
        {
            element.GuardParam("element").NotNull();
            element.SetValue(ScaleDataMapperListenerProperty, value);
        }
        #endregion

        /// <summary>
        /// Moves scale range tracking from the previous graph to the new one whenever the Graph
        /// attached value changes.
        /// </summary>
        private static void GraphChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Teardown runs only if a listener was stored; a graph attached without one keeps its
            // subscriptions untouched.
            if (e.OldValue is LayeredGraph oldGraph)
            {
                IWeakEventListener<IDataMapper> listener = GetScaleDataMapperListener(oldGraph);
                if (listener != null)
                {
                    UnregisterDataMapperChangedHandlers(listener, oldGraph, oldGraph.AllScales);
                    // Detaching the static handler stops this graph's scale changes from reaching
                    // a listener that has already been cleared.
                    oldGraph.AllScales.CollectionChanging -= UpdateDataMapperChangedHandlers;
                    // Clearing the stored listener lets the old graph drop it, and a later
                    // reattach creates a fresh one.
                    SetScaleDataMapperListener(oldGraph, null);
                }
            }

            if (e.NewValue is LayeredGraph newGraph)
            {
                // The listener is stored on the graph before scales are registered, so the
                // collection handler can look it up once scales change.
                IWeakEventListener<IDataMapper> listener = CreateListener(newGraph);
                // The collection handler is static and shared by every graph, so it finds the
                // right graph and listener through the changed scale's GraphParent rather than
                // through captured state.
                newGraph.AllScales.CollectionChanging += UpdateDataMapperChangedHandlers;
                RegisterDataMapperChangedHandlers(listener, newGraph, newGraph.AllScales);
            }
        }

        private static IWeakEventListener<IDataMapper> CreateListener(LayeredGraph newGraph)
        {
            // The callback captures the graph, so each graph gets its own listener and the flag is
            // written to the graph, not to the element carrying the Graph property.
            var listener = WeakEvent.CreateDataMapperChangedListener((s, e) =>
            {
                // Any range change not tagged with the adjust-range source counts as manual; an
                // automatic adjustment after a manual one resets the flag to false.
                var manualUpdate = e.Source != DataMapperChangedEventArgs.AdjustRangeSource;
                LVRuntimeGraphManager.SetHadManualScaleUpdate(newGraph, manualUpdate);
            });
            SetScaleDataMapperListener(newGraph, listener);
            return listener;
        }

        private static void RegisterDataMapperChangedHandlers(IWeakEventListener<IDataMapper> listener,
            LayeredGraph graph, System.Collections.Generic.IEnumerable<IScaleObserver> observers)
        {
            foreach (IScaleObserver observer in observers)
            {
                var scale = observer.Value;
                // Only double axes, polar radius axes and color scales are watched; other scale
                // types never affect the manual-update flag.
                if (scale is AxisDouble || scale is PolarRadiusAxis || scale is IColorScale)
                {
                    IDataMapper dataMapper = scale.GetDataMapper(graph);
                    listener.Add(dataMapper);
                }
            }
        }

        private static void UnregisterDataMapperChangedHandlers(IWeakEventListener<IDataMapper> listener,
            LayeredGraph graph, System.Collections.Generic.IEnumerable<IScaleObserver> observers)
        {
            foreach (IScaleObserver observer in observers)
            {
                var scale = observer.Value;
                // Unlike registration, no type filter is applied here, so removal is attempted for
                // every scale's data mapper, including ones never added.
                IDataMapper dataMapper = scale.GetDataMapper(graph);
                listener.Remove(dataMapper);
            }
        }

        private static void UpdateDataMapperChangedHandlers(object sender, NotifyCollectionChangingEventArgs e)
        {
            // Only the first changed item is used to find the graph; NewItems is checked first, so
            // a replace or add resolves through the incoming scale and a removal through the
            // outgoing one.
            var item = e.NewItems.Count > 0 ? e.NewItems[0] : e.OldItems[0];
            LayeredGraph graph = Proxy.UnwrapTo<LayeredGraph>(item.AssertType<IGraphComponentObserver>().GraphParent);
            IWeakEventListener<IDataMapper> listener = GetScaleDataMapperListener(graph);
            // Old items are unregistered before new ones are registered, so a scale that appears
            // in both lists ends up subscribed rather than removed.
            UnregisterDataMapperChangedHandlers(listener, graph,
                e.OldItems.Cast<IScaleObserver>());
            RegisterDataMapperChangedHandlers(listener, graph, e.NewItems.Cast<IScaleObserver>());
        }
    }
}
