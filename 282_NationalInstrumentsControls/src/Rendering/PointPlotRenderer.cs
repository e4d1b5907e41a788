using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Internal;

namespace NationalInstruments.Controls.Rendering
{
    /// <summary>
    /// A renderer for plot data which draw points on a graph with a specified shape. 
    /// This is typically rendered around the locactions of the individual points in an 
    /// underlying <see cref="PlotRenderer.Plot"/>.
    /// </summary>
    public sealed class PointPlotRenderer : PlotRenderer
    {
        /// <summary>
        /// Shared by all instances; filled once by the static constructor, so every renderer maps
        /// the same dependency properties onto the drawn shapes.
        /// </summary>
        private static readonly RenderTargetOptionsCreator _visualOptionsCreator = new RenderTargetOptionsCreator();
        /// <summary>
        /// Assigned only in InitializeType; every instance returns the same object from
        /// GetDataRequirements.
        /// </summary>
        private static DataRequirements _dataRequirements;

        /// <summary>
        /// Created lazily on first use through Options, then reused for every later render of this
        /// instance.
        /// </summary>
        private RenderTargetOptions _options;

        /// <summary>
        /// Identifies the Fill dependency property, which indicates
        /// the Brush that fills the interior of each shape at each data point.
        /// </summary>
        public static readonly DependencyProperty FillProperty = 
            System.Windows.Shapes.Shape.FillProperty.AddOwner(typeof(PointPlotRenderer),
            new PropertyMetadata(Brushes.Green, OnVisualPropertyChanged));

        /// <summary>
        /// Identifies the Stroke dependency property, which indicates
        /// the Brush of each line stroked at each data point.
        /// </summary>
        public static readonly DependencyProperty StrokeProperty =
            System.Windows.Shapes.Shape.StrokeProperty.AddOwner(typeof(PointPlotRenderer),
            new PropertyMetadata(Brushes.Black, OnVisualPropertyChanged));

        /// <summary>
        /// Identifies the StrokeDashArray dependency property, which represents the 
        /// pattern of dashes and gaps that is used to draw the outline of each line
        /// segment that surrounds each shape.
        /// </summary>
        public static readonly DependencyProperty StrokeDashArrayProperty =
            System.Windows.Shapes.Shape.StrokeDashArrayProperty.AddOwner(typeof(PointPlotRenderer));

        /// <summary>
        /// Identifies the StrokeDashCap dependency property, which represents the type 
        /// of shape that is applied to the ends of dashes in the dash array of a line
        /// segment that surrounds each shape.
        /// </summary>
        public static readonly DependencyProperty StrokeDashCapProperty =
            System.Windows.Shapes.Shape.StrokeDashCapProperty.AddOwner(typeof(PointPlotRenderer));

        /// <summary>
        /// Identifies the StrokeEndLineCap dependency property, which indicates 
        /// the shape that is at the end of the line segment that surrounds each shape.
        /// </summary>
        public static readonly DependencyProperty StrokeEndLineCapProperty =
            System.Windows.Shapes.Shape.StrokeEndLineCapProperty.AddOwner(typeof(PointPlotRenderer));

        /// <summary>
        /// Identifies the StrokeStartLineCap dependency property, which  
        /// indicates the shape that is at the start of the line segment that surrounds each shape.
        /// </summary>
        public static readonly DependencyProperty StrokeStartLineCapProperty =
            System.Windows.Shapes.Shape.StrokeStartLineCapProperty.AddOwner(typeof(PointPlotRenderer));

        /// <summary>
        /// Identifies the StrokeLineJoin dependency property. StrokeLineJoin indicates the way that 
        /// the joints between the line segments in each shape are drawn.
        /// </summary>
        public static readonly DependencyProperty StrokeLineJoinProperty =
            System.Windows.Shapes.Shape.StrokeLineJoinProperty.AddOwner(typeof(PointPlotRenderer));

        /// <summary>
        /// Identifies the StrokeDashOffset dependency property, which  
        /// indicates the distance in the dash sequence to start a dash in each line segment around each shape.
        /// </summary>
        public static readonly DependencyProperty StrokeDashOffsetProperty =
            System.Windows.Shapes.Shape.StrokeDashOffsetProperty.AddOwner(typeof(PointPlotRenderer));

        /// <summary>
        /// Identifies the StrokeMiterLimit dependency property, which describes how far in each shape
        /// from its extremes mitering will be computed.
        /// </summary>
        public static readonly DependencyProperty StrokeMiterLimitProperty =
            System.Windows.Shapes.Shape.StrokeMiterLimitProperty.AddOwner(typeof(PointPlotRenderer));

        /// <summary>
        /// Identifies the StrokeThickness dependency property, which indicates
        /// the line thickness of the surrounding outline of each shape.
        /// </summary>
        public static readonly DependencyProperty StrokeThicknessProperty =
            System.Windows.Shapes.Shape.StrokeThicknessProperty.AddOwner(typeof(PointPlotRenderer));

        /// <summary>
        /// Identifies the Size dependency property, which indicates
        /// the size of each shape at each data point.
        /// </summary>
        public static readonly DependencyProperty SizeProperty =
            DependencyProperty.Register("Size", typeof(Size), typeof(PointPlotRenderer),
            new PropertyMetadata(new Size(5, 5), OnVisualPropertyChanged));

        /// <summary>
        /// Identifies the Shape dependency property, which indicates 
        /// the shape of each graphic at each data point.
        /// </summary>
        public static readonly DependencyProperty ShapeProperty =
            DependencyProperty.Register("Shape", typeof(PointShape), typeof(PointPlotRenderer),
            new PropertyMetadata(PointShape.Ellipse, OnVisualPropertyChanged),
            DependencyPropertyCallbacks.IsNotNull<PointShape>);

        /// <summary>
        /// This method returns metadata information about data which is required to show the point plot.
        /// </summary>
        /// <returns>returns a <see cref="DataRequirements"/> object containing the metadata information.</returns>
        public override DataRequirements GetDataRequirements()
        {
            // Returns the shared object built in the static constructor, so it is never null once
            // the type is initialized.
            return _dataRequirements;
        }

        /// <summary>
        /// This method is used to render the legend 
        /// </summary>
        /// <param name="renderArgs">The arguments for rendering the legend.</param>
        protected override void RenderLegendCore(LegendRenderArgs renderArgs)
        {
            // The legend draws the same shape over a fixed set of sample points instead of the
            // plot's data, so its look matches the graph.
            RenderInternal(renderArgs.RenderTarget, DefaultLegendPointData);
        }

        /// <summary>
        /// This method is used to render the graph. 
        /// </summary>
        /// <param name="renderArgs">The arguments for rendering the plot.</param>
        protected override void RenderGraphCore(PlotRenderArgs renderArgs)
        {
            // Only the first two buffers are read: index 0 holds the horizontal positions and
            // index 1 the vertical ones, in the order of the dimensions declared in the data
            // requirements.
            RenderInternal(renderArgs.RenderTarget, renderArgs.RelativeData);
        }

        /// <summary>
        /// This method is used to render raw data. 
        /// </summary>
        /// <param name="rawDataRenderArgs">The arguments for rendering the raw plot data.</param>
        /// <returns>always <c>true</c>, as this renderer can fully render the raw data itself.</returns>
        protected override bool TryRenderRawDataCore(PlotRenderArgs rawDataRenderArgs)
        {
            // Reports success whether or not anything was drawn, so the caller never falls back to
            // the relative-data path for this renderer.
            return RenderInternal(rawDataRenderArgs.RawDataRenderTarget, rawDataRenderArgs.PlotData);
        }

        /// <summary>
        /// True only when something would be visible: a fill, or a stroke with positive thickness,
        /// and a size that is positive in both directions. For example, Fill null, Stroke black,
        /// thickness 0 and size 5x5 draws nothing.
        /// </summary>
        private bool CanRender
        {
            get
            {
                // Read once into a local so Width and Height come from a single GetValue call.
                Size size = Size;
                return (Fill != null || (Stroke != null && StrokeThickness > 0))
                    && size.Width > 0
                    && size.Height > 0;
            }
        }

        /// <summary>
        /// Draws nothing when CanRender is false; with fewer than two buffers, data[1] has no
        /// element to return.
        /// </summary>
        private void RenderInternal(IRenderTarget target, RelativeDataCollection data)
        {
            if (CanRender)
            {
                // The shape and size are passed per call, while brush and pen settings come from
                // the shared option set.
                target.DrawShapes(Options, data[0], data[1], Shape, Size);
            }
        }

        /// <summary>
        /// Raw data goes to the target unchanged; unlike the relative path, no buffers are picked
        /// out here.
        /// </summary>
        private bool RenderInternal(IRawDataRenderTarget target, PlotData plotData)
        {
            if (CanRender)
            {
                target.DrawShapes(Options, plotData, Shape, Size);
            }

            return true;
        }

        internal override Restricted.IProxyLicenser LicenseCheck()
        {
            return new WpfStandardLicenser(typeof(PointPlotRenderer));
        }

        /// <summary>
        /// The static constructor is kept so the options creator is filled before any instance is
        /// made.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline",
            Justification = "AUTOGEN: Initializes static members.")]
        static PointPlotRenderer()
        {
            InitializeType();
        }

        private static void InitializeType()
        {
            // Each target option is tied to the dependency property of the same name, so a change
            // to one of these values reaches the drawn shapes. FillRule is fixed to Nonzero and
            // cannot be changed by a property.
            _visualOptionsCreator
                 .AddProperty(RenderTargetOptionsProperty.Fill, FillProperty)
                 .AddProperty(RenderTargetOptionsProperty.Stroke, StrokeProperty)
                 .AddProperty(RenderTargetOptionsProperty.StrokeDashArray, StrokeDashArrayProperty)
                 .AddProperty(RenderTargetOptionsProperty.StrokeDashCap, StrokeDashCapProperty)
                 .AddProperty(RenderTargetOptionsProperty.StrokeDashOffset, StrokeDashOffsetProperty)
                 .AddProperty(RenderTargetOptionsProperty.StrokeEndLineCap, StrokeEndLineCapProperty)
                 .AddProperty(RenderTargetOptionsProperty.StrokeLineJoin, StrokeLineJoinProperty)
                 .AddProperty(RenderTargetOptionsProperty.StrokeMiterLimit, StrokeMiterLimitProperty)
                 .AddProperty(RenderTargetOptionsProperty.StrokeStartLineCap, StrokeStartLineCapProperty)
                 .AddProperty(RenderTargetOptionsProperty.StrokeThickness, StrokeThicknessProperty)
                 .AddSetting(RenderTargetOptionsSetting.FillRule, FillRule.Nonzero);

            // No culling, and decimation keeps points that fall at the same place together. Index
            // data gives the independent dimension and sample data the dependent one; this order
            // fixes which relative buffer is data[0] and which is data[1].
            _dataRequirements = new DataRequirements(
                 DataCulling.None,
                 DataDecimation.CoLocated,
                 new DataDimension(DataDimensionSource.IndexData, DataDimensionScale.IndependentScale),
                 new DataDimension(DataDimensionSource.SampleData, DataDimensionScale.DependentScale));
        }

        #region Public Properties

        /// <summary>
        /// Gets or sets a Brush that specifies how to fill the interior of a Shape.
        /// </summary>
        public Brush Fill
        {
            get { return (Brush)GetValue(FillProperty); }
            set { SetValue(FillProperty, value); }
        }

        /// <summary>
        /// Gets or sets a Brush that specifies how the Shape outline is painted.
        /// </summary>
        public Brush Stroke
        {
            get { return (Brush)GetValue(StrokeProperty); }
            set { SetValue(StrokeProperty, value); }
        }

        /// <summary>
        /// Gets or sets a collection of Double values that indicates the pattern of dashes and gaps that is used to outline shapes.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly",
            Justification = "Matches existing Stroke property pattern.")]
        public DoubleCollection StrokeDashArray
        {
            get { return (DoubleCollection)GetValue(StrokeDashArrayProperty); }
            set { SetValue(StrokeDashArrayProperty, value); }
        }

        /// <summary>
        /// Gets or sets a PenLineCap enumeration value that specifies how the ends of a dash are drawn.
        /// </summary>
        public PenLineCap StrokeDashCap
        {
            get { return (PenLineCap)GetValue(StrokeDashCapProperty); }
            set { SetValue(StrokeDashCapProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value that specifies the PenLineCap for the end of a Shape.
        /// </summary>
        public PenLineCap StrokeEndLineCap
        {
            get { return (PenLineCap)GetValue(StrokeEndLineCapProperty); }
            set { SetValue(StrokeEndLineCapProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value that describes the PenLineCap to use at the start of a shape.
        /// </summary>
        public PenLineCap StrokeStartLineCap
        {
            get { return (PenLineCap)GetValue(StrokeStartLineCapProperty); }
            set { SetValue(StrokeStartLineCapProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value that specifies how the vertices of a shape's composite line segments are joined.
        /// </summary>
        public PenLineJoin StrokeLineJoin
        {
            get { return (PenLineJoin)GetValue(StrokeLineJoinProperty); }
            set { SetValue(StrokeLineJoinProperty, value); }
        }

        /// <summary>
        /// Gets or sets the distance within the dash sequence at which a dash begins.
        /// </summary>
        public double StrokeDashOffset
        {
            get { return (double)GetValue(StrokeDashOffsetProperty); }
            set { SetValue(StrokeDashOffsetProperty, value); }
        }

        /// <summary>
        /// Gets or sets a limit on the ratio of the miter length to half the StrokeThickness of a Shape element.
        /// </summary>
        public double StrokeMiterLimit
        {
            get { return (double)GetValue(StrokeMiterLimitProperty); }
            set { SetValue(StrokeMiterLimitProperty, value); }
        }

        /// <summary>
        /// Gets or sets the width of the Shape outline.
        /// </summary>
        public double StrokeThickness
        {
            get { return (double)GetValue(StrokeThicknessProperty); }
            set { SetValue(StrokeThicknessProperty, value); }
        }

        /// <summary>
        /// Gets or sets the size for each shape at each data point.
        /// </summary>
        public Size Size
        {
            get { return (Size)GetValue(SizeProperty); }
            set { SetValue(SizeProperty, value); }
        }

        /// <summary>
        /// Gets or sets a PointShape enumeration value that specifies which point shape is displayed at each data point.
        /// </summary>
        public PointShape Shape
        {
            get { return (PointShape)GetValue(ShapeProperty); }
            set { SetValue(ShapeProperty, value); }
        }

        /// <summary>
        /// This method returns the type of rendering to support based upon the <see cref="IRenderTarget"/> requested for use.
        /// </summary>
        /// <value>always <see cref="SupportedRenderModes.All"/></value>
        public override SupportedRenderModes SupportedRenderModes
        {
            get { return SupportedRenderModes.All; }
        }
        
        private RenderTargetOptions Options
        {
            // Built on first access and kept; the options read this instance's properties through
            // bindings, so they are not rebuilt when a property changes.
            get { return _options ?? (_options = _visualOptionsCreator.CreateOptions(this)); }
        }

        #endregion

        /// <summary>
        /// This method is called by the Freezable.Clone() methods to create a new instance of the <see cref="PointPlotRenderer"/> type.
        /// </summary>
        /// <returns>returns the new instance of the <see cref="PointPlotRenderer"/></returns>
        protected override Freezable CreateInstanceCore()
        {
            // Freezable cloning needs a new instance of this exact type; the base copies the
            // property values afterwards.
            return new PointPlotRenderer();
        }
    }
}
