// Written new: declared nowhere in the tree; the graphs' thumbnail adapter, 264's plot helpers, legend commands and
// cursors and 362's plot view models create and read it (Fill, FillBaseline, FillBaselineProperty). Built like
// BarPlotRenderer beside it: the same three data dimensions (index, sample, fill baseline), drawn as filled areas.
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Internal;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Rendering
{
    /// <summary>
    /// Defines a plot renderer that fills the area between the plot's values and a baseline.
    /// </summary>
    public sealed class AreaPlotRenderer : PlotRenderer
    {
        private static readonly RenderTargetOptionsCreator _visualOptionsCreator = new RenderTargetOptionsCreator();
        private static DataRequirements _dataRequirements;

        /// <summary>
        /// Defines the <see cref="Fill" /> property.
        /// </summary>
        public static readonly DependencyProperty FillProperty =
            Shape.FillProperty.AddOwner(typeof(AreaPlotRenderer), new PropertyMetadata(Brushes.Green, OnVisualPropertyChanged));

        /// <summary>
        /// Defines the <see cref="FillBaseline" /> property.
        /// </summary>
        public static readonly DependencyProperty FillBaselineProperty =
            DependencyProperty.Register(
                "FillBaseline",
                typeof(FillBaseline),
                typeof(AreaPlotRenderer),
                new PropertyMetadata(FillBaseline.NegativeInfinity, OnVisualAndPositionalPropertyChanged),
                DependencyPropertyCallbacks.IsNotNull<FillBaseline>);

        private RenderTargetOptions _options;

        static AreaPlotRenderer()
        {
            _visualOptionsCreator
                .AddSetting(RenderTargetOptionsSetting.FillRule, FillRule.Nonzero)
                .AddProperty(RenderTargetOptionsProperty.Fill, FillProperty);

            // Same order as the bar renderer: data[0] the index (x), data[1] the sample (y), data[2] the baseline.
            _dataRequirements = new DataRequirements(
                DataCulling.PreserveLines,
                DataDecimation.Linear,
                new DataDimension(DataDimensionSource.IndexData, DataDimensionScale.IndependentScale),
                new DataDimension(DataDimensionSource.SampleData, DataDimensionScale.DependentScale),
                new DataDimension(DataDimensionSource.FromProperty(FillBaselineProperty, GetBaselineDimensionSource), DataDimensionScale.DependentScale));
        }

        /// <summary>
        /// Gets or sets the brush that fills the area.
        /// </summary>
        public Brush Fill
        {
            get { return (Brush)GetValue(FillProperty); }
            set { SetValue(FillProperty, value); }
        }

        /// <summary>
        /// Gets or sets the baseline the area is filled to.
        /// </summary>
        public FillBaseline FillBaseline
        {
            get { return (FillBaseline)GetValue(FillBaselineProperty); }
            set { SetValue(FillBaselineProperty, value); }
        }

        /// <inheritdoc />
        public override SupportedRenderModes SupportedRenderModes
        {
            get { return SupportedRenderModes.All; }
        }

        private RenderTargetOptions Options => _options ?? (_options = _visualOptionsCreator.CreateOptions(this));

        /// <inheritdoc />
        public override DataRequirements GetDataRequirements()
        {
            return _dataRequirements;
        }

        /// <inheritdoc />
        protected override void RenderLegendCore(LegendRenderArgs renderArgs)
        {
            using (var baselineData = FillBaseline.GetExampleData(DefaultLegendLineData))
            {
                RenderInternal(renderArgs.RenderTarget, baselineData);
            }
        }

        /// <inheritdoc />
        protected override void RenderGraphCore(PlotRenderArgs renderArgs)
        {
            RenderInternal(renderArgs.RenderTarget, renderArgs.RelativeData);
        }

        /// <inheritdoc />
        internal override IProxyLicenser LicenseCheck()
        {
            return new WpfStandardLicenser(typeof(AreaPlotRenderer));
        }

        /// <inheritdoc />
        protected override Freezable CreateInstanceCore()
        {
            return new AreaPlotRenderer();
        }

        private static DataDimensionSource GetBaselineDimensionSource(object value, DataDimensionArgs args)
        {
            return value.AssertType<FillBaseline>().GetDataSource();
        }

        private void RenderInternal(IRenderTarget target, RelativeDataCollection data)
        {
            if (Fill == null || data.Count < 3)
            {
                return;
            }

            var outline = GetOutline(data[0], data[1], data[2]);
            if (outline.X.Count == 0)
            {
                return;
            }

            using (var xOutput = BufferPool.Default.GetBuffer(outline.X, RelativeValueUnit.Instance))
            using (var yOutput = BufferPool.Default.GetBuffer(outline.Y, RelativeValueUnit.Instance))
            {
                // Each run of defined values is its own area, as the bar renderer marks each bar.
                xOutput.Traits.Add(new NamedIndicesTrait(new TraitScope(0, xOutput.Size), "Remove Locations", outline.Starts));
                target.DrawArea(Options, xOutput, yOutput);
            }
        }

        /// <summary>
        /// Builds the outline of each run of points whose x and y are defined: along the values, then back along the
        /// baseline. For example, points (0, 1) and (1, 2) over a baseline of 0 give (0, 1), (1, 2), (1, 0), (0, 0).
        /// </summary>
        internal static Outline GetOutline(Buffer<double> x, Buffer<double> y, Buffer<double> baseline)
        {
            var outline = new Outline(x.Size);
            int runStart = 0;
            for (int i = 0; i <= x.Size; i++)
            {
                bool defined = i < x.Size && !double.IsNaN(x[i]) && !double.IsNaN(y[i]);
                if (defined)
                {
                    continue;
                }

                if (i - runStart >= 2)
                {
                    if (outline.X.Count > 0)
                    {
                        outline.Starts.Add(outline.X.Count);
                    }

                    for (int j = runStart; j < i; j++)
                    {
                        outline.X.Add(x[j]);
                        outline.Y.Add(y[j]);
                    }

                    for (int j = i - 1; j >= runStart; j--)
                    {
                        outline.X.Add(x[j]);
                        outline.Y.Add(GetBaseline(baseline, j));
                    }
                }

                runStart = i + 1;
            }

            return outline;
        }

        /// <summary>
        /// An infinite baseline fills to the edge of the plot area (relative 0 or 1).
        /// </summary>
        private static double GetBaseline(Buffer<double> baseline, int index)
        {
            double value = baseline.Size == 0 ? 0.0 : baseline[index < baseline.Size ? index : baseline.Size - 1];
            if (double.IsNegativeInfinity(value))
            {
                return 0.0;
            }
            if (double.IsPositiveInfinity(value))
            {
                return 1.0;
            }
            return double.IsNaN(value) ? 0.0 : value;
        }

        internal struct Outline
        {
            public Outline(int size)
            {
                X = new List<double>(size * 2);
                Y = new List<double>(size * 2);
                Starts = new List<int>();
            }

            public List<double> X { get; }

            public List<double> Y { get; }

            public List<int> Starts { get; }
        }
    }
}
