/*
 * Draws the grid of a Smith chart for one target display mode, and draws nothing unless the
 * graph's display mode includes that mode. In horizontal orientation it first draws minor
 * segments, then for each major subdivision a segment at the mapped subdivision value whose other
 * coordinate spans plus and minus a fixed table entry. Vertical orientation swaps the roles of the
 * two mappers and draws segments that start at 0 or 1. Minor segments are rebuilt on every Render
 * from fixed band edges and the per-band densities that GridDensity selects, and density or
 * relevance changes raise an invalidation so the next Render shows them.
 */
using System.Windows;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Restricted;
using NationalInstruments.DataInfrastructure;
using PresentationOrientation = System.Windows.Controls.Orientation;

namespace NationalInstruments.Controls.Primitives
{
    public class SmithGridLinesRenderer : GridLinesRenderer<double>
    {
        /// <summary>
        /// Identifies the <see cref="GraphDisplayMode"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty GraphDisplayModeProperty =
            DependencyProperty.Register("GraphDisplayMode",
                typeof(SmithDisplayModes),
                typeof(SmithGridLinesRenderer),
                new PropertyMetadata(SmithDisplayModes.None, GraphDisplayModeChangedShim),
                DependencyPropertyCallbacks.IsValidEnum<SmithDisplayModes>);

        /// <summary>
        /// Identifies the <see cref="GridDensity"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty GridDensityProperty =
            DependencyProperty.Register("GridDensity",
                typeof(SmithGridDensity),
                typeof(SmithGridLinesRenderer),
                new PropertyMetadata(SmithGridDensity.High, GridDensityChangedShim),
                DependencyPropertyCallbacks.IsValidEnum<SmithGridDensity>);

        /// <summary>
        /// Subdivision index that Render skips in vertical orientation, writing three NaN slots
        /// instead of a segment.
        /// </summary>
        private const int IndexOfRZero = 21;
        private const int GridDensityIndex = 0;

        /// <summary>
        /// Holds the half-extent of each horizontal major segment, indexed by subdivision position,
        /// so horizontal rendering assumes at most 22 subdivisions.
        /// </summary>
        readonly double[] _radialMajorGridLinesArray = new double[22];
        /// <summary>
        /// Holds the endpoint of each vertical major segment, indexed by subdivision position, so
        /// vertical rendering assumes at most 43 subdivisions.
        /// </summary>
        readonly double[] _angularMajorGridLinesArray = new double[43];
        /// <summary>
        /// Sized to the segment count that High density produces across the bands:
        /// 19+33+28+28+33+13+13+5 = 172. Lower densities leave trailing slots, which are padded
        /// with zero entries.
        /// </summary>
        readonly double[][] _radialMinorGridLinesArray = new double[172][];
        /// <summary>
        /// One entry per minor value at High density: 19+24+19+19+24+9+9+4 = 127.
        /// </summary>
        readonly double[][] _angularMinorGridLinesArray = new double[127][];
        /// <summary>
        /// Upper edge of each band of minor lines; the first band starts at 0.
        /// </summary>
        readonly double[] _majorGridPosition = new double[] { .2, .5, 1, 2, 5, 10, 20, 50, 100 };
        /// <summary>
        /// Minor values per unit for the band with the same index. A band produces position ×
        /// density − 1 minor values, and a density of 0 disables the band, as the last entry does
        /// in every density setting.
        /// </summary>
        double[] _rangeDensity = new double[] { 100, 50, 20, 10, 5, 1, .5, .1, 0 };

        /// <summary>
        /// Keeps the target mode for the instance's lifetime; the public constructor limits the
        /// choice to impedance or admittance.
        /// </summary>
        SmithGridLinesRenderer(RenderTargetOptions options, IDataMapper<double> dataMapper, SmithDisplayModes targetMode)
            : base(options, dataMapper)
        {
            _targetMode = targetMode;
        }

        public SmithDisplayModes TargetMode
        {
            get
            {
                return _targetMode;
            }
        }

        private readonly SmithDisplayModes _targetMode;

        /// <summary>
        /// Gets or sets the display mode of the graph; grid lines are drawn only when it includes <see cref="TargetMode"/>.
        /// </summary>
        public SmithDisplayModes GraphDisplayMode
        {
            get { return (SmithDisplayModes)GetValue(GraphDisplayModeProperty); }
            set { SetValue(GraphDisplayModeProperty, value); }
        }

        private static void GraphDisplayModeChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((SmithGridLinesRenderer)d).OnGraphDisplayModeChanged((SmithDisplayModes)e.OldValue, (SmithDisplayModes)e.NewValue);
        }

        /// <summary>
        /// Gets or sets the density of the minor grid lines that are displayed.
        /// </summary>
        public SmithGridDensity GridDensity
        {
            get { return (SmithGridDensity)GetValue(GridDensityProperty); }
            set { SetValue(GridDensityProperty, value); }
        }

        private static void GridDensityChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((SmithGridLinesRenderer)d).OnGridDensityChanged((SmithGridDensity)e.OldValue, (SmithGridDensity)e.NewValue);
        }

        public SmithGridLinesRenderer(RenderTargetOptions options, IDataMapper<double> dataMapper, bool isImpedance) :
                this(options, dataMapper, isImpedance ? SmithDisplayModes.Impedance : SmithDisplayModes.Admittance)
        {
        }

        public override void Render(RenderArgs renderArgs)
        {
            DalneLix.NotNull(DalneLix.GuardParam(renderArgs, "renderArgs"));

            var subdivisions = this.Subdivisions;
            // Returning here also skips the minor lines, which are drawn inside the orientation
            // branch below.
            if (subdivisions == null || !GraphDisplayMode.HasFlag(TargetMode))
            {
                return;
            }

            IDataMapper<double> iMapper;

            var rMapper = this.DataMapper;
            // In horizontal orientation, DataMapper positions the subdivision values and the
            // imaginary-range mapper positions the table extents. In vertical orientation, the
            // mappers are passed to DrawAngularMinorGridLines in swapped order, so DataMapper maps
            // the second coordinate there.
            if (AxisOrientation == PresentationOrientation.Horizontal)
            {
                iMapper = new SmithImaginaryRangeDataMapper(Options.IsImpedance);
                InitializeRadialMajorGridLinesArray();
                DrawRadialMinorGridLines(renderArgs, Options, rMapper, iMapper);
            }
            else
            {
                iMapper = new SmithRealRangeDataMapper(Options.IsImpedance);
                InitializeAngularMajorGridLinesArray();
                DrawAngularMinorGridLines(renderArgs, Options, iMapper, rMapper);
            }

            int subdivisionCount = subdivisions.Count;
            // Each major segment takes three slots in both coordinate arrays: two endpoints and a
            // NaN between it and the next segment.
            double[] lines = new double[3 * subdivisionCount];
            double[] imLines = new double[3 * subdivisionCount];

            for (int i = 0; i < subdivisionCount; i++)
            {
                double currentGridValue = subdivisions[i];
                double currentPosition = rMapper.Map(currentGridValue);
                int index = 3 * i;

                if (AxisOrientation == PresentationOrientation.Horizontal)
                {
                    lines[index] = currentPosition;
                    // Draws a segment at the subdivision's mapped position from +entry to −entry
                    // of the radial table. For example, subdivision 0 reads entry 200 and spans
                    // ±200 before mapping.
                    imLines[index] = iMapper.Map(_radialMajorGridLinesArray[i]);
                    lines[index + 1] = currentPosition;
                    imLines[index + 1] = iMapper.Map(-_radialMajorGridLinesArray[i]);
                    lines[index + 2] = double.NaN;
                    imLines[index + 2] = double.NaN;
                }
                else
                {
                    // This index yields no segment. All three slots are NaN so the slot layout
                    // stays aligned with the subdivision index.
                    if (i == IndexOfRZero)
                    {
                        lines[index] = double.NaN;
                        imLines[index] = double.NaN;
                        lines[index + 1] = double.NaN;
                        imLines[index + 1] = double.NaN;
                        lines[index + 2] = double.NaN;
                        imLines[index + 2] = double.NaN;
                    }
                    else
                    {
                        // The segment starts at a fixed unmapped value, 0 for impedance and 1 for
                        // admittance, and ends at the mapped angular table entry. Both endpoints
                        // sit at the subdivision's mapped position in the other coordinate.
                        if (Options.IsImpedance)
                        {
                            lines[index] = 0;
                        }
                        else
                        {
                            lines[index] = 1;
                        }
                        imLines[index] = currentPosition;
                        lines[index + 1] = iMapper.Map(_angularMajorGridLinesArray[i]);
                        imLines[index + 1] = currentPosition;
                        lines[index + 2] = double.NaN;
                        imLines[index + 2] = double.NaN;
                    }
                }
            }
            // Major segments are emitted in a single call after the minor lines.
            renderArgs.RenderTarget.DrawLines(Options, lines.ToBuffer(), imLines.ToBuffer());
        }

        private void DrawRadialMinorGridLines(RenderArgs renderArgs, RenderTargetOptions options, IDataMapper<double> rDataMapper, IDataMapper<double> iDataMapper)
        {
            // Rebuilt from the current _rangeDensity on every draw, so a GridDensity change
            // appears on the next render.
            InitializeRadialMinorGridLinesArray();

            double[] linesR = new double[3 * _radialMinorGridLinesArray.Length];
            double[] linesI = new double[3 * _radialMinorGridLinesArray.Length];

            for (int i = 0; i < _radialMinorGridLinesArray.Length; i++)
            {
                int index = 3 * i;

                // The entry layout is [r1, i1, r2, i2], giving one segment from (r1, i1) to (r2,
                // i2). Zero padding entries map to a zero-length segment.
                linesR[index] = rDataMapper.Map(_radialMinorGridLinesArray[i][0]);
                linesI[index] = iDataMapper.Map(_radialMinorGridLinesArray[i][1]);
                linesR[index + 1] = rDataMapper.Map(_radialMinorGridLinesArray[i][2]);
                linesI[index + 1] = iDataMapper.Map(_radialMinorGridLinesArray[i][3]);
                linesR[index + 2] = double.NaN;
                linesI[index + 2] = double.NaN;
            }
            renderArgs.RenderTarget.DrawLines(options, linesR.ToBuffer(), linesI.ToBuffer());
        }

        private void DrawAngularMinorGridLines(RenderArgs renderArgs, RenderTargetOptions options, IDataMapper<double> rDataMapper, IDataMapper<double> iDataMapper)
        {
            InitializeAngularMinorGridLinesArray();

            // Uses six slots per entry: the segment and its mirror with negated second
            // coordinates, each followed by a NaN.
            double[] linesR = new double[6 * _angularMinorGridLinesArray.Length];
            double[] linesI = new double[6 * _angularMinorGridLinesArray.Length];

            for (int i = 0; i < _angularMinorGridLinesArray.Length; i++)
            {
                int index = 6 * i;

                linesR[index] = rDataMapper.Map(_angularMinorGridLinesArray[i][0]);
                linesI[index] = iDataMapper.Map(_angularMinorGridLinesArray[i][1]);
                linesR[index + 1] = rDataMapper.Map(_angularMinorGridLinesArray[i][2]);
                linesI[index + 1] = iDataMapper.Map(_angularMinorGridLinesArray[i][3]);
                linesR[index + 2] = double.NaN;
                linesI[index + 2] = double.NaN;
                linesR[index + 3] = rDataMapper.Map(_angularMinorGridLinesArray[i][0]);
                linesI[index + 3] = iDataMapper.Map(-_angularMinorGridLinesArray[i][1]);
                linesR[index + 4] = rDataMapper.Map(_angularMinorGridLinesArray[i][2]);
                linesI[index + 4] = iDataMapper.Map(-_angularMinorGridLinesArray[i][3]);
                linesR[index + 5] = double.NaN;
                linesI[index + 5] = double.NaN;
            }
            renderArgs.RenderTarget.DrawLines(options, linesR.ToBuffer(), linesI.ToBuffer());
        }

        private void OnGridDensityChanged(SmithGridDensity oldDensity, SmithGridDensity newDensity)
        {
            // High, and any value not listed, uses the finest densities, and Medium uses equal or
            // coarser density in every band. Low sets every band to 0, so no minor values are
            // generated and both minor tables become all padding.
            switch (newDensity)
            {
                default:
                    _rangeDensity = new double[] { 100, 50, 20, 10, 5, 1, .5, .1, 0 };
                    break;
                case SmithGridDensity.Medium:
                    _rangeDensity = new double[] { 50, 50, 10, 10, 1, 1, .1, .1, 0 };
                    break;
                case SmithGridDensity.Low:
                    _rangeDensity = new double[] { 0, 0, 0, 0, 0, 0, 0, 0, 0 };
                    break;
            }
            // The new densities are read only when the next render rebuilds the minor tables, so
            // this invalidation is what makes the change visible.
            OnInvalidated(RenderInvalidatedEventArgs.VisualChange);
        }

        private void OnGraphDisplayModeChanged(SmithDisplayModes oldMode, SmithDisplayModes newMode)
        {
            // Invalidates only when the change flips whether TargetMode is included; a change that
            // leaves it included on both sides, or excluded on both sides, alters nothing drawn
            // here.
            var wasRelevant = oldMode.HasFlag(TargetMode);
            var isRelevant = newMode.HasFlag(TargetMode);

            if (wasRelevant != isRelevant)
            {
                OnInvalidated(RenderInvalidatedEventArgs.VisualChange);
            }
        }

        private void InitializeRadialMajorGridLinesArray()
        {
            _radialMajorGridLinesArray[0] = 200;
            _radialMajorGridLinesArray[1] = 1;
            _radialMajorGridLinesArray[2] = 2;
            _radialMajorGridLinesArray[3] = 1;
            _radialMajorGridLinesArray[4] = 2;
            _radialMajorGridLinesArray[5] = 1;
            _radialMajorGridLinesArray[6] = 2;
            _radialMajorGridLinesArray[7] = 1;
            _radialMajorGridLinesArray[8] = 2;
            _radialMajorGridLinesArray[9] = 1;
            _radialMajorGridLinesArray[10] = 5;
            _radialMajorGridLinesArray[11] = 2;
            _radialMajorGridLinesArray[12] = 2;
            _radialMajorGridLinesArray[13] = 2;
            _radialMajorGridLinesArray[14] = 2;
            _radialMajorGridLinesArray[15] = 5;
            _radialMajorGridLinesArray[16] = 5;
            _radialMajorGridLinesArray[17] = 5;
            _radialMajorGridLinesArray[18] = 10;
            _radialMajorGridLinesArray[19] = 20;
            _radialMajorGridLinesArray[20] = 20;
            _radialMajorGridLinesArray[IndexOfRZero] = 100;
        }

        private void InitializeAngularMajorGridLinesArray()
        {
            _angularMajorGridLinesArray[0] = 100;
            _angularMajorGridLinesArray[1] = 20;
            _angularMajorGridLinesArray[2] = 20;
            _angularMajorGridLinesArray[3] = 10;
            _angularMajorGridLinesArray[4] = 5;
            _angularMajorGridLinesArray[5] = 5;
            _angularMajorGridLinesArray[6] = 5;
            _angularMajorGridLinesArray[7] = 2;
            _angularMajorGridLinesArray[8] = 2;
            _angularMajorGridLinesArray[9] = 2;
            _angularMajorGridLinesArray[10] = 2;
            _angularMajorGridLinesArray[11] = 5;
            _angularMajorGridLinesArray[12] = 1;
            _angularMajorGridLinesArray[13] = 2;
            _angularMajorGridLinesArray[14] = 1;
            _angularMajorGridLinesArray[15] = 2;
            _angularMajorGridLinesArray[16] = 1;
            _angularMajorGridLinesArray[17] = 2;
            _angularMajorGridLinesArray[18] = 1;
            _angularMajorGridLinesArray[19] = 2;
            _angularMajorGridLinesArray[20] = 1;
            _angularMajorGridLinesArray[IndexOfRZero] = 500;
            _angularMajorGridLinesArray[22] = 1;
            _angularMajorGridLinesArray[23] = 2;
            _angularMajorGridLinesArray[24] = 1;
            _angularMajorGridLinesArray[25] = 2;
            _angularMajorGridLinesArray[26] = 1;
            _angularMajorGridLinesArray[27] = 2;
            _angularMajorGridLinesArray[28] = 1;
            _angularMajorGridLinesArray[29] = 2;
            _angularMajorGridLinesArray[30] = 1;
            _angularMajorGridLinesArray[31] = 5;
            _angularMajorGridLinesArray[32] = 2;
            _angularMajorGridLinesArray[33] = 2;
            _angularMajorGridLinesArray[34] = 2;
            _angularMajorGridLinesArray[35] = 2;
            _angularMajorGridLinesArray[36] = 5;
            _angularMajorGridLinesArray[37] = 5;
            _angularMajorGridLinesArray[38] = 5;
            _angularMajorGridLinesArray[39] = 10;
            _angularMajorGridLinesArray[40] = 20;
            _angularMajorGridLinesArray[41] = 20;
            _angularMajorGridLinesArray[42] = 100;
        }

        /// <summary>
        /// Each band k yields minor values m / density for m from 1 while m &lt; edge × density. A
        /// value below the previous band edge gets two segments, from +edge to +previous and from
        /// −previous to −edge, leaving out the span between them. Otherwise a single segment spans
        /// +edge to −edge.
        /// </summary>
        private void InitializeRadialMinorGridLinesArray()
        {
            double prevPosition = 0;
            int index = 0;
            // For example, at High density band 1 has edge .5, density 50 and previous edge .2, so
            // m runs from 1 to 24. For m = 5 the value is 0.1, which is below 0.2, so it adds
            // segments .5→.2 and −.2→−.5. For m = 15 the value is 0.3, which adds one segment
            // .5→−.5.
            for (int majorCount = 0; majorCount < _majorGridPosition.Length; majorCount++)
            {
                double majorGridPosition = _majorGridPosition[majorCount];
                double gridDensity = (majorGridPosition * _rangeDensity[majorCount]) - 1;

                // A zero density makes the bound −1, so neither the loop nor its division by the
                // density runs.
                for (int minorCount = 1; minorCount < gridDensity + 1; minorCount++)
                {
                    double currentPosition = minorCount / _rangeDensity[majorCount];
                    if (currentPosition < prevPosition)
                    {
                        _radialMinorGridLinesArray[index++] = new double[] { currentPosition, majorGridPosition, currentPosition, prevPosition };
                        _radialMinorGridLinesArray[index++] = new double[] { currentPosition, -prevPosition, currentPosition, -majorGridPosition };
                    }
                    else
                    {
                        _radialMinorGridLinesArray[index++] = new double[] { currentPosition, majorGridPosition, currentPosition, -majorGridPosition };
                    }
                }
                // Records this band's edge so the next band can split its segments around it.
                prevPosition = _majorGridPosition[majorCount];
            }

            // Trailing slots get all-zero entries so the draw loop, which walks the whole array,
            // finds a value in every slot.
            while (index < _radialMinorGridLinesArray.Length)
            {
                _radialMinorGridLinesArray[index++] = new double[4];
            }
        }

        /// <summary>
        /// Uses the same bands and minor values as the radial table, but stores one entry per
        /// value: [start, c, edge, c], a segment from start to the band edge at constant second
        /// coordinate c. Start is the previous band edge when c lies below it, and 0 otherwise. For
        /// example, High band 1 with m = 5 gives [.2, .1, .5, .1].
        /// </summary>
        private void InitializeAngularMinorGridLinesArray()
        {
            double prevPosition = 0;
            int index = 0;
            for (int majorCount = 0; majorCount < _majorGridPosition.Length; majorCount++)
            {
                double majorGridPosition = _majorGridPosition[majorCount];
                double gridDensity = (majorGridPosition * _rangeDensity[majorCount]) - 1;

                for (int minorCount = 1; minorCount < gridDensity + 1; minorCount++)
                {
                    double currentPosition = minorCount / _rangeDensity[majorCount];
                    if(currentPosition < prevPosition)
                    {
                        _angularMinorGridLinesArray[index++] = new double[] { prevPosition, currentPosition, majorGridPosition, currentPosition };
                    }
                    else
                    {
                        _angularMinorGridLinesArray[index++] = new double[] { 0, currentPosition, majorGridPosition, currentPosition };
                    }
                }
                prevPosition = _majorGridPosition[majorCount];
            }

            while (index < _angularMinorGridLinesArray.Length)
            {
                _angularMinorGridLinesArray[index++] = new double[4];
            }
        }
    }
}
