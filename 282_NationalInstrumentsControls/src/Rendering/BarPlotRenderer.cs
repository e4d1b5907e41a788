/*
 * Draws a plot as vertical bars, one per sample, each spanning from a baseline value up to the
 * sample's y value and widened around its x value. Each render entry point (legend, raw data,
 * graph) goes through a RenderInternal overload. That overload first checks whether anything would
 * be visible, then may snap the relative bar width to whole pixels via AdjustBarWidth. It then
 * tries the hardware target's DrawBars when x is linearly mapped and the baseline is constant. On
 * the relative-data path, if hardware drawing is unavailable or returns false, CalculateBarPoints
 * builds four corners per bar and RenderCalculatedBarPoints fills them as an area and may stroke
 * them. Render options are built lazily from the brush and stroke properties and cached per
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Rendering
{
    /// <summary>
    /// Defines a bar plot renderer.
    /// </summary>
    public sealed class BarPlotRenderer : PlotRenderer
    {
        /// <summary>
        /// Above this many samples the fallback path stops building four corner points per bar and
        /// draws each sample as a one-pixel square instead.
        /// </summary>
        private const int MaximumFallbackBars = 1100000;
        /// <summary>
        /// Shared by every instance; InitializeType maps the brush and stroke dependency properties
        /// onto render options, and the Options getter uses it to build each instance's options.
        /// </summary>
        private static readonly RenderTargetOptionsCreator _visualOptionsCreator = new RenderTargetOptionsCreator();
        /// <summary>
        /// Set once by InitializeType from the static constructor and returned unchanged by
        /// GetDataRequirements for every instance.
        /// </summary>
        private static DataRequirements _dataRequirements;

        /// <summary>
        /// Defines the <see cref="Fill" /> property.
        /// </summary>
        public static readonly DependencyProperty FillProperty =
            Shape.FillProperty.AddOwner(typeof(BarPlotRenderer), new PropertyMetadata(Brushes.Green, OnVisualPropertyChanged));

        /// <summary>
        /// Defines the <see cref="Stroke" /> property.
        /// </summary>
        public static readonly DependencyProperty StrokeProperty =
            Shape.StrokeProperty.AddOwner(typeof(BarPlotRenderer), new PropertyMetadata(Brushes.Black, OnVisualPropertyChanged));

        /// <summary>
        /// Defines the <see cref="StrokeDashArray" /> property.
        /// </summary>
        public static readonly DependencyProperty StrokeDashArrayProperty =
            Shape.StrokeDashArrayProperty.AddOwner(typeof(BarPlotRenderer));

        /// <summary>
        /// Defines the <see cref="StrokeDashCap" /> property.
        /// </summary>
        public static readonly DependencyProperty StrokeDashCapProperty =
            Shape.StrokeDashCapProperty.AddOwner(typeof(BarPlotRenderer));

        /// <summary>
        /// Defines the <see cref="StrokeEndLineCap" /> property.
        /// </summary>
        public static readonly DependencyProperty StrokeEndLineCapProperty =
            Shape.StrokeEndLineCapProperty.AddOwner(typeof(BarPlotRenderer));

        /// <summary>
        /// Defines the <see cref="StrokeStartLineCap" /> property.
        /// </summary>
        public static readonly DependencyProperty StrokeStartLineCapProperty =
            Shape.StrokeStartLineCapProperty.AddOwner(typeof(BarPlotRenderer));

        /// <summary>
        /// Defines the <see cref="StrokeLineJoin" /> property.
        /// </summary>
        public static readonly DependencyProperty StrokeLineJoinProperty =
            Shape.StrokeLineJoinProperty.AddOwner(typeof(BarPlotRenderer));

        /// <summary>
        /// Defines the <see cref="StrokeDashOffset" /> property.
        /// </summary>
        public static readonly DependencyProperty StrokeDashOffsetProperty =
            Shape.StrokeDashOffsetProperty.AddOwner(typeof(BarPlotRenderer));

        /// <summary>
        /// Defines the <see cref="StrokeMiterLimit" /> property.
        /// </summary>
        public static readonly DependencyProperty StrokeMiterLimitProperty =
            Shape.StrokeMiterLimitProperty.AddOwner(typeof(BarPlotRenderer));

        /// <summary>
        /// Defines the <see cref="StrokeThickness" /> property.
        /// </summary>
        public static readonly DependencyProperty StrokeThicknessProperty =
            Shape.StrokeThicknessProperty.AddOwner(typeof(BarPlotRenderer), new PropertyMetadata(0d));

        /// <summary>
        /// Defines the <see cref="BarWidth" /> property.
        /// </summary>
        public static readonly DependencyProperty BarWidthProperty =
            DependencyProperty.Register(
                "BarWidth",
                typeof(double),
                typeof(BarPlotRenderer),
                new UIPropertyMetadata(
                    0.75,
                    OnVisualPropertyChanged,
                    DependencyPropertyCallbacks.CoerceNonNegative<double>));

        /// <summary>
        /// Defines the <see cref="FillBaseline" /> property.
        /// </summary>
        public static readonly DependencyProperty FillBaselineProperty =
            DependencyProperty.Register(
                "FillBaseline",
                typeof(FillBaseline),
                typeof(BarPlotRenderer),
                new PropertyMetadata(
                    FillBaseline.NegativeInfinity,
                    OnVisualAndPositionalPropertyChanged),
                DependencyPropertyCallbacks.IsNotNull<FillBaseline>);

        /// <summary>
        /// Defines the <see cref="DefaultInterval" /> property.
        /// </summary>
        public static readonly DependencyProperty DefaultIntervalProperty =
            DependencyProperty.Register(
                "DefaultInterval",
                typeof(object),
                typeof(BarPlotRenderer),
                new PropertyMetadata(null, OnPositionalPropertyChanged));

        /// <summary>
        /// Null until the Options getter first builds it, then reused.
        /// </summary>
        private RenderTargetOptions _options;

        /// <inheritdoc />
        public override DataRequirements GetDataRequirements()
        {
            // Declares three dimensions in a fixed order: x from index data (tagged with
            // DefaultInterval when set), y from sample data, and the baseline from FillBaseline.
            // RenderInternal reads them as data[0], data[1] and data[2].
            return _dataRequirements;
        }

        /// <inheritdoc />
        public override Thickness DisplayMargin
        {
            // The margin is horizontal only, Thickness(0.5, 0), and applies only when IsVisible
            // reports a fill or a visible stroke with a nonzero bar width.
            get
            {
                // adding 1/2 pixel ensures entire bar is shown along edge of plot area
                return IsVisible(BarWidth)
                           ? Create.Thickness(0.5, 0d)
                           : base.DisplayMargin;
            }
        }

        /// <inheritdoc />
        protected override void RenderLegendCore(LegendRenderArgs renderArgs)
        {
            // Example data is built from DefaultLegendPointData through FillBaseline and disposed
            // after drawing. No data mappers or graph are passed, so the legend never snaps bar
            // width to pixels and never takes the hardware DrawBars path.
            using (var baselineData = FillBaseline.GetExampleData(DefaultLegendPointData))
            {
                RenderInternal(renderArgs.RenderTarget, baselineData);
            }
        }

        /// <inheritdoc />
        protected override bool TryRenderRawDataCore(PlotRenderArgs rawDataRenderArgs)
        {
            // Returns true when the raw data was handled, including when nothing needs drawing,
            // and false when the hardware bar path cannot be used.
            return RenderInternal(
                rawDataRenderArgs.RawDataRenderTarget,
                rawDataRenderArgs.PlotData,
                rawDataRenderArgs.Plot.GraphParent);
        }

        /// <inheritdoc />
        protected override void RenderGraphCore(PlotRenderArgs renderArgs)
        {
            // Draws from data already converted to relative coordinates and passes the mappers and
            // graph so that the hardware path and pixel snapping can apply.
            RenderInternal(
                         renderArgs.RenderTarget,
                         renderArgs.RelativeData,
                         renderArgs.PlotData.DataMappers,
                         renderArgs.Plot.GraphParent);
        }

        /// <summary>
        /// With no DefaultInterval the x dimension is plain index data; otherwise the value is
        /// attached to it as a named trait "Interval".
        /// </summary>
        private static DataDimensionSource GetIndexDimensionSource(object value, DataDimensionArgs args)
        {
            return value == null
                       ? DataDimensionSource.IndexData
                       : DataDimensionSource.WithTraits(DataDimensionSource.IndexData, new NamedValueTrait("Interval", value));
        }

        /// <summary>
        /// Uses the buffer's first RelativeIntervalTrait. Without one, it assumes evenly spread
        /// bars that each take 1/Size of the range; for example, 4 samples give an interval of
        /// 0.25.
        /// </summary>
        private static RelativeIntervalTrait GetRelativeIntervalTrait(Buffer<double> values)
        {
            return values.Traits.GetTraits<RelativeIntervalTrait>().FirstOrDefault() ??
                   new RelativeIntervalTrait(TraitScope.BufferScope, new RelativeInterval(1.0 / values.Size));
        }

        /// <summary>
        /// The FillBaseline property value is asserted to be a FillBaseline, and that value
        /// supplies the baseline dimension's data source.
        /// </summary>
        private static DataDimensionSource GetBaselineDimensionSource(object value, DataDimensionArgs args)
        {
            return value.AssertType<FillBaseline>().GetDataSource();
        }

        /// <summary>
        /// A bar shows only if it has a fill, or a stroke with nonzero thickness, and the requested
        /// width is not exactly zero.
        /// </summary>
        private bool IsVisible(double barWidth)
        {
            bool isFillVisible = Fill != null;
            bool isStrokeVisible = Stroke != null && !MathUtility.IsExactly(StrokeThickness, 0);
            bool isShapeVisible = (isFillVisible || isStrokeVisible) && !MathUtility.IsExactly(barWidth, 0);
            return isShapeVisible;
        }

        /// <summary>
        /// Relative-data overload used by legend and graph rendering. It reports no result because
        /// the calculated-bars fallback runs whenever the hardware path is skipped or returns
        /// false.
        /// </summary>
        private void RenderInternal(IRenderTarget target, RelativeDataCollection data, DataMapperCollection dataMappers = null, IRenderableGraph graph = null)
        {
            double barWidth = BarWidth;

            // early exit if we can't draw anyway
            if (!IsVisible(barWidth))
            {
                return;
            }

            // Indices follow the dimension order declared in _dataRequirements: x, y, baseline.
            Buffer<double> xInput = data[0];
            Buffer<double> yInput = data[1];
            Buffer<double> baselineInput = data[2];
            SequenceInfo xInfo = xInput.GetSequenceInfo(true);
            double? interval = xInfo.Interval as double?;
            double seqInterval = interval ?? double.NaN;
            // Only sequences with stride 1 and a positive numeric interval get their width snapped
            // to pixels. A missing or non-double interval becomes NaN, and NaN > 0 is false, so
            // snapping is skipped.
            if (xInfo.Stride == 1 && seqInterval > 0)
            {
                AdjustBarWidth(ref barWidth, seqInterval, graph);
            }

            // Looked up once and shared by the hardware and fallback paths.
            RelativeIntervalTrait relativeIntervalTrait = GetRelativeIntervalTrait(xInput);

            bool success = false;
            var target2 = target as IHardwareRenderTargetInternal;
            // The hardware bar path needs a hardware target, at least one sample (xInput[0] and
            // baselineInput[0] are read), a linear x mapper and a constant baseline.
            if (target2 != null && xInput.Size >= 1)
            {
                if (dataMappers?[0] is ILinearDataMapper &&
                    MathUtility.IsConstant(baselineInput))
                {
                    // The interval found at the first x value is used for all bars in the hardware
                    // call.
                    RelativeInterval barInterval = relativeIntervalTrait.GetRelativeInterval(xInput[0]);
                    success = target2.DrawBars(Options, xInput, yInput, baselineInput[0], barWidth, barInterval);
                }
            }

            // Reached when the target is not a hardware target, a condition above fails, or
            // DrawBars returns false.
            if (!success)
            {
                RenderCalculatedBars(target, xInput, yInput, baselineInput, relativeIntervalTrait, barWidth);
            }
        }

        /// <summary>
        /// Raw-data overload that works from unconverted data and the x mapper's range. Unlike the
        /// relative overload it has no calculated fallback, so false means this renderer did not
        /// draw the data.
        /// </summary>
        private bool RenderInternal(
            IRawDataRenderTarget target,
            PlotData plotData,
            IRenderableGraph graph)
        {
            double barWidth = BarWidth;

            // early exit if we can't draw anyway
            if (!IsVisible(barWidth) ||
                plotData.IsEmpty ||
                plotData.Data[0].Size == 0)
            {
                // Having nothing to draw counts as handled, so this returns true rather than
                // false.
                return true;
            }

            // A dimension that is not a double buffer makes its cast yield null, which skips to
            // returning false.
            var xInput = plotData.Data[0] as Buffer<double>;
            var yInput = plotData.Data[1] as Buffer<double>;
            var baselineInput = plotData.Data[2] as Buffer<double>;
            var xMapper = plotData.DataMappers[0] as IRangeDataMapper<double>;
            var target2 = target as IHardwareRenderTargetInternal;
            if (target2 != null &&
                xInput != null &&
                yInput != null &&
                baselineInput != null &&
                xMapper is ILinearDataMapper &&
                MathUtility.IsConstant(baselineInput))
            {
                var info = xInput.GetSequenceInfo(false);
                // Falls back to DefaultInterval when the data carries no numeric interval and the
                // property converts to double. A failed conversion leaves the interval as NaN.
                double xInterval = info.Interval as double? ?? double.NaN;
                double defaultInterval;
                if (double.IsNaN(xInterval) && MathUtility.IsSuccess(ConversionUtility.TryConvertToType(DefaultInterval, out defaultInterval)))
                {
                    xInterval = defaultInterval;
                }

                // Converts the interval into a fraction of the mapped x range; for example, an
                // interval of 2 over a range of 0 to 100 gives 0.02. That fraction is used both
                // for snapping and for the hardware call.
                double relativeInterval = xInterval / (xMapper.Range.Maximum - xMapper.Range.Minimum);
                if (info.Stride == 1 && relativeInterval > 0)
                {
                    AdjustBarWidth(ref barWidth, relativeInterval, graph);
                }

                // Without a known interval no hardware call is made, and control falls through to
                // returning false.
                if (!double.IsNaN(xInterval))
                {
                    return target2.DrawBars(
                        Options,
                        xInput,
                        yInput,
                        baselineInput[0],
                        barWidth,
                        new RelativeInterval(relativeInterval),
                        plotData.DataMappers);
                }
            }

            return false;
        }

        private void RenderCalculatedBars(IRenderTarget target, Buffer<double> xInput, Buffer<double> yInput, Buffer<double> baselineInput, RelativeIntervalTrait relativeIntervalTrait, double barWidth)
        {
            // Up to MaximumFallbackBars samples get real bar shapes. Beyond that, each sample is
            // drawn as a one-pixel square at its x, y position, and the baseline and bar width are
            // not used.
            if (xInput.Size <= MaximumFallbackBars)
            {
                BarPoints barPoints = CalculateBarPoints(xInput, yInput, baselineInput, relativeIntervalTrait, barWidth);
                RenderCalculatedBarPoints(target, barPoints);
                return;
            }

            const double DefaultPointWidth = 1; // square pixel
            target.DrawShapes(Options, xInput, yInput, PointShape.Rectangle, new Size(DefaultPointWidth, DefaultPointWidth));
        }

        /// <summary>
        /// Produces four corners per valid sample in the order baseline-left, top-left, top-right,
        /// baseline-right, which traces the bar's rectangle. Samples with a NaN x, y or baseline
        /// produce no points.
        /// </summary>
        private static BarPoints CalculateBarPoints(Buffer<double> xInput, Buffer<double> yInput, Buffer<double> baselineInput, RelativeIntervalTrait relativeIntervalTrait, double barWidth)
        {
            var barPoints = new BarPoints(xInput.Size);
            var xOutput = barPoints.XDisplay;
            var yOutput = barPoints.YDisplay;
            for (int i = 0; i < xInput.Size; i++)
            {
                double x = xInput[i];
                double y = yInput[i];
                double baseline = baselineInput[i];

                if (!double.IsNaN(x) &&
                    !double.IsNaN(y) &&
                    !double.IsNaN(baseline))
                {
                    double plotAreaMinXLocation;
                    double plotAreaMaxXLocation;
                    RelativeInterval relativeInterval = relativeIntervalTrait.GetRelativeInterval(x);
                    // Apply yields the span around x that the bar would occupy at full width.
                    relativeInterval.Apply(x, out plotAreaMinXLocation, out plotAreaMaxXLocation);

                    double barMinXLocation;
                    double barMaxXLocation;
                    // A width of exactly 1 uses the full span directly. Otherwise each side is
                    // pulled toward x by the same factor; for example, x = 5, span 4 to 6 and
                    // width 0.5 give 4.5 to 5.5.
                    if (MathUtility.IsExactly(barWidth, 1))
                    {
                        barMinXLocation = plotAreaMinXLocation;
                        barMaxXLocation = plotAreaMaxXLocation;
                    }
                    else
                    {
                        barMinXLocation = x - ((x - plotAreaMinXLocation) * barWidth);
                        barMaxXLocation = x + ((plotAreaMaxXLocation - x) * barWidth);
                    }

                    // Records the output index where each bar after the first begins.
                    // RenderCalculatedBarPoints attaches these indices to the x output as the
                    // "Remove Locations" trait.
                    if (i > 0)
                    {
                        barPoints.BarStartLocations.Add(xOutput.Count);
                    }

                    // point a
                    xOutput.Add(barMinXLocation);
                    yOutput.Add(baseline);

                    // point b
                    xOutput.Add(barMinXLocation);
                    yOutput.Add(y);

                    // point c
                    xOutput.Add(barMaxXLocation);
                    yOutput.Add(y);

                    // point d
                    xOutput.Add(barMaxXLocation);
                    yOutput.Add(baseline);
                }
            }

            return barPoints;
        }

        [SuppressMessage("Microsoft.Design", "SA1503:Braces must not be omitted", Justification = "Moving to roslyn")]
        private void RenderCalculatedBarPoints(IRenderTarget target, BarPoints barPoints)
        {
            // The lists are empty when there were no samples or every sample had a NaN value, and
            // then nothing is drawn.
            if (barPoints.XDisplay.Count == 0)
            {
                return;
            }

            // Both pooled buffers are disposed when the using blocks end, after the area and line
            // draws.
            using (var xOutput = barPoints.GetXOutput())
            using (var yOutput = barPoints.GetYOutput())
            {
                // The trait covers the whole x buffer and lists the index at which each bar after
                // the first starts.
                xOutput.Traits.Add(
                    new NamedIndicesTrait(
                        new TraitScope(0, xOutput.Size),
                        "Remove Locations",
                        barPoints.BarStartLocations));

                target.DrawArea(Options, xOutput, yOutput);

                // Outlines are drawn as separate lines only when the stroke has positive thickness
                // and the target is not a vector target.
                if (StrokeThickness > 0 &&
                    !(target is IVectorRenderTarget)) // no need to draw borders if already drawn
                {
                    target.DrawLines(Options, xOutput, yOutput);
                }
            }
        }

        /// <summary>
        /// Snaps a relative bar width (a fraction of each bar's slot) so that either the bar or the
        /// gap beside it is a whole number of pixels. It takes the slot's size as a fraction of the
        /// plot width and writes the result back into barWidth.
        /// </summary>
        private static void AdjustBarWidth(
            ref double barWidth,
            double barRelativeSpacing,
            IRenderableGraph graph)
        {
            // skip if bar size will never change due to adjustment or we lack data
            if (graph == null ||
                barWidth >= 1d ||
                barRelativeSpacing <= 0d)
            {
                return;
            }

            double adjustedBarWidth;

            // bar width is always in pixels, so 1 bar wide = 1 pixel wide
            double plotSizeInPixels = graph.GetPlotAreaSize(false).Width;

            // barRelativeSpacing is bar width relative to entire plot
            double barWidthInPixels = barRelativeSpacing * plotSizeInPixels;
            // Slots under two pixels wide get a width of 1, so each bar fills its whole slot.
            if (barWidthInPixels < 2)
            {
                // show as much as we can with the least amount of width
                adjustedBarWidth = 1d; // 1 pixel wide in 1 pixel
            }
            else
            {
                // adjust less wide bar widths to display nice sized bars that fit precisely in pixels
                double requestedBarWidthInPixels = barWidth;
                // Requests of 0.5 or less round the bar itself. Wider requests round the gap
                // instead, which is then the smaller part.
                if (requestedBarWidthInPixels <= 0.5d)
                {
                    // bars should not overlap, so round to integer up, and convert to relative
                    // 0.25 * 10 px = 2.5 px
                    // max(1,round(2.50 + 0.5)) = max(1,round(3.00)) = max(1,3) = 3
                    // 3 px / 10 px = 0.3
                    double barWidthPrecise = requestedBarWidthInPixels * barWidthInPixels;
                    // The int cast truncates, so adding 0.5 rounds positive values half up.
                    // Math.Max keeps the bar at least one pixel wide.
                    adjustedBarWidth = Math.Max(1, (int)(barWidthPrecise + 0.5)) / barWidthInPixels;
                }
                else
                {
                    // bar spacing should not overlap, so round to integer up, and convert to relative
                    // 0.90 * 10 px = 9 px
                    // 10 px - 9 px = 1 px
                    // max(1,round(1.00 + 0.5)) = max(1,round(1.50)) = max(1,2) = 2
                    // 10 px - 2 px = 8 px
                    // 8 px / 10 px = 0.8
                    double totalSpacingPrecise = (1 - requestedBarWidthInPixels) * barWidthInPixels;
                    // At least one pixel of gap is kept, so the adjusted width stays below 1.
                    int totalSpacing = Math.Max(1, (int)(totalSpacingPrecise + 0.5));
                    adjustedBarWidth = 1d - (totalSpacing / barWidthInPixels);
                }
            }

            barWidth = adjustedBarWidth;
        }

        /// <inheritdoc />
        internal override IProxyLicenser LicenseCheck()
        {
            return new WpfStandardLicenser(typeof(BarPlotRenderer));
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
        static BarPlotRenderer()
        {
            InitializeType();
        }

        /// <summary>
        /// Must run before any instance renders, because Options and GetDataRequirements depend on
        /// what it sets; the static constructor guarantees this.
        /// </summary>
        private static void InitializeType()
        {
            // Create visual options creator
            _visualOptionsCreator
                .AddSetting(RenderTargetOptionsSetting.FillRule, FillRule.Nonzero)
                .AddProperty(RenderTargetOptionsProperty.Fill, FillProperty)
                .AddProperty(RenderTargetOptionsProperty.Stroke, StrokeProperty)
                .AddProperty(RenderTargetOptionsProperty.StrokeDashArray, StrokeDashArrayProperty)
                .AddProperty(RenderTargetOptionsProperty.StrokeDashCap, StrokeDashCapProperty)
                .AddProperty(RenderTargetOptionsProperty.StrokeDashOffset, StrokeDashOffsetProperty)
                .AddProperty(RenderTargetOptionsProperty.StrokeEndLineCap, StrokeEndLineCapProperty)
                .AddProperty(RenderTargetOptionsProperty.StrokeLineJoin, StrokeLineJoinProperty)
                .AddProperty(RenderTargetOptionsProperty.StrokeMiterLimit, StrokeMiterLimitProperty)
                .AddProperty(RenderTargetOptionsProperty.StrokeStartLineCap, StrokeStartLineCapProperty)
                .AddProperty(RenderTargetOptionsProperty.StrokeThickness, StrokeThicknessProperty);

            // Turns culling off and requests linear decimation. The dimension order here fixes the
            // data indices used throughout rendering.
            _dataRequirements = new DataRequirements(
                DataCulling.None,
                DataDecimation.Linear,
                new DataDimension(DataDimensionSource.FromProperty(DefaultIntervalProperty, GetIndexDimensionSource), DataDimensionScale.IndependentScale),
                new DataDimension(DataDimensionSource.SampleData, DataDimensionScale.DependentScale),
                new DataDimension(DataDimensionSource.FromProperty(FillBaselineProperty, GetBaselineDimensionSource), DataDimensionScale.DependentScale));
        }

        /// <summary>
        /// Gets or sets the Fill property. 
        /// </summary>
        public Brush Fill
        {
            get { return (Brush)GetValue(FillProperty); }
            set { SetValue(FillProperty, value); }
        }

        /// <summary>
        /// Gets or sets the Stroke property. 
        /// </summary>
        public Brush Stroke
        {
            get { return (Brush)GetValue(StrokeProperty); }
            set { SetValue(StrokeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the StrokeDashArray property. 
        /// </summary>
        [SuppressMessage(
            "Microsoft.Usage",
            "CA2227:CollectionPropertiesShouldBeReadOnly",
            Justification = "Matches existing Stroke property pattern.")]
        public DoubleCollection StrokeDashArray
        {
            get { return (DoubleCollection)GetValue(StrokeDashArrayProperty); }
            set { SetValue(StrokeDashArrayProperty, value); }
        }

        /// <summary>
        /// Gets or sets the StrokeDashCap property. 
        /// </summary>
        public PenLineCap StrokeDashCap
        {
            get { return (PenLineCap)GetValue(StrokeDashCapProperty); }
            set { SetValue(StrokeDashCapProperty, value); }
        }

        /// <summary>
        /// Gets or sets the StrokeEndLineCap property. 
        /// </summary>
        public PenLineCap StrokeEndLineCap
        {
            get { return (PenLineCap)GetValue(StrokeEndLineCapProperty); }
            set { SetValue(StrokeEndLineCapProperty, value); }
        }

        /// <summary>
        /// Gets or sets the StrokeStartLineCap property. 
        /// </summary>
        public PenLineCap StrokeStartLineCap
        {
            get { return (PenLineCap)GetValue(StrokeStartLineCapProperty); }
            set { SetValue(StrokeStartLineCapProperty, value); }
        }

        /// <summary>
        /// Gets or sets the StrokeLineJoin property. 
        /// </summary>
        public PenLineJoin StrokeLineJoin
        {
            get { return (PenLineJoin)GetValue(StrokeLineJoinProperty); }
            set { SetValue(StrokeLineJoinProperty, value); }
        }

        /// <summary>
        /// Gets or sets the StrokeDashOffset property. 
        /// </summary>
        public double StrokeDashOffset
        {
            get { return (double)GetValue(StrokeDashOffsetProperty); }
            set { SetValue(StrokeDashOffsetProperty, value); }
        }

        /// <summary>
        /// Gets or sets the StrokeMiterLimit property. 
        /// </summary>
        public double StrokeMiterLimit
        {
            get { return (double)GetValue(StrokeMiterLimitProperty); }
            set { SetValue(StrokeMiterLimitProperty, value); }
        }

        /// <summary>
        /// Gets or sets the StrokeThickness property. 
        /// </summary>
        public double StrokeThickness
        {
            get { return (double)GetValue(StrokeThicknessProperty); }
            set { SetValue(StrokeThicknessProperty, value); }
        }

        /// <summary>
        /// Gets or sets the BarWidth property. 
        /// </summary>
        public double BarWidth
        {
            get { return (double)GetValue(BarWidthProperty); }
            set { SetValue(BarWidthProperty, value); }
        }

        /// <summary>
        /// Gets or sets the FillBaseline property. 
        /// </summary>
        public FillBaseline FillBaseline
        {
            get { return (FillBaseline)GetValue(FillBaselineProperty); }
            set { SetValue(FillBaselineProperty, value); }
        }

        /// <summary>
        /// Gets or sets the DefaultInterval property. 
        /// </summary>
        public object DefaultInterval
        {
            get { return GetValue(DefaultIntervalProperty); }
            set { SetValue(DefaultIntervalProperty, value); }
        }

        /// <inheritdoc />
        public override SupportedRenderModes SupportedRenderModes
        {
            get { return SupportedRenderModes.All; }
        }

        /// <summary>
        /// Built on first access from this instance's brush and stroke values through the shared
        /// creator, then reused.
        /// </summary>
        private RenderTargetOptions Options
        {
            get
            {
                if (_options == null)
                {
                    Options = _visualOptionsCreator.CreateOptions(this);
                }

                return _options;
            }

            set
            {
                _options = value;
            }
        }

        /// <inheritdoc />
        protected override Freezable CreateInstanceCore()
        {
            // Freezable calls this when cloning, so clones are created as BarPlotRenderer.
            return new BarPlotRenderer();
        }

        // Instead of using Buffer directly, this struct caches the converted Lists of doubles so it is easy to pass to different methods renderers like area and line
        private struct BarPoints
        {
            /// <summary>
            /// Capacity assumes every sample yields a bar: four points each, plus one start index
            /// per bar after the first. Math.Max keeps a size of 0 from producing a negative
            /// capacity.
            /// </summary>
            public BarPoints(int size)
            {
                BarStartLocations = new List<int>(Math.Max(0, size - 1));
                XDisplay = new List<double>(size * 4);
                YDisplay = new List<double>(size * 4);
            }

            public List<int> BarStartLocations { get; }

            public List<double> XDisplay { get; }

            public List<double> YDisplay { get; }

            /// <summary>
            /// Wraps the x list in a pooled buffer tagged with relative units;
            /// RenderCalculatedBarPoints disposes it.
            /// </summary>
            public Buffer<double> GetXOutput()
            {
                return BufferPool.Default.GetBuffer(XDisplay, RelativeValueUnit.Instance);
            }

            /// <summary>
            /// Same as GetXOutput, but for the y list.
            /// </summary>
            public Buffer<double> GetYOutput()
            {
                return BufferPool.Default.GetBuffer(YDisplay, RelativeValueUnit.Instance);
            }
        }
    }
}
