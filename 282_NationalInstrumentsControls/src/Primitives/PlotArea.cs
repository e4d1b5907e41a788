// Written new: declared nowhere in the tree; the graphs take it as their PART_PlotArea template part (LayeredGraph),
// PolarPlotArea and SmithPlotArea derive from it and replace its three layers, and the graphs call the members below.
// Built like InputPlotArea, the writable graph's plot area beside it.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Rendering;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// The area of a graph where the plots are drawn: a layer of children below the plots, the plots' data, and a layer
    /// of children above the plots.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [TemplatePart(Name = "PART_Root", Type = typeof(Panel))]
    public class PlotArea : Control
    {
        /// <summary>
        /// Identifies the <see cref="RenderMode"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty RenderModeProperty =
            DependencyProperty.Register(
                "RenderMode",
                typeof(RenderMode),
                typeof(PlotArea),
                new PropertyMetadata(RenderMode.Vector, (d, e) => ((PlotArea)d).OnRenderModeChanged()));

        private RenderArea _aboveRenderArea;
        private RenderArea _belowRenderArea;
        private DataPlotArea _dataPlotArea;
        private bool _dataPlotAreaRegistered;

        static PlotArea()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PlotArea), new FrameworkPropertyMetadata(typeof(PlotArea)));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PlotArea"/> class.
        /// </summary>
        public PlotArea()
        {
            IsTabStop = false;
            SizeChanged += OnSizeChanged;
        }

        /// <summary>
        /// Occurs when the plots need to be drawn again.
        /// </summary>
        public event EventHandler RedrawNeeded;

        /// <summary>
        /// Occurs when the actual render mode changes.
        /// </summary>
        public event EventHandler ActualRenderModeChanged;

        /// <summary>
        /// Gets or sets the render mode used to draw plot data.
        /// </summary>
        public RenderMode RenderMode
        {
            get { return (RenderMode)GetValue(RenderModeProperty); }
            set { SetValue(RenderModeProperty, value); }
        }

        /// <summary>
        /// Gets the render mode actually used to draw plot data.
        /// </summary>
        public RenderMode ActualRenderMode => Data.ActualRenderMode;

        /// <summary>
        /// Gets the layer drawn above the plots.
        /// </summary>
        protected virtual RenderArea AboveRenderArea =>
            _aboveRenderArea ?? (_aboveRenderArea = new CartesianRenderArea(this, GraphLayerPosition.AbovePlots));

        /// <summary>
        /// Gets the layer drawn below the plots.
        /// </summary>
        protected virtual RenderArea BelowRenderArea =>
            _belowRenderArea ?? (_belowRenderArea = new CartesianRenderArea(this, GraphLayerPosition.BelowPlots));

        /// <summary>
        /// Gets the area that draws the plots' data.
        /// </summary>
        protected virtual DataPlotArea DataPlotArea =>
            _dataPlotArea ?? (_dataPlotArea = new CartesianDataPlotArea(this));

        /// <summary>
        /// Gets the template root.
        /// </summary>
        protected Panel Root { get; private set; }

        /// <summary>
        /// Gets the render target owner that plots are hit tested against.
        /// </summary>
        internal IRenderTargetOwner HitTestOwner => DataPlotArea as IRenderTargetOwner;

        private DataPlotArea Data
        {
            get
            {
                var data = DataPlotArea;
                if (!_dataPlotAreaRegistered)
                {
                    _dataPlotAreaRegistered = true;
                    data.RenderMode = RenderMode;
                    data.RedrawNeeded += OnDataPlotAreaRedrawNeeded;
                    data.ActualRenderModeChanged += OnDataPlotAreaActualRenderModeChanged;
                }

                return data;
            }
        }

        /// <summary>
        /// Adds a child of the graph to the layer above or below the plots.
        /// </summary>
        public void AddChild(object child, GraphLayerPosition position)
        {
            var layer = position == GraphLayerPosition.AbovePlots ? AboveRenderArea : BelowRenderArea;
            if (!layer.RenderableCollection.Contains(child))
            {
                layer.RenderableCollection.Add(child);
            }
        }

        /// <summary>
        /// Removes a child of the graph from the layer that holds it.
        /// </summary>
        public void RemoveChild(object child)
        {
            AboveRenderArea.RenderableCollection.Remove(child);
            BelowRenderArea.RenderableCollection.Remove(child);
        }

        /// <summary>
        /// Caches the processed data of the given plots and draws all cached plots.
        /// </summary>
        public void RenderPlotData(IQueryableGraph graph, IReadOnlyDictionary<int, PlotData> plotData)
        {
            Data.CachePlotData(graph, plotData);
            Data.RenderPlotData();
        }

        /// <summary>
        /// Draws the cached plot data again.
        /// </summary>
        public void RenderCachedPlotData()
        {
            Data.RenderPlotData();
        }

        /// <summary>
        /// Draws the cached plot data and the layers again.
        /// </summary>
        public void RenderData()
        {
            Data.RenderPlotData();
            AboveRenderArea.Invalidate();
            BelowRenderArea.Invalidate();
        }

        /// <summary>
        /// Clears the drawn data of a plot.
        /// </summary>
        public void ClearPlotData(int plotIndex)
        {
            Data.ClearPlotData(plotIndex);
        }

        /// <summary>
        /// Clears the phosphor state of the drawn data.
        /// </summary>
        public void ClearPhosphorState()
        {
            Data.ClearPhosphorState();
        }

        /// <inheritdoc/>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            var oldRoot = Root;
            Root = GetTemplateChild("PART_Root") as Panel;
            if (oldRoot != null)
            {
                oldRoot.Children.Remove(BelowRenderArea);
                oldRoot.Children.Remove(Data);
                oldRoot.Children.Remove(AboveRenderArea);
            }

            if (Root != null)
            {
                // The layers are stacked in drawing order: below the plots, the plots, above the plots.
                Root.Children.Add(BelowRenderArea);
                Root.Children.Add(Data);
                Root.Children.Add(AboveRenderArea);
            }

            OnRedrawNeeded(EventArgs.Empty);
        }

        /// <summary>
        /// Raises the <see cref="RedrawNeeded"/> event.
        /// </summary>
        protected virtual void OnRedrawNeeded(EventArgs e)
        {
            RedrawNeeded?.Invoke(this, e);
        }

        private void OnRenderModeChanged()
        {
            Data.RenderMode = RenderMode;
        }

        private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            OnRedrawNeeded(e);
        }

        private void OnDataPlotAreaRedrawNeeded(object sender, EventArgs e)
        {
            OnRedrawNeeded(e);
        }

        private void OnDataPlotAreaActualRenderModeChanged(object sender, EventArgs e)
        {
            ActualRenderModeChanged?.Invoke(this, e);
        }
    }
}
