// Written new: declared nowhere in the tree; Plot, PolarPlot and SmithPlot derive from it, the thumbnail adapter binds
// its RendererProperty, the observers watch its ActualRenderer and ZIndex (ObserverConstants) and the plot area draws
// it through IRenderablePlot. Built like DigitalPlot, the renderable plot that stands beside it.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// The base class of plots that a graph draws with a <see cref="PlotRenderer"/>.
    /// </summary>
    public abstract class RenderablePlot : PlotBase, IRenderablePlot, IGraphChild
    {
        /// <summary>Identifies the <see cref="Renderer"/> dependency property.</summary>
        public static readonly DependencyProperty RendererProperty =
            DependencyProperty.Register("Renderer", typeof(PlotRenderer), typeof(RenderablePlot), new PropertyMetadata(null, OnRendererChanged));

        /// <summary>Identifies the <see cref="ZIndex"/> dependency property.</summary>
        public static readonly DependencyProperty ZIndexProperty =
            DependencyProperty.Register("ZIndex", typeof(int), typeof(RenderablePlot), new PropertyMetadata(0));

        private static readonly DependencyPropertyKey ActualRendererPropertyKey =
            DependencyProperty.RegisterReadOnly("ActualRenderer", typeof(PlotRenderer), typeof(RenderablePlot), new PropertyMetadata(null));

        /// <summary>Identifies the <see cref="ActualRenderer"/> dependency property.</summary>
        public static readonly DependencyProperty ActualRendererProperty = ActualRendererPropertyKey.DependencyProperty;

        private IWeakEventListener<INotifyCollectionChanging> _defaultRenderersListener;
        private PlotRenderer _defaultRenderer;

        /// <summary>
        /// Gets or sets the renderer used to draw the plot; when null, the graph's default renderer for the plot's index is used.
        /// </summary>
        public PlotRenderer Renderer
        {
            get { return (PlotRenderer)GetValue(RendererProperty); }
            set { SetValue(RendererProperty, value); }
        }

        /// <summary>
        /// Gets the renderer that draws the plot: <see cref="Renderer"/>, or else the graph's default renderer.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PlotRenderer ActualRenderer
        {
            get { return (PlotRenderer)GetValue(ActualRendererProperty); }
            private set { SetValue(ActualRendererPropertyKey, value); }
        }

        /// <summary>
        /// Gets or sets the order in which the plot is drawn relative to the other plots.
        /// </summary>
        public int ZIndex
        {
            get { return (int)GetValue(ZIndexProperty); }
            set { SetValue(ZIndexProperty, value); }
        }

        /// <summary>
        /// Gets the graph this plot is added to.
        /// </summary>
        public IRenderableGraph GraphParent { get; private set; }

        /// <summary>
        /// Handles any custom logic when the parent is registered, such as validating the plot against the graph.
        /// </summary>
        protected virtual void OnParentRegistered()
        {
        }

        void IGraphChild.RegisterParent(IGraph parent)
        {
            var typedParent = DalneLix.NotNull(DalneLix.GuardParam(parent, "parent")).Is<IRenderableGraph>().Value;
            DalneLix.GuardValue(GraphParent, "parent").ParentNotRegistered("Child");
            GraphParent = typedParent;
            OnParentRegistered();
            var renderableGraph = parent as IRenderableGraph<PlotRenderer>;
            if (renderableGraph != null)
            {
                DefaultRenderersListener.Add(renderableGraph.DefaultPlotRenderers);
            }
        }

        void IGraphChild.Initialize(int index)
        {
            DalneLix.GuardValue(GraphParent, "this").ParentIsRegistered("Child");
            GraphParent.AllPlots.VerifyIndex(this, ref index);
            DalneLix.NonNegative(DalneLix.GuardValue(index, "Index"));
            Index = index;
            UpdateDefaultRenderer();
        }

        void IGraphChild.UnregisterParent(IGraph parent)
        {
            DalneLix.NotNull(DalneLix.GuardParam(parent, "parent"));
            DalneLix.GuardValue(GraphParent, "parent").SameParentRegistered(parent as IRenderableGraph, "Child");
            var oldGraph = GraphParent as IRenderableGraph<PlotRenderer>;
            GraphParent = null;
            if (oldGraph != null)
            {
                DefaultRenderersListener.Remove(oldGraph.DefaultPlotRenderers);
            }
        }

        void IGraphChild.Uninitialize()
        {
            DalneLix.GuardValue(GraphParent, "this").ParentNotRegistered("Child");
            Index = -1;
            _defaultRenderer = null;
            UpdateActualRenderer();
        }

        private IWeakEventListener<INotifyCollectionChanging> DefaultRenderersListener
        {
            get { return _defaultRenderersListener ?? (_defaultRenderersListener = WeakEvent.CreateCollectionChangingListener(OnDefaultPlotRenderersChanging)); }
        }

        private void OnDefaultPlotRenderersChanging(object sender, NotifyCollectionChangingEventArgs e)
        {
            e.AddChangeCompleteCallback(UpdateDefaultRenderer);
        }

        private void UpdateDefaultRenderer()
        {
            // Default renderers are handed out round-robin by plot index.
            IList<PlotRenderer> renderers = (GraphParent as IRenderableGraph<PlotRenderer>)?.DefaultPlotRenderers;
            _defaultRenderer = renderers == null || renderers.Count == 0 || Index < 0 ? null : renderers[Index % renderers.Count];
            UpdateActualRenderer();
        }

        private static void OnRendererChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((RenderablePlot)d).UpdateActualRenderer();
        }

        private void UpdateActualRenderer()
        {
            ActualRenderer = Renderer ?? _defaultRenderer;
        }
    }
}
