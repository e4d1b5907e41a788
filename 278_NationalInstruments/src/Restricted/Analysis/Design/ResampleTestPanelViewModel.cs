/*
 * Wires a resample test panel: it holds an input waveform, sends it and a chosen output sample
 * interval to a preview provider, and graphs the input beside the resampled result. Changing the
 * input signal resets the resampled dt to the input's own interval, and changing the dt refreshes
 * the rate, ratio and slider bounds; HandlePropertyChanged routes these property change names.
 * Invoke computes the output size from the interval ratio, calls the native Resample routine and
 * returns a regular-interval waveform. The Signals getter also swaps point and line renderers
 * based on sample count, so renderers change as the graph reads the data. SamplingRateElement is a
 * separate combo-box item that pairs a rate with a description.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using NationalInstruments.Analysis.Design.TestPanel.Resources;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.TestPanel.Design;
using Range = NationalInstruments.Controls.Range<double>;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.Analysis.Design.TestFunctionHelpers;
using static NationalInstruments.Analysis.Design.SafeNativeMethods;

namespace NationalInstruments.Restricted.Analysis.Design
{
    /// <summary>
    /// Test panel view model for constant-to-constant continuous resampling; reading and writing
    /// the resampled dt go through PreviewProvider, and the input and output waveforms go through
    /// the base indexer keyed by terminal name.
    /// </summary>
    class ResampleTestPanelViewModel : BaseAnalysisTestPanelViewModel
    {
        /// <summary>
        /// Starts true, so the real input waveform is graphed until the user hides it.
        /// </summary>
        private bool _isInputSignalVisible = true;

        private NationalInstruments.Design.TestPanelModeSelectionInfo _modeSelections;
        /// <summary>
        /// Every dt and slider bound is rounded to 7 decimal places, so values that differ only by
        /// float noise compare and display alike.
        /// </summary>
        private const int RoundingDigits = 7;
        private const int DelayBetweenAnalysisCalls = 300; // Milliseconds

        /// <summary>
        /// These qualified-name identifiers are built once from the call names; the
        /// multiple-channel ones are only mapped to their single-channel forms and have no overload
        /// or preview file of their own.
        /// </summary>
        private static readonly string ResampleConstantToConstantContinuousSingleChannelFunctionIdentifier =
            PaletteElement.CreateQualifiedNameIdentifier(AnalysisMethodCallNames.ResampleConstantToConstantContinuousSingleChannel);

        private static readonly string ResampleConstantToConstantContinuousDBLFunctionIdentifier =
            PaletteElement.CreateQualifiedNameIdentifier(AnalysisMethodCallNames.ResampleConstantToConstantContinuousDoubleSingleChannel);

        private static readonly string ResampleConstantToConstantContinuousMultipleChannelFunctionIdentifier =
            PaletteElement.CreateQualifiedNameIdentifier(AnalysisMethodCallNames.ResampleConstantToConstantContinuousMultipleChannel);

        private static readonly string ResampleConstantToConstantContinuous2DDBLFunctionIdentifier =
            PaletteElement.CreateQualifiedNameIdentifier(AnalysisMethodCallNames.ResampleConstantToConstantContinuousDoubleMultipleChannel);
               
        /// <summary>
        /// Holds only the two single-channel identifiers, so indexing it with any other identifier
        /// throws KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<string, QualifiedName> _functionIdentifierToQualifiedName = new Dictionary<string, QualifiedName>()
        {
            { ResampleConstantToConstantContinuousSingleChannelFunctionIdentifier, new QualifiedName("ResampleTestPanelPreview.gvi") },
            { ResampleConstantToConstantContinuousDBLFunctionIdentifier, new QualifiedName("ResampleTestPanelPreviewArray.gvi") }
        };

        /// <summary>
        /// Gives 0 when no input is set, so the slider bounds and the ratio below fall to 0 or a
        /// division by 0 until a signal arrives.
        /// </summary>
        private double InputDT
        {
            get { return InputSignal != null ? InputSignal.PrecisionTiming.SampleInterval.TotalSeconds : 0; }
        }

        /// <summary>
        /// Reads and writes go only through the preview provider's configurable constant; without a
        /// provider or without that constant, the getter gives 0 and the setter does nothing, and
        /// it raises no notification either.
        /// </summary>
        public double ResampleDT
        {
            get { return (PreviewProvider != null && PreviewProvider.ConfigurableConstants.Contains(ResampledDtTerminalName)) ? (double)PreviewProvider[ResampledDtTerminalName] : 0; }
            set
            {
                if (PreviewProvider != null && PreviewProvider.ConfigurableConstants.Contains(ResampledDtTerminalName))
                {
                    // Example: setting 0.123456789 stores 0.1234568.
                    PreviewProvider[ResampledDtTerminalName] = Math.Round(value, RoundingDigits);
                    NotifyPropertyChanged("ResampleDT");
                }
            }
        }

        /// <summary>
        /// The lower bound is a tenth of the input dt, pulled lower when needed to cover the
        /// current value; with input dt 1 and ResampleDT 0.05 this gives 0.05, otherwise 0.1.
        /// </summary>
        public double ResampleSliderMinValue
        {
            get { return Math.Min(ResampleDT, Math.Round(InputDT / 10, RoundingDigits)); }
        }

        /// <summary>
        /// With the two bounds either side, this gives a scale of 0.1, 1, 10 and 100 times the
        /// input dt; for an input dt of 1 the middle marks are 1 and 10.
        /// </summary>
        public double ResampleSliderMiddleLeftValue
        {
            get { return Math.Round(InputDT, RoundingDigits); }
        }

        public double ResampleSliderMiddleRightValue
        {
            get { return Math.Round(InputDT * 10, RoundingDigits); }
        }

        /// <summary>
        /// The upper bound is 100 times the input dt, raised when needed to cover the current
        /// value; with input dt 1 and ResampleDT 250 this gives 250.
        /// </summary>
        public double ResampleSliderMaxValue
        {
            get { return Math.Max(ResampleDT, Math.Round(InputDT * 100, RoundingDigits)); }
        }
        
        /// <summary>
        /// The reciprocal of the resampled interval; a dt of 0.5 s gives a rate of 2.
        /// </summary>
        public double ResampleRate
        {
            get { return 1 / ResampleDT; }
        }

        /// <summary>
        /// Output interval over input interval; 2 s over 0.5 s gives 4, which means about a quarter
        /// as many output samples.
        /// </summary>
        public double ResampleRatio
        {
            get { return ResampleDT / InputDT; }
        }
        
        public AnalogWaveform<double> InputSignal
        {
            get { return _inputSignal; }
            set
            {
                // The assigned waveform object is altered in place: its timing is replaced, not
                // copied.
                _inputSignal = value;
                //convert timeing to have regular interval directly
                var dt = _inputSignal.PrecisionTiming.SampleInterval;
                // Keeps the existing sample interval but replaces any other timing with a regular
                // interval starting at the FromLabViewTime(0, 0) epoch, so later SampleInterval
                // reads act as regular and the graph's time axis starts at zero.
                _inputSignal.PrecisionTiming = PrecisionWaveformTiming.CreateWithRegularInterval(dt,
                    PrecisionDateTime.FromLabViewTime(0, 0, DateTimeKind.Utc));
                NotifyPropertyChanged("InputSignal");
                // Signals is raised as well because the graph enumerates the input waveform
                // through it.
                NotifyPropertyChanged("Signals");
            }
        }

        private AnalogWaveform<double> _inputSignal;
        private const string SignalTerminalName = "signal";
        private const string InterpolationModeTerminalName = "interpolation mode";
        private const string FIRFilterSpecificationsTerminalName = "FIR filter specifications";
                
        internal const string ResampledDtTerminalName = "resampled dt";
        internal const string ResampledSignalTerminalName = "resampled signal";

        /// <summary>
        /// Read from the base indexer under the resampled-signal terminal name, so it reflects the
        /// last value stored there; the cast assumes that value is a double waveform or null.
        /// </summary>
        public AnalogWaveform<double> ResampledSignal
        {
            get { return (AnalogWaveform<double>)this[ResampledSignalTerminalName]; }
        }

        public bool IsInputSignalVisible
        {
            get { return _isInputSignalVisible; }
            set
            {
                // Raises Signals only on a real change, which rebuilds the graph's enumeration.
                if (value != _isInputSignalVisible)
                {
                    _isInputSignalVisible = value;
                    NotifyPropertyChanged("Signals");
                }
            }
        }
        
        /// <summary>
        /// Built lazily on each enumeration: the first item is always an input-related waveform,
        /// and the resampled waveform is added second only when it exists and has samples.
        /// Renderers are adjusted during enumeration, just before each waveform is yielded.
        /// </summary>
        public IEnumerable<AnalogWaveform<double>> Signals
        {
            get
            {
                if (IsInputSignalVisible)
                {
                    AdjustInputGraphPlot();
                    yield return InputSignal;
                }
                else
                {                  
                     // When the input is hidden, DefaultWaveform of the input takes its place, so
                     // the input still fills the first position in the sequence.
                     yield return DefaultWaveform(InputSignal);
                }

                // A null or empty resampled signal is left out, so before any analysis output the
                // graph gets only the input entry.
                if (ResampledSignal != null && ResampledSignal.SampleCount > 0)
                {
                    AdjustResampledGraphPlot();
                    yield return ResampledSignal;
                }
            }
        }

        /// <summary>
        /// Keeps the input's point renderer only while the sample count is at most
        /// PointPlotSampleCountMax; the line renderer always stays, so the group holds the line
        /// alone or the line plus points.
        /// </summary>
        private void AdjustInputGraphPlot()
        {
            if (InputSignal != null && InputSignal.SampleCount > PointPlotSampleCountMax && InputSignalGroupPlotRenderer.PlotRenderers.Contains(
                    InputSignalPointPlot))
            {
                InputSignalGroupPlotRenderer.PlotRenderers.Remove(InputSignalPointPlot);
                NotifyPropertyChanged("InputSignalGroupPlotRenderer");
                return;
            }
            // A count of exactly 1 means only the line renderer is left, so the point renderer is
            // added back once and not duplicated.
            if (InputSignal != null && InputSignal.SampleCount <= PointPlotSampleCountMax && InputSignalGroupPlotRenderer.PlotRenderers.Count() == 1)
            {
                InputSignalGroupPlotRenderer.PlotRenderers.Add(InputSignalPointPlot);
                NotifyPropertyChanged("InputSignalGroupPlotRenderer");
            }
        }

        /// <summary>
        /// Swaps the resampled plot between points and a line: points while the sample count is at
        /// most PointPlotSampleCountMax, a line above it, so one renderer style is active at a
        /// time.
        /// </summary>
        private void AdjustResampledGraphPlot()
        {
            if (ResampledSignal.SampleCount > PointPlotSampleCountMax && ResampledPlotRenderer.PlotRenderers.Contains(ResampledSignalPointPlot))
            {
                ResampledPlotRenderer.PlotRenderers.Remove(ResampledSignalPointPlot);
                ResampledPlotRenderer.PlotRenderers.Add(ResampledSignalLinePlot);
                NotifyPropertyChanged("ResampledPlotRenderer");
                return;
            }
            // Checking that the point renderer is absent keeps the add and remove from repeating
            // on each enumeration once points are active.
            if (ResampledSignal.SampleCount <= PointPlotSampleCountMax && !ResampledPlotRenderer.PlotRenderers.Contains(ResampledSignalPointPlot))
            {
                ResampledPlotRenderer.PlotRenderers.Add(ResampledSignalPointPlot);
                ResampledPlotRenderer.PlotRenderers.Remove(ResampledSignalLinePlot);
                NotifyPropertyChanged("ResampledPlotRenderer");
            }
        }

        private PlotRendererGroup _groupPlotRenderer;
        /// <summary>
        /// Created on first read with the line renderer first and the point renderer second;
        /// AdjustInputGraphPlot later removes or restores the point renderer.
        /// </summary>
        public PlotRendererGroup InputSignalGroupPlotRenderer
        {
            get
            {
                if (_groupPlotRenderer == null)
                {
                    _groupPlotRenderer = new PlotRendererGroup(new PlotRenderer[] { InputSignalLinePlot, InputSignalPointPlot });
                }

                return _groupPlotRenderer;
            }
        }

        private PointPlotRenderer _pointPlotRenderer;

        /// <summary>
        /// Per-instance, lazily created small ellipse renderer for the input samples.
        /// </summary>
        private PointPlotRenderer InputSignalPointPlot
        {
            get
            {
                if (_pointPlotRenderer == null)
                {
                    _pointPlotRenderer = new PointPlotRenderer()
                    {
                        Fill = TestPanelDefaultPlotBrush,
                        Shape = PointShape.Ellipse,
                        Size = new System.Windows.Size(2, 2),
                        Stroke = TestPanelDefaultPlotBrush,
                        StrokeThickness = 1,
                    };
                }

                return _pointPlotRenderer;
            }
        }

        /// <summary>
        /// Static, so one input line renderer is created on first use and then shared by every
        /// instance of this view model.
        /// </summary>
        private static LinePlotRenderer _linePlotRenderer;

        private static LinePlotRenderer InputSignalLinePlot
        {
            get
            {
                if (_linePlotRenderer == null)
                {
                    _linePlotRenderer = new LinePlotRenderer()
                    {
                        StrokeThickness = (double)1,
                        Stroke = TestPanelDefaultPlotBrush
                    };
                }

                return _linePlotRenderer;
            }
        }

        private PlotRendererGroup _resampledPlotRenderer;
        /// <summary>
        /// Starts with only the point renderer; AdjustResampledGraphPlot later swaps it for the
        /// line renderer.
        /// </summary>
        public PlotRendererGroup ResampledPlotRenderer
        {
            get
            {
                if (_resampledPlotRenderer == null)
                {
                    _resampledPlotRenderer = new PlotRendererGroup(new PlotRenderer[] { ResampledSignalPointPlot});
                }

                return _resampledPlotRenderer;
            }
        }

        /// <summary>
        /// The resampled point and line renderers are also static and shared by all instances;
        /// points are larger than the input's and use a highlight fill.
        /// </summary>
        private static PointPlotRenderer _resampledPointPlot;

        private static PointPlotRenderer ResampledSignalPointPlot
        {
            get
            {
                if (_resampledPointPlot == null)
                {
                    _resampledPointPlot = new PointPlotRenderer()
                    {
                        Fill = PlatformBrushes.NIHighlight,
                        Shape = PointShape.Ellipse,
                        Size = new System.Windows.Size(5, 5),
                        Stroke = TestPanelDefaultPlotBrush,
                        StrokeThickness = 0,
                    };
                }

                return _resampledPointPlot;
            }
        }

        private static LinePlotRenderer _resampledLinePlot;

        private static LinePlotRenderer ResampledSignalLinePlot
        {
            get
            {
                if (_resampledLinePlot == null)
                {
                    _resampledLinePlot = new LinePlotRenderer()
                    {
                        StrokeThickness = (double)1,
                        Stroke = PlatformBrushes.NIHighlight
                    };
                }

                return _resampledLinePlot;
            }
        }

        /// <summary>
        /// The 300 ms constant is passed to the base's ExecutionDelay.
        /// </summary>
        public ResampleTestPanelViewModel(NationalInstruments.Core.PlatformVisual view, ICompositionHost testPanelHost)
            : base(view, testPanelHost)
        {
            ExecutionDelay = DelayBetweenAnalysisCalls;
        }

        /// <summary>
        /// Supplies the sample data set for the input menu; a fixed array is wrapped as a waveform
        /// with a 1 s regular interval starting at time zero.
        /// </summary>
        private AnalogWaveform<double> GenerateSampleInputSignal()
        {
            var inputSignal = AnalogWaveform<double>.FromArray1D(new[] {
                0.940311, 1.49019, 0.40953, 1.31308, 0.843596, 0.441752, 1.44332, 0.43341, 0.624352, 0.455199,
                1.46939, 0.57786, 0.720325, 1.56523, 1.33754, 1.27986, 0.961233, 1.4675, 0.731048, 0.480644,
                0.706466, 0.4456, 1.04551, 1.34775, 0.812126, 0.61168, 0.549396, 0.887639, 0.668949, 1.28986,
                1.26485, 0.428137, 0.808048, 1.07598, 1.57962, 0.876688, 1.16044, 1.14759, 0.699844, 0.607064,
                1.01839, 0.97613, 1.01169, 0.677992, 1.3879, 1.51085, 0.415341, 1.57773, 1.0395, -1.32136,
                -0.418785, -0.610721, -1.18579, -1.26725, -0.970041, -0.441331, -1.04131, -1.50678, -1.49654, -0.734899,
                -1.47568, -1.16009, -0.674151, -0.720109, -0.910973, -1.12134, -0.962499, -0.493956, -1.03177, -1.39742,
                -0.524613, -0.441644, -0.505639, -1.38826, -1.21074, -0.43108, -0.932165, -1.49844, -0.959017, -1.3579,
                -0.729643, -0.882154, -1.55631, -0.853576, -0.699647, -0.644051, -1.21977, -1.45262, -0.71955, -1.48467,
                -1.26015, -0.439237, -0.435543, -0.485844, -0.997074, -1.45496, -0.527507, -1.30162, -0.88984, 0.942821,
                1.09265, 1.42832, 0.454585, 1.03128, 0.830841, 0.689485, 1.31104, 0.672254, 1.01762, 1.00049,
                0.993299, 0.477071, 1.35447, 1.35325, 0.507751, 0.852422, 1.22365, 0.965223, 0.823832, 0.470489,
                1.22311, 1.02435, 1.0564, 1.10744, 0.639531, 0.900221, 1.36565, 1.00638, 1.1175, 1.47484,
                1.41295, 1.49922, 0.948775, 0.527642, 1.45875, 1.14351, 1.1524, 0.883211, 1.34714, 0.928924,
                1.40157, 1.55968, 1.13395, 1.0716, 0.876136, 0.976805, 0.629736, 1.54327, 1.48029, -0.62361,
                -1.18855, -1.29465, -1.33934, -0.757435, -0.419307, -1.44287, -0.727513, -0.891202, -0.606328, -1.56747,
                -0.839788, -1.43525, -1.14835, -1.169, -1.23376, -0.669693, -0.991303, -0.687876, -0.647771, -0.508439,
                -1.21096, -1.51165, -1.08687, -0.800453, -0.802813, -0.696532, -0.776919, -1.04172, -1.48638, -0.680481,
                -0.727743, -0.701579, -0.433896, -0.657756, -0.567896, -0.996645, -1.57782, -1.37993, -0.938897, -0.600087,
                -1.49346, -1.12411, -1.50871, -0.679654, -1.11093, -1.15938, -1.50988, -1.25422, -1.53749, 1.52384,
            });
            
            //convert timeing to have regular interval directly
            inputSignal.PrecisionTiming = PrecisionWaveformTiming.CreateWithRegularInterval(PrecisionTimeSpan.FromSeconds(1), PrecisionDateTime.FromLabViewTime(0, 0, DateTimeKind.Utc));

            return inputSignal;
        }

        public override string TestPanelTitle
        {
            get { return TPStrings.Resample_TestPanelTitle; }
        }

        /// <summary>
        /// Built once on first read with two overloads sharing the input signal terminal label: one
        /// for a double waveform and one for a 1D double array, matching the two single-channel
        /// identifiers.
        /// </summary>
        public override TestPanelModeSelectionInfo ModeSelections
        {
            get
            {
                if (_modeSelections == null)
                {
                    _modeSelections = new TestPanelModeSelectionInfo(string.Empty, string.Empty);

                    var methodOverload = new TestPanelOverloadSelectionInfo(
                        ResampleConstantToConstantContinuousSingleChannelFunctionIdentifier,
                        TPStrings.Resample_InputSignalTerminal, SolvaNia.DoubleAnalogWaveform);

                    _modeSelections.AddOverload(methodOverload);

                    methodOverload = new TestPanelOverloadSelectionInfo(
                        ResampleConstantToConstantContinuousDBLFunctionIdentifier,
                        TPStrings.Resample_InputSignalTerminal, SolvaNia.DoubleArray1D);

                    _modeSelections.AddOverload(methodOverload);
                }

                return _modeSelections;
            }
        }

        /// <summary>
        /// Looks up the .gvi preview file for the selected identifier; this works only for the two
        /// single-channel keys in the dictionary.
        /// </summary>
        public override QualifiedName PreviewSourceFileName
        {
            get { return _functionIdentifierToQualifiedName[SelectedFunctionIdentifier]; }
        }

        /// <summary>
        /// Each enumeration builds a new terminal info object whose setter and getter lambdas point
        /// at InputSignal, and attaches the generated sample signal as its sample data set.
        /// </summary>
        public override IEnumerable<IDataTerminalInfo> DataTerminalInfo
        {
            get
            {
                var inputTerminalInfo = InitializeDataTerminalInfo(
                    TPStrings.Resample_InputMenuTitle,
                    signal => { InputSignal = signal; },
                    () => InputSignal);

                inputTerminalInfo.AddSampleDataSet(
                    TPStrings.Resample_InputMenuSampleInputLabel,
                    SolvaNia.DoubleAnalogWaveform,
                    null,
                    GenerateSampleInputSignal);

                yield return inputTerminalInfo;
            }
        }

        /// <summary>
        /// Maps each multiple-channel identifier to its single-channel counterpart and passes any
        /// other identifier through unchanged.
        /// </summary>
        protected override string TranslateToEquivalentSingleChannelFunctionIdentifier(string selectedFunctionIdentifier)
        {
            if (selectedFunctionIdentifier == ResampleConstantToConstantContinuousMultipleChannelFunctionIdentifier)
            {
                return ResampleConstantToConstantContinuousSingleChannelFunctionIdentifier;
            }
            if (selectedFunctionIdentifier == ResampleConstantToConstantContinuous2DDBLFunctionIdentifier)
            {
                return ResampleConstantToConstantContinuousDBLFunctionIdentifier;
            }

            return selectedFunctionIdentifier;
        }

        /// <summary>
        /// Checks only the resampled dt constant here and leaves every other constant to the base;
        /// an invalid dt suggests 1.
        /// </summary>
        public override bool IsValueOutOfRange(string constantName, out string message, out object suggestedValue)
        {
            if (constantName == ResampledDtTerminalName)
            {
                // Zero and negative intervals are caught first; NaN fails this comparison and so
                // falls to the next check.
                if (ResampleDT <= 0)
                {
                    suggestedValue = 1D;
                    message = ErrMsg.ErrMsg_Resample_DTOutofRangeErrorMessage;
                    return true;
                }
                // Catches NaN, infinities and values above Int64.MaxValue, reported with a second,
                // separate message.
                if (Double.IsNaN(ResampleDT) || double.IsInfinity(ResampleDT) || ResampleDT > Int64.MaxValue)
                {
                    suggestedValue = 1D;
                    message = ErrMsg.ErrMsg_Resample_DTOutofRangeErrorMessage2;
                    return true;
                }
            }
            return base.IsValueOutOfRange(constantName, out message, out suggestedValue);
        }

        /// <summary>
        /// Routes property change names to dependent notifications, then always passes the event on
        /// to the base, so the base sees every name, including those handled here.
        /// </summary>
        protected override void HandlePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "InputSignal":
                    // Pushes the new input to the signal terminal for analysis, then refreshes the
                    // slider bounds and the vertical range that depend on it.
                    this[SignalTerminalName] = InputSignal;
                    NotifyPropertyChanged("ResampleSliderMinValue");
                    NotifyPropertyChanged("ResampleSliderMiddleLeftValue");
                    NotifyPropertyChanged("ResampleSliderMiddleRightValue");
                    NotifyPropertyChanged("ResampleSliderMaxValue");
                    NotifyPropertyChanged("GraphVerticalRange");
                    // Resets the resampled interval to the input's, so a new signal starts at a
                    // ratio of 1; this assumes InputSignal is not null.
                    ResampleDT = InputSignal.PrecisionTiming.SampleInterval.TotalSeconds;
                    break;
                case ResampledSignalTerminalName:
                    NotifyPropertyChanged("Signals");
                    break;
                case "PreviewProvider":
                    // When a preview provider arrives, the dt constant is seeded from the input
                    // interval, since the ResampleDT setter does nothing while no provider holds
                    // the constant.
                    ResampleDT = InputSignal.PrecisionTiming.SampleInterval.TotalSeconds;
                    break;
                case "ResampleDT":
                    // Min and max slider bounds are refreshed because they stretch to include the
                    // current dt; the two middle bounds depend only on the input.
                    NotifyPropertyChanged("ResampleRate");
                    NotifyPropertyChanged("ResampleRatio");
                    NotifyPropertyChanged("ResampleSliderMinValue");
                    NotifyPropertyChanged("ResampleSliderMaxValue");
                    break;
                // A change to the terminal itself is raised again as ResampleDT, so the bindings
                // and the dependents above update.
                case ResampledDtTerminalName:
                    NotifyPropertyChanged("ResampleDT");
                    break;
                default:
                    break;
            }

            base.HandlePropertyChanged(sender, e);
        }

        /// <summary>
        /// The base handles the error first; on code -20001 the input is replaced by its default
        /// waveform and the dt constant is reset through SetValueWithinRange with the out-of-memory
        /// message.
        /// </summary>
        protected override void HandleRuntimeError(int errorCode)
        {
            base.HandleRuntimeError(errorCode);
            if (errorCode == -20001)
            {
                InputSignal = DefaultWaveform(InputSignal);
                if (PreviewProvider.ConfigurableConstants.Contains(ResampledDtTerminalName))
                {
                    // Uses the new input's interval when it is regular and 0 otherwise.
                    PreviewProvider.SetValueWithinRange(ResampledDtTerminalName, InputSignal.PrecisionTiming.SampleIntervalMode == WaveformSampleIntervalMode.Regular ? InputSignal.PrecisionTiming.SampleInterval.TotalSeconds : 0, ErrMsg.ErrMsg_Resample_OutOfMemory);
                }
            }
        }

        /// <summary>
        /// A new data element is made on each read; its lambda reads ResampledSignal when the value
        /// is requested, not when the element is created.
        /// </summary>
        public IDataElement OutputDataElement
        {
            get
            {
                return new NationalInstruments.DataManagement.SourceModel.NativeDataElement(() => ResampledSignal,
                    TPStrings.Resample_ReasmpledSignalElementName, TestPanelTitle, SolvaNia.DoubleAnalogWaveform);
            }
        }

        /// <summary>
        /// Same pattern for the current resampled dt, exposed as a double.
        /// </summary>
        public IDataElement ResampleDTDataElement
        {
            get
            {
                return new NationalInstruments.DataManagement.SourceModel.NativeDataElement(() => ResampleDT,
                    TPStrings.Resample_ReasmpleDTElementName, TestPanelTitle, SolvaNia.Double);
            }
        }

        /// <summary>
        /// Pads the input's value span by 20% above and below; for example, min -1.5 and max 1.5
        /// give a span of 3 and a range of -2.1 to 2.1. With no data, or a NaN extreme, it falls
        /// back to -1 to 1.
        /// </summary>
        public NationalInstruments.Controls.Primitives.IRange GraphVerticalRange
        {
            get
            {

                if (InputSignal != null && InputSignal.SampleCount > 0)
                {
                    double minimumValue;
                    double maximumValue;
                    EnumerableHelper.MinAndMax(InputSignal.GetBuffer(false), out minimumValue, out maximumValue);
                    if (!double.IsNaN(maximumValue) && !double.IsNaN(minimumValue))
                    {
                        // A flat signal would give a zero-height range, so a span of 1 is used
                        // instead; a constant 2 gives 1.8 to 2.2.
                        double difference = (maximumValue - minimumValue).Equals(0) ? 1 : maximumValue - minimumValue;
                        return new Range(minimumValue - (difference * 0.2), (maximumValue + (difference * 0.2)));
                    }
                    
                }
                return new Range(-1, 1);
            }
        }

        /// <summary>
        /// Runs the resampling for the preview: it needs a waveform on the signal terminal and adds
        /// the resampled waveform to outputs only when both the input and output intervals are
        /// nonzero; otherwise outputs is left unchanged.
        /// </summary>
        public override void Invoke(string viName, Dictionary<string, object> inputs, Dictionary<string, object> outputs)
        {
            AnalogWaveform<double> inputWaveform = inputs.ContainsKey(SignalTerminalName) ? (AnalogWaveform<double>)inputs[SignalTerminalName] : null;

            if (inputWaveform == null)
                return;

            // An irregular input counts as interval 0, which skips the computation below, as does
            // a missing or zero output dt.
            double inputDT = inputWaveform.PrecisionTiming.SampleIntervalMode == WaveformSampleIntervalMode.Regular ? inputWaveform.PrecisionTiming.SampleInterval.TotalSeconds : 0d;
            double outputDT = inputs.ContainsKey(ResampledDtTerminalName) ? System.Convert.ToDouble(inputs[ResampledDtTerminalName], CultureInfo.InvariantCulture) : 0d;

            if (inputDT != 0 && outputDT != 0)
            {
                double resampleRatio = outputDT / inputDT;
                // Output length is floor(input count / ratio), capped at int.MaxValue before
                // conversion so the conversion cannot overflow; 200 samples at dt 1 s resampled to
                // 0.5 s gives a ratio of 0.5 and 400 samples.
                int sampleCount = Convert.ToInt32(Math.Min(Math.Floor(inputWaveform.SampleCount / resampleRatio), 2147483647), CultureInfo.InvariantCulture);
                double[] outputData = new double[sampleCount];

                // Defaults to linear interpolation when no mode is supplied.
                var interpolationMode = inputs.ContainsKey(InterpolationModeTerminalName) ? Convert.ToUInt16(inputs[InterpolationModeTerminalName], CultureInfo.InvariantCulture) : (ushort)WaveformInterpolationMode.Linear;

                // Default FIR settings are alias rejection 120 and normalized bandwidth 0.4536,
                // with rejection at index 0 and bandwidth at index 1.
                ICluster firFilterSpecifications = inputs.ContainsKey(FIRFilterSpecificationsTerminalName) ? (ICluster)inputs[FIRFilterSpecificationsTerminalName] : new DynamicCluster(new string[] { "alias rejection", "normalized bandwidth" }, new object[] { 120d, 0.4536 });

                bool initializeFlag = true;
                // The raw data array and its length go in with t0 0, the two intervals, the mode,
                // then bandwidth (index 1) before rejection (index 0); initializeFlag true asks
                // for a fresh start, and outputData receives sampleCount values.
                Resample.Invoke(inputWaveform.GetRawData(), inputWaveform.GetRawData().Count(),
                    0.0d, inputDT, outputDT, 0.0d, interpolationMode, (double)firFilterSpecifications[1], (double)firFilterSpecifications[0], ref initializeFlag, outputData, sampleCount, out double retT0, out double retDT, out double delay, out double offset, out bool status);

                var outputWaveform = AnalogWaveform<double>.FromArray1D(outputData);
                // The output timing uses the interval returned by the routine, not the requested
                // outputDT, and starts at the same zero epoch as the input.
                outputWaveform.PrecisionTiming = PrecisionWaveformTiming.CreateWithRegularInterval(
                    PrecisionTimeSpan.FromSeconds(retDT), PrecisionDateTime.FromLabViewTime(0, 0, DateTimeKind.Utc));
                // Extended properties are carried over from the input waveform to the output.
                CopyWaveformExtendedProperties(inputWaveform, outputWaveform);
                outputs.Add(ResampledSignalTerminalName, outputWaveform);
            }            
        }
    }

    /// <summary>
    /// Element to be added into combo box as selection
    /// </summary>
    public class SamplingRateElement
    {
        private string _description;

        public double SampleRate { get; set; }

        /// <summary>
        /// Returns the description alone when it equals the presets string; otherwise it prefixes
        /// the rate formatted in the current culture, so 1000 with description X gives "1000 X".
        /// </summary>
        public string Text
        {
            get
            {
                if (_description.Equals(TPStrings.SAMPRATE_Presets))
                    return _description;
                return SampleRate + " " + _description;
            }
        }

        private SamplingRateElement() { }

        public SamplingRateElement(double sampleRate, string description)
        {
            SampleRate = sampleRate;
            _description = description;
        }
    }
}
