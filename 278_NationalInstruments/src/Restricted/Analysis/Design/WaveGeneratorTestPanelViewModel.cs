/*
 * Drives a test panel that previews sine, square, triangle and sawtooth generators, each offered
 * as a waveform or as a plain array. Terminal values go to Invoke, which calls the matching
 * WaveGeneratorSine, Square, Triangle or Sawtooth routine from SafeNativeMethods and returns the
 * samples. The result is stored as the back buffer; the middle buffer holds only the first
 * SelectedViewCycles cycles of it, and a front overlay covering one cycle is drawn while the
 * pointer is over the graph. Dragging that overlay writes amplitude, frequency, phase, offset or
 * duty cycle back into the terminals, which produces a new preview. CycleInfoProvider, rebuilt
 * each time the back buffer is set, and the IsDragging flag are read by the drawing, dragging and
 * buffer code. DrawCursorsOnGraph must run before a drag starts, because a drag only begins when
 * the front overlay exists.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using static NationalInstruments.Analysis.Design.SafeNativeMethods;
using NationalInstruments;
using NationalInstruments.Analysis.Design.TestPanel.Resources;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.Analysis.SourceModel;

namespace NationalInstruments.Restricted.Analysis.Design
{
    internal class WaveGeneratorTestPanelViewModel : SignalGeneratorTestPanelViewModel
    {
        /// <summary>
        /// Names passed to NotifyPropertyChanged so bound views refresh; each must match the name
        /// of the property it announces.
        /// </summary>
        public static readonly string ShowDutyCycleHandlerPropertyName = "ShowDutyCycleHandler";
        public static readonly string DutyCycleHandlerRangePropertyName = "DutyCycleHandlerRange";
        public static readonly string HorizontalCycleRangePropertyName = "HorizontalCycleRange";
        public static readonly string VerticalCycleRangePropertyName = "VerticalCycleRange";
        public static readonly string FrequencyRangeSliderOptionsPropertyName = "FrequencyRangeSliderOptions";
        public static readonly string SelectedFrequencyPropertyName = "SelectedFrequency";
        public static readonly string ViewCyclesRangeSliderOptionsPropertyName = "ViewCyclesRangeSliderOptions";
        public static readonly string SelectedViewCyclesRangePropertyName = "SelectedViewCyclesRange";
        public static readonly string SelectedViewCyclesPropertyName = "SelectedViewCycles";
        public static readonly string EnableViewCyclesSliderHandlerPropertyName = "EnableViewCyclesSliderHandler";
        public static readonly string PlotLineStepPropertyName = "PlotLineStep";
        /// <summary>
        /// Identifiers of the four parent nodes in the ModeSelections tree; the actual selectable
        /// leaves use the function identifiers below.
        /// </summary>
        private static readonly string _sineModeIdentifier = "Sine";
        private static readonly string _squareModeIdentifier = "Square";
        private static readonly string _triangleModeIdentifier = "Triangle";
        private static readonly string _sawtoothModeIdentifier = "Sawtooth";
        /// <summary>
        /// Each shape has a waveform identifier and an array identifier; IsWaveform and the Is*Wave
        /// properties compare SelectedFunctionIdentifier against these pairs.
        /// </summary>
        internal static readonly string WaveGeneratorSineWaveformFunctionIdentifier =
            PaletteElement.CreateQualifiedNameIdentifier(AnalysisMethodCallNames.SineWaveform);
        internal static readonly string WaveGeneratorSquareWaveformFunctionIdentifier =
            PaletteElement.CreateQualifiedNameIdentifier(AnalysisMethodCallNames.SquareWaveform);
        private static readonly string WaveGeneratorSineArrayFunctionIdentifier =
            PaletteElement.CreateQualifiedNameIdentifier(AnalysisMethodCallNames.SineWave);
        private static readonly string WaveGeneratorSquareArrayFunctionIdentifier =
            PaletteElement.CreateQualifiedNameIdentifier(AnalysisMethodCallNames.SquareWave);
        private static readonly string WaveGeneratorTriangleWaveformFunctionIdentifier =
            PaletteElement.CreateQualifiedNameIdentifier(AnalysisMethodCallNames.TriangleWaveform);
        private static readonly string WaveGeneratorTriangleArrayFunctionIdentifier =
            PaletteElement.CreateQualifiedNameIdentifier(AnalysisMethodCallNames.TriangleWave);
        private static readonly string WaveGeneratorSawtoothWaveformFunctionIdentifier =
            PaletteElement.CreateQualifiedNameIdentifier(AnalysisMethodCallNames.SawtoothWaveform);
        private static readonly string WaveGeneratorSawtoothArrayFunctionIdentifier =
            PaletteElement.CreateQualifiedNameIdentifier(AnalysisMethodCallNames.SawtoothWave);

        /// <summary>
        /// Phase at drag start; Offset drags subtract the horizontal shift from this baseline
        /// instead of from the phase that is changing during the drag.
        /// </summary>
        private double _originalPhase;
        /// <summary>
        /// MedianPointPosition at drag start; the duty cycle drag uses the distance moved since
        /// this baseline.
        /// </summary>
        private double _originalDutyCycleHandlerPosition;

        /// <summary>
        /// Back buffer holds the full generated signal, middle buffer the part limited to the
        /// selected view cycles.
        /// </summary>
        private AnalogWaveform<double> _simulateSignalBack;
        private AnalogWaveform<double> _simulateSignalMiddle;

        private bool _showDutyCycleHandler;
        /// <summary>
        /// Time of the duty cycle handler on the graph, set from
        /// CycleInfoProvider.GetPrecisionMedianPoint and moved by the duty cycle cursor.
        /// </summary>
        private double _medianPointPosition;

        /// <summary>
        /// Horizontal and vertical extent of the one-cycle overlay, set in DrawCursorsOnGraph; drag
        /// handlers do nothing while either is null.
        /// </summary>
        private IRange _horizontalCycleRange;
        private IRange _verticalCycleRange;

        /// <summary>
        /// True only when more than InitialViewCycles cycles fit in the generated samples; when
        /// false the middle buffer is stored untruncated.
        /// </summary>
        private bool _enableViewCyclesSliderHandler;

        private Collection<RangeSliderOption> _viewCyclesRangeSliderOptions;
        private RangeSliderOption _selectedViewCyclesRange;
        private double _selectedViewCycles;
        /// <summary>
        /// Largest cycle count the current samples, sample rate and frequency allow; a frequency
        /// drag is clamped when SelectedViewCycles equals this value.
        /// </summary>
        private double _maxViewCycles;
        /// <summary>
        /// Lower bound of the view cycles slider and of the clamped view cycle count in
        /// UpdateViewCyclesSlider.
        /// </summary>
        private const double InitialViewCycles = 1.0;
        private const int ViewCyclesSliderDigitNumber = 1;
        /// <summary>
        /// Lazily created with default options; replacements with
        /// MinNumberOfFrequencySliderRangeOptions entries or fewer are ignored once a list exists.
        /// </summary>
        private Collection<RangeSliderOption> _frequencyRangeSliderOptions;
        private const int MinNumberOfFrequencySliderRangeOptions = 5;


        /// <summary>
        /// Output keys used in Invoke; SignalTerminalName picks one of these by the selected shape.
        /// </summary>
        private const string SineWaveTerminalName = "sine wave";
        private const string SquareWaveTerminalName = "square wave";
        private const string TriangleWaveTerminalName = "triangle wave";
        private const string SawtoothWaveTerminalName = "sawtooth wave";

        private TestPanelModeSelectionInfo _modeSelections;

        /// <summary>
        /// Maps each of the eight function identifiers to the preview file returned by
        /// PreviewSourceFileName; an identifier missing here makes that property throw
        /// KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<string, QualifiedName> _functionIdentifierToQualifiedName =
            new Dictionary<string, QualifiedName>
            {
                {
                    WaveGeneratorSineWaveformFunctionIdentifier,
                    new QualifiedName("WaveGeneratorTestPanelPreview_Sine_Waveform.gvi")
                },
                {
                    WaveGeneratorSquareWaveformFunctionIdentifier,
                    new QualifiedName("WaveGeneratorTestPanelPreview_Square_Waveform.gvi")
                },
                {
                    WaveGeneratorTriangleWaveformFunctionIdentifier,
                    new QualifiedName("WaveGeneratorTestPanelPreview_Triangle_Waveform.gvi")
                },
                {
                    WaveGeneratorSawtoothWaveformFunctionIdentifier,
                    new QualifiedName("WaveGeneratorTestPanelPreview_Sawtooth_Waveform.gvi")
                },
                {
                    WaveGeneratorSineArrayFunctionIdentifier,
                    new QualifiedName("WaveGeneratorTestPanelPreview_Sine_DBLArray.gvi")
                },
                {
                    WaveGeneratorSquareArrayFunctionIdentifier,
                    new QualifiedName("WaveGeneratorTestPanelPreview_Square_DBLArray.gvi")
                },
                {
                    WaveGeneratorTriangleArrayFunctionIdentifier,
                    new QualifiedName("WaveGeneratorTestPanelPreview_Triangle_DBLArray.gvi")
                },
                {
                    WaveGeneratorSawtoothArrayFunctionIdentifier,
                    new QualifiedName("WaveGeneratorTestPanelPreview_Sawtooth_DBLArray.gvi")
                },
            };

        /// <summary>
        /// Brings a phase in degrees into -180..180. Values already inside are returned as is;
        /// otherwise Math.IEEERemainder with 360 gives the nearest equivalent angle, e.g. 370
        /// becomes 10 and -200 becomes 160, and the two checks that follow keep the result inside
        /// the range.
        /// </summary>
        private double WarpPhase(double phase)
        {
            if (phase > 180.0 || phase < -180.0)
            {
                phase = Math.IEEERemainder(phase, 360.0);
                phase = (phase > 180.0) ? phase - 360.0 : phase;
                phase = (phase < -180.0) ? phase + 360.0 : phase;
            }

            return phase;
        }

        // Error Handling for start/end time
        private PrecisionWaveformTiming InitializeWaveformTiming(double startTime, double endTime, int numberOfSamples)
        {
            // Invalid bounds (NaN, infinite, start after end) or fewer than two samples fall back
            // to a 1 ms interval starting at time zero; two samples are needed because the
            // interval divides by numberOfSamples - 1.
            if (PlatformSupport.IsNaN(startTime) ||
                Double.IsInfinity(startTime) ||
                Double.IsNegativeInfinity(startTime) ||
                PlatformSupport.IsNaN(endTime) ||
                Double.IsInfinity(endTime) ||
                Double.IsNegativeInfinity(endTime) || startTime > endTime || numberOfSamples < 2)
            {
                return PrecisionWaveformTiming.CreateWithRegularInterval(
                    PrecisionTimeSpan.FromMilliseconds(1.0),
                    PrecisionDateTime.FromLabViewTime(0, 0, DateTimeKind.Utc));
            }

            // Casting to long truncates toward zero, so negative times are floored by hand: -1.25
            // gives -1, which is above -1.25, so seconds becomes -2 and the fraction is the
            // remaining 0.75 s expressed in fractional ticks.
            var seconds = (long) startTime;
            seconds = seconds > startTime ? seconds - 1L : seconds;
            var fractional = (ulong) ((startTime - seconds)/PrecisionDateTime.SecondsPerFractionalTicks);
            // Interval spreads the span over numberOfSamples - 1 gaps, e.g. start 0, end 1 and 11
            // samples give 0.1 s between samples.
            return PrecisionWaveformTiming.CreateWithRegularInterval(
                new PrecisionTimeSpan((endTime - startTime)/(numberOfSamples - 1)),
                PrecisionDateTime.FromLabViewTime(seconds, fractional, DateTimeKind.Utc));
        }

        private int ConvertToInt32(string obj, int defaultValue = 0)
        {
            // Reads the terminal through the indexer and converts with the invariant culture; a
            // null value yields defaultValue.
            return Convert.ToInt32(this[obj] ?? defaultValue, CultureInfo.InvariantCulture);
        }

        public CycleInfoHelper CycleInfoProvider { get; private set; }


        /// <summary>
        /// Builds the one-cycle overlay shown on hover, and does nothing until CycleInfoProvider
        /// exists, is initialized and reports at least one cycle.
        /// </summary>
        protected override void DrawCursorsOnGraph()
        {
            if (CycleInfoProvider == null || !CycleInfoProvider.IsInitialized || CycleInfoProvider.CycleCount < 1)
            {
                return;
            }

            var offset = ConvertToDouble(OffsetTerminalName);
            // Amplitude is taken as absolute so the vertical range is always offset - |amplitude|
            // to offset + |amplitude|, even for a negative amplitude.
            var amplitude = Math.Abs(ConvertToDouble(AmplitudeTerminalName));
            // The overlay covers at most one cycle's span and never more than the whole signal;
            // TruncateSignal then gives the sample start and count and the times those samples
            // actually cover.
            var maxViewTimeSpan = Math.Min(CycleInfoProvider.TimeSpan, CycleInfoProvider.WholeTime);
            int start, count;
            double startTime, endTime;
            CycleInfoProvider.TruncateSignal(0,
                maxViewTimeSpan, out start, out count, out startTime, out endTime);

            maxViewTimeSpan = maxViewTimeSpan > endTime ? endTime : maxViewTimeSpan;
            ShowSignalHandler = true;
            VerticalCycleRange = new Range<double>(offset - amplitude, offset + amplitude);
            var signalMaximum = maxViewTimeSpan;
            // Horizontal range starts at zero and is also capped by the width of the graph's
            // current time span so the overlay never runs past the visible area.
            HorizontalCycleRange = new Range<double>(0,
                Math.Min((double) SignalGraphTimeSpan.GetMaximum() - (double) SignalGraphTimeSpan.GetMinimum(),
                    signalMaximum));

            // The overlay reuses samples sliced from the back buffer rather than generating new
            // ones, so it always matches the plotted signal.
            var signalFront = AnalogWaveform<double>.FromArray1D(SimulateSignalBack.GetRawData(start, count));
            signalFront.PrecisionTiming = InitializeWaveformTiming(startTime, startTime + endTime, count);
            SimulateSignalFront = signalFront;
            // The duty cycle handler only appears for square waves whose duty cycle terminal has a
            // value; its position comes from the first cycle's median point.
            if (IsSquareWave && this[DutyCycleTerminalName] != null)
            {
                ShowDutyCycleHandler = true;
                double precisionMedianTime;
                CycleInfoProvider.GetPrecisionMedianPoint(0, out precisionMedianTime);
                MedianPointPosition = precisionMedianTime;
            }
            else
            {
                ShowDutyCycleHandler = false;
            }
        }

        public LineStep PlotLineStep
        {
            // Square waves are drawn with vertical steps so the jumps between levels appear as
            // vertical edges; other shapes draw straight segments between samples.
            get { return IsSquareWave ? LineStep.VerticalStep : LineStep.None; }
        }

        /// <summary>
        /// Hides both handlers and drops the overlay when the pointer leaves the graph, so a later
        /// drag cannot start until DrawCursorsOnGraph runs again.
        /// </summary>
        public void GraphOnMouseLeaveCore()
        {
            ShowSignalHandler = false;
            ShowDutyCycleHandler = false;
            SimulateSignalFront = null;
        }

        /// <summary>
        /// A drag is only started if an overlay is on screen. It records the phase and median
        /// position as baselines and swaps the overlay for the middle buffer so the whole visible
        /// signal follows the drag.
        /// </summary>
        public void MouseInteractionHandlerOnDragStartedCore()
        {
            if (SimulateSignalFront == null)
            {
                return;
            }

            IsDragging = true;
            _originalPhase = ConvertToDouble(PhaseInTerminalName);
            _originalDutyCycleHandlerPosition = MedianPointPosition;
            SimulateSignalFront = SimulateSignalMiddle;
        }

        /// <summary>
        /// Translates one drag step into a terminal value, chosen by which part of the overlay is
        /// being dragged; nothing happens unless a drag is active and the cycle info and both
        /// ranges exist.
        /// </summary>
        public void PeriodicWaveHandlerOnDragMoveCore(Range<double> targetHorizontalRange,
            Range<double> targetVerticalRange,
            RangeCursorMouseInteractionAreas interactionArea)
        {
            if (!IsDragging || CycleInfoProvider == null || !CycleInfoProvider.IsInitialized || VerticalCycleRange == null ||
                HorizontalCycleRange == null)
            {
                return;
            }

            switch (interactionArea)
            {
                // Dragging the start edge changes nothing.
                case RangeCursorMouseInteractionAreas.Start:
                    return;

                case RangeCursorMouseInteractionAreas.DataRangeStart:
                case RangeCursorMouseInteractionAreas.DataRangeEnd:
                    // The new amplitude is half the dragged vertical span, e.g. -2..3 gives 2.5.
                    // The sign of the current amplitude is kept via 1/sample, which is negative
                    // for negative values and for -0.0 (giving -Infinity), and positive for +0.0.
                    var sample = Convert.ToDouble(PreviewProvider[AmplitudeTerminalName], CultureInfo.InvariantCulture);
                    var amplitude =
                        RoundDoubleTypeValueByScale((targetVerticalRange.Maximum - targetVerticalRange.Minimum)*0.5,
                            SignalGraphVerticalRange);
                    this[AmplitudeTerminalName] = (1/sample < 0) ? amplitude*-1 : amplitude;
                    break;

                case RangeCursorMouseInteractionAreas.Middle:
                case RangeCursorMouseInteractionAreas.Cursor:
                    // The dragged width becomes one period, so frequency is its reciprocal; a zero
                    // or negative width is replaced by 1e-16 to avoid dividing by zero.
                    var dragTimeSpan = targetHorizontalRange.Maximum - targetHorizontalRange.Minimum;
                    dragTimeSpan = dragTimeSpan > 0.0 ? dragTimeSpan : 1e-16;
                    var frequency = 1.0/dragTimeSpan;
                    // When every cycle is already in view, frequency is clamped between minFreq
                    // and 100 times minFreq, where minFreq is one cycle over the graph span plus
                    // one sample interval.
                    if (SelectedViewCycles.Equals(_maxViewCycles))
                    {
                        var minFreq = 1.0/((double) SignalGraphTimeSpan.GetMaximum() + CycleInfoProvider.SampleInterval);
                        frequency = Math.Max(Math.Min(100*minFreq, frequency), minFreq);
                    }

                    // Decimal places grow for small frequencies: above 1 Hz three places; 0.5 Hz
                    // gives |floor(-0.30)| + 3 = 4 places; 0.0042 Hz gives |floor(-2.38)| + 3 = 6
                    // places, keeping significant digits.
                    var digitNumber = frequency > 1.0 ? 3.0 : Math.Abs(Math.Floor(Math.Log10(frequency))) + 3.0;
                    this[FrequencyTerminalName] = Math.Round(frequency, (int) digitNumber);
                    break;

                case RangeCursorMouseInteractionAreas.Offset:
                    var frequencyTerminalValue =
                        Convert.ToDouble(PreviewProvider[FrequencyTerminalName], CultureInfo.InvariantCulture);
                    // Offset becomes the middle of the dragged vertical range. Phase shifts by the
                    // horizontal move measured in periods times 360 degrees, e.g. at 10 Hz a 0.01
                    // s move subtracts 36 degrees, then it is wrapped and rounded to 0.1.
                    var medianValue = (targetVerticalRange.Maximum + targetVerticalRange.Minimum)*0.5;
                    this[PhaseInTerminalName] = Math.Round(
                        WarpPhase(_originalPhase - targetHorizontalRange.Minimum*frequencyTerminalValue*360), 1);
                    this[OffsetTerminalName] = RoundDoubleTypeValueByScale(medianValue, SignalGraphVerticalRange);
                    break;
            }
        }

        /// <summary>
        /// Converts the handler's movement into a new duty cycle; requires an active drag, both
        /// ranges and initialized cycle info.
        /// </summary>
        public void DutyCycleCursorOnDragMoveCore()
        {
            if (!IsDragging || VerticalCycleRange == null || HorizontalCycleRange == null ||
                CycleInfoProvider == null || !CycleInfoProvider.IsInitialized)
            {
                return;
            }

            // Seconds moved times frequency gives a fraction of one period, added to the current
            // duty fraction and turned into percent: duty 0.5, 10 Hz and a 0.01 s drag give (0.5 +
            // 0.1) * 100 = 60.
            var dragDistance = MedianPointPosition - _originalDutyCycleHandlerPosition;
            var medianPosition = (CycleInfoProvider.DutyCycle + dragDistance * CycleInfoProvider.Frequency) * 100;
            // Result is clamped to 0..100 percent and rounded to one decimal place.
            this[DutyCycleTerminalName] = Math.Round(Math.Min(Math.Max(medianPosition, 0), 100), 1);
        }



        /// <summary>
        /// True only for the four waveform identifiers; the array variants return false, which
        /// chooses array output in Invoke and the array title in ModeFormTitle.
        /// </summary>
        public override bool IsWaveform
        {
            get
            {
                return SelectedFunctionIdentifier == WaveGeneratorSineWaveformFunctionIdentifier ||
                       SelectedFunctionIdentifier == WaveGeneratorSquareWaveformFunctionIdentifier ||
                       SelectedFunctionIdentifier == WaveGeneratorTriangleWaveformFunctionIdentifier ||
                       SelectedFunctionIdentifier == WaveGeneratorSawtoothWaveformFunctionIdentifier;
            }
        }

        /// <summary>
        /// Every wave shape here exposes a sample rate terminal.
        /// </summary>
        public override bool HasSampleRateTerminal
        {
            get { return true; }
        }

        /// <summary>
        /// Shape title followed by " - " and the data type title; if no shape matches, the shape
        /// part is empty but the separator and data type title are still returned.
        /// </summary>
        public override string ModeFormTitle
        {
            get
            {
                var modeFormTitle = string.Empty;
                if (IsSineWave)
                {
                    modeFormTitle = TPStrings.WAVEGEN_SineWaveTitle;
                }
                if (IsSquareWave)
                {
                    modeFormTitle = TPStrings.WAVEGEN_SquareWaveTitle;
                }
                if (IsTriangleWave)
                {
                    modeFormTitle = TPStrings.WAVEGEN_TriangleWaveTitle;
                }
                if (IsSawtoothWave)
                {
                    modeFormTitle = TPStrings.WAVEGEN_SawtoothWaveTitle;
                }

                return modeFormTitle + " - " +
                       (IsWaveform ? TPStrings.SIGNALGEN_WaveformTitle : TPStrings.SIGNALGEN_DBLArrayTitle);
            }
        }

        /// <summary>
        /// Each shape test accepts both the waveform and the array identifier of that shape, so the
        /// shape is known independently of the data type.
        /// </summary>
        public bool IsSineWave
        {
            get
            {
                return SelectedFunctionIdentifier == WaveGeneratorSineWaveformFunctionIdentifier ||
                       SelectedFunctionIdentifier == WaveGeneratorSineArrayFunctionIdentifier;
            }
        }

        public bool IsSquareWave
        {
            get
            {
                return SelectedFunctionIdentifier == WaveGeneratorSquareWaveformFunctionIdentifier ||
                       SelectedFunctionIdentifier == WaveGeneratorSquareArrayFunctionIdentifier;
            }
        }

        public bool IsTriangleWave
        {
            get
            {
                return SelectedFunctionIdentifier == WaveGeneratorTriangleWaveformFunctionIdentifier ||
                       SelectedFunctionIdentifier == WaveGeneratorTriangleArrayFunctionIdentifier;
            }
        }

        public bool IsSawtoothWave
        {
            get
            {
                return SelectedFunctionIdentifier == WaveGeneratorSawtoothWaveformFunctionIdentifier ||
                       SelectedFunctionIdentifier == WaveGeneratorSawtoothArrayFunctionIdentifier;
            }
        }

        /// <summary>
        /// Key under which Invoke stores the generated signal; empty when the selected identifier
        /// matches no known shape.
        /// </summary>
        public override string SignalTerminalName
        {
            get
            {
                if (IsSineWave)
                {
                    return SineWaveTerminalName;
                }
                if (IsSquareWave)
                {
                    return SquareWaveTerminalName;
                }
                if (IsTriangleWave)
                {
                    return TriangleWaveTerminalName;
                }
                if (IsSawtoothWave)
                {
                    return SawtoothWaveTerminalName;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Both handler flags raise a change notification only when the value actually changes.
        /// </summary>
        public bool ShowDutyCycleHandler
        {
            get { return _showDutyCycleHandler; }
            set
            {
                if (!_showDutyCycleHandler.Equals(value))
                {
                    _showDutyCycleHandler = value;
                    NotifyPropertyChanged(ShowDutyCycleHandlerPropertyName);
                }
            }
        }

        public bool EnableViewCyclesSliderHandler
        {
            get { return _enableViewCyclesSliderHandler; }
            set
            {
                if (!_enableViewCyclesSliderHandler.Equals(value))
                {
                    _enableViewCyclesSliderHandler = value;
                    NotifyPropertyChanged(EnableViewCyclesSliderHandlerPropertyName);
                }
            }
        }

        /// <summary>
        /// Storing a new back buffer rebuilds CycleInfoProvider from the current terminal values
        /// when the buffer has samples, and clears it for an empty buffer so the hover and drag
        /// code stop.
        /// </summary>
        public override AnalogWaveform<double> SimulateSignalBack
        {
            get { return _simulateSignalBack; }
            set
            {
                _simulateSignalBack = value;
                if (_simulateSignalBack.SampleCount != 0)
                {
//                  Back buffer stores the whole view timespan; Middle buffer store the truncated signal 
                    CycleInfoProvider = new CycleInfoHelper(ConvertToDouble(FrequencyTerminalName),
                        ConvertToDouble(PhaseInTerminalName),
                        ConvertToDouble(SampleRateTerminalName),
                        ConvertToInt32(SamplesTerminalName),
                        ConvertToDouble(DutyCycleTerminalName, 0.5)*0.01);
                }
                else
                {
                    CycleInfoProvider = null;
                }

                // The vertical graph range is offset plus or minus amplitude divided by
                // GraphFillRatio; a zero amplitude is replaced by 1 so the range never collapses
                // to a single value.
                var offset = ConvertToDouble(OffsetTerminalName);
                double amplitude = Math.Abs(ConvertToDouble(AmplitudeTerminalName, 1.0));
                amplitude = amplitude.Equals(0.0) ? 1.0 : amplitude;
                SignalGraphVerticalRange = new Range<double>(offset - amplitude/GraphFillRatio,
                    offset + amplitude/GraphFillRatio);
                NotifyPropertyChanged(SimulateSignalBackPropertyName);
                NotifyPropertyChanged(SignalOutPropertyName);
                // PlotLineStep is announced too because a new signal may come from a different
                // shape.
                NotifyPropertyChanged(PlotLineStepPropertyName);
            }
        }

        /// <summary>
        /// Stores the given signal as is when there is no cycle info, the view cycles slider is
        /// disabled, or all cycles are selected; otherwise the stored signal is cut from
        /// SimulateSignalBack and the incoming value is not used.
        /// </summary>
        public override AnalogWaveform<double> SimulateSignalMiddle
        {
            get { return _simulateSignalMiddle; }
            set
            {
                if (CycleInfoProvider == null || !CycleInfoProvider.IsInitialized ||
                    !EnableViewCyclesSliderHandler ||
                    SelectedViewCycles.Equals(CycleInfoProvider.CycleCount))
                {
                    _simulateSignalMiddle = value;
                }
                else
                {
                    double startTime, endTime;
                    int start, count;
                    // Visible span is the selected cycles times one cycle's span, capped by the
                    // whole signal, e.g. 2.5 cycles of 0.1 s give 0.25 s.
                    var timeSpan = Math.Min(CycleInfoProvider.WholeTime, SelectedViewCycles*CycleInfoProvider.TimeSpan);

                    CycleInfoProvider.TruncateSignal(0, timeSpan, out start, out count, out startTime, out endTime);
                    _simulateSignalMiddle = AnalogWaveform<double>.FromArray1D(SimulateSignalBack.GetRawData(start, count));
                    _simulateSignalMiddle.PrecisionTiming = InitializeWaveformTiming(startTime, endTime, count);
                }

                NotifyPropertyChanged(SimulateSignalMiddlePropertyName);
                NotifyPropertyChanged(SignalOutPropertyName);
                NotifyPropertyChanged(PlotLineStepPropertyName);
            }
        }

        /// <summary>
        /// Element name of the selected shape, or empty when no shape identifier matches.
        /// </summary>
        public override string SignalElementName
        {
            get
            {
                if (IsSineWave)
                {
                    return TPStrings.WAVEGEN_SineWaveElementName;
                }
                if (IsSquareWave)
                {
                    return TPStrings.WAVEGEN_SquareWaveElementName;
                }
                if (IsTriangleWave)
                {
                    return TPStrings.WAVEGEN_TriangleWaveElementName;
                }
                if (IsSawtoothWave)
                {
                    return TPStrings.WAVEGEN_SawtoothWaveElementName;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// The setter also announces DutyCycleHandlerRange because that property is derived from
        /// this range.
        /// </summary>
        public IRange HorizontalCycleRange
        {
            get { return _horizontalCycleRange; }
            set
            {
                _horizontalCycleRange = value;
                NotifyPropertyChanged(HorizontalCycleRangePropertyName);
                NotifyPropertyChanged(DutyCycleHandlerRangePropertyName);
            }
        }

        public IRange VerticalCycleRange
        {
            get { return _verticalCycleRange; }
            set
            {
                _verticalCycleRange = value;
                NotifyPropertyChanged(VerticalCycleRangePropertyName);
            }
        }

        /// <summary>
        /// Duty cycle handler may move from zero to the end of the overlay; with no overlay range
        /// it is pinned to 0..0.
        /// </summary>
        public IRange DutyCycleHandlerRange
        {
            get
            {
                if (HorizontalCycleRange != null)
                {
                    return new Range<double>(0, (double) HorizontalCycleRange.GetMaximum());
                }
                return new Range<double>(0, 0);
            }
        }

        public double MedianPointPosition
        {
            get { return _medianPointPosition; }
            set
            {
                if (!_medianPointPosition.Equals(value))
                {
                    _medianPointPosition = value;
                    NotifyPropertyChanged(MedianPointPositionPropertyName);
                }
            }
        }

        /// <summary>
        /// Getter creates default positive options spanning 0 to 100000 on first use. The setter
        /// accepts a list only when none exists yet or the new one has more than
        /// MinNumberOfFrequencySliderRangeOptions entries, so short or null lists are ignored
        /// later.
        /// </summary>
        public Collection<RangeSliderOption> FrequencyRangeSliderOptions
        {
            get
            {
                return _frequencyRangeSliderOptions ??
                       (_frequencyRangeSliderOptions =
                           AnalysisTestPanelUtilities.GetPositiveDoubleRangeSliderOptions(0, 100000, 0,
                               AnalysisTestPanelUtilities.DefaultSliderPrecisionDigitNumber, true));
            }
            set
            {
                if (_frequencyRangeSliderOptions == null || (value != null && value.Count > MinNumberOfFrequencySliderRangeOptions))
                {
                    _frequencyRangeSliderOptions = value;
                    NotifyPropertyChanged(FrequencyRangeSliderOptionsPropertyName);
                }
            }
        }

        /// <summary>
        /// Rebuilds the frequency slider around the current frequency with an upper limit just
        /// under half the maximum valid sample rate, matching the frequency below half the sample
        /// rate that IsValueOutOfRange enforces.
        /// </summary>
        private void UpdateFrequencySlider()
        {
            var frequency = Convert.ToDouble(this[FrequencyTerminalName], CultureInfo.InvariantCulture);
            FrequencyRangeSliderOptions = AnalysisTestPanelUtilities.GetPositiveDoubleRangeSliderOptions(
                frequency, MaxValidSampleRate/2 - 0.1, 0,
                AnalysisTestPanelUtilities.DefaultSliderPrecisionDigitNumber, false);
        }

        /// <summary>
        /// Built lazily on first read from the cycles that fit in the samples: 1000 samples at 1000
        /// S/s and 5 Hz give 1 s times 5 = 5 cycles. The slider's initial value is
        /// InitialViewCycles when more than one cycle fits, else 0.
        /// </summary>
        public Collection<RangeSliderOption> ViewCyclesRangeSliderOptions
        {
            get
            {
                if (_viewCyclesRangeSliderOptions != null)
                {
                    return _viewCyclesRangeSliderOptions;
                }
                var sampleRate = Convert.ToDouble(this[SampleRateTerminalName], CultureInfo.InvariantCulture);
                var samples = Convert.ToInt32(this[SamplesTerminalName], CultureInfo.InvariantCulture);
                var frequency = Convert.ToDouble(this[FrequencyTerminalName], CultureInfo.InvariantCulture);
                var cyclesPerView = (samples/sampleRate)*frequency;
                return _viewCyclesRangeSliderOptions =
                    AnalysisTestPanelUtilities.GetPositiveDoubleRangeSliderOptions(cyclesPerView, cyclesPerView,
                        cyclesPerView > InitialViewCycles ? InitialViewCycles : 0,
                        ViewCyclesSliderDigitNumber, true); // 1 digit
            }
            // Replacement happens only when the entry count or the last entry's Maximum differs,
            // which avoids notifying for an equivalent list.
            set
            {
                if (_viewCyclesRangeSliderOptions == null || _viewCyclesRangeSliderOptions.Count != value.Count ||
                    !value[value.Count - 1].Maximum.Equals(
                        _viewCyclesRangeSliderOptions[_viewCyclesRangeSliderOptions.Count - 1].Maximum))
                {
                    _viewCyclesRangeSliderOptions = value;
                    NotifyPropertyChanged(ViewCyclesRangeSliderOptionsPropertyName);
                }
            }
        }

        /// <summary>
        /// A new cycle count resizes the graph's time span and, when no drag is in progress,
        /// rebuilds the middle buffer from the back buffer; during a drag the middle buffer is left
        /// as it is.
        /// </summary>
        public double SelectedViewCycles
        {
            get { return _selectedViewCycles; }
            set
            {
                if (_selectedViewCycles.Equals(value))
                {
                    return;
                }
                _selectedViewCycles = value;
                NotifyPropertyChanged(SelectedViewCyclesPropertyName);
                UpdateSignalGraphTimeSpan(value);
                if (!IsDragging)
                {
                    SimulateSignalMiddle = SimulateSignalBack;
                }
            }
        }

        public RangeSliderOption SelectedViewCyclesRange
        {
            get { return _selectedViewCyclesRange; }
            set
            {
                if (!Equals(_selectedViewCyclesRange, value))
                {
                    _selectedViewCyclesRange = value;
                    NotifyPropertyChanged(SelectedViewCyclesRangePropertyName);
                }
            }
        }

        /// <summary>
        /// Recomputes the view cycles slider after frequency, sample rate or sample count changes
        /// and picks a cycle count that keeps the current graph span where possible.
        /// </summary>
        private void UpdateViewCyclesSlider()
        {
            var frequency = Convert.ToDouble(this[FrequencyTerminalName], CultureInfo.InvariantCulture);
            var sampleRate = Convert.ToDouble(this[SampleRateTerminalName], CultureInfo.InvariantCulture);
            var samples = Convert.ToInt32(this[SamplesTerminalName], CultureInfo.InvariantCulture);

            // Maximum cycles are duration times frequency, zero when the sample rate is zero; the
            // slider is enabled only when more than one cycle fits.
            var maxViewCycles = sampleRate.Equals(0) ? 0 : samples/sampleRate*frequency;
            EnableViewCyclesSliderHandler = maxViewCycles > InitialViewCycles;

            // A missing or zero-width graph span is first set to show every cycle so the next step
            // has a span to read.
            if (SignalGraphTimeSpan == null || ((double) SignalGraphTimeSpan.GetMaximum()).Equals(0.0))
            {
                UpdateSignalGraphTimeSpan(maxViewCycles);
            }

            // Keeps the visible time span: span times frequency, clamped to at least one cycle and
            // at most maxViewCycles. With a 0.2 s span, 5 Hz gives 1 cycle and 20 Hz gives 4, if
            // that many fit.
            var viewCycles = SignalGraphTimeSpan != null
                ? Math.Min(Math.Max((double) SignalGraphTimeSpan.GetMaximum()*frequency, InitialViewCycles),
                    maxViewCycles)
                : maxViewCycles;

            // Nothing to update when both the selected and maximum cycle counts are unchanged.
            if (SelectedViewCycles.Equals(viewCycles) && _maxViewCycles.Equals(maxViewCycles))
            {
                return;
            }
            _maxViewCycles = maxViewCycles;
            var sliderOptions = AnalysisTestPanelUtilities.GetPositiveDoubleRangeSliderOptions(viewCycles,
                _maxViewCycles,
                (EnableViewCyclesSliderHandler ? InitialViewCycles : 0), ViewCyclesSliderDigitNumber, true);
            // Options are replaced before SelectedViewCycles is set so the slider already has a
            // range containing the new value.
            if (sliderOptions.Count != ViewCyclesRangeSliderOptions.Count ||
                !sliderOptions[sliderOptions.Count - 1].Maximum.Equals(
                    ViewCyclesRangeSliderOptions[ViewCyclesRangeSliderOptions.Count - 1].Maximum))
            {
                ViewCyclesRangeSliderOptions = sliderOptions;
            }
            if (!SelectedViewCycles.Equals(viewCycles))
            {
                SelectedViewCycles = viewCycles;
            }
        }

        /// <summary>
        /// Graph time span covers viewCycles periods but never more than the generated duration: 3
        /// cycles at 5 Hz give 0.6 s, below the 1 s of 1000 samples at 1000 S/s. A zero frequency
        /// or sample rate gives a fixed 0..10 span.
        /// </summary>
        private void UpdateSignalGraphTimeSpan(double viewCycles)
        {
            var sampleRate = Convert.ToDouble(this[SampleRateTerminalName], CultureInfo.InvariantCulture);
            var samples = Convert.ToInt32(this[SamplesTerminalName], CultureInfo.InvariantCulture);
            var frequency = Convert.ToDouble(this[FrequencyTerminalName], CultureInfo.InvariantCulture);

            SignalGraphTimeSpan = (frequency.Equals(0.0) || sampleRate.Equals(0.0))
                ? (IRange) new Range<double>(0, 10.0)
                : new Range<double>(0, Math.Min(viewCycles/frequency, samples/sampleRate));
        }

        public WaveGeneratorTestPanelViewModel(PlatformVisual view, ICompositionHost testPanelHost)
            : base(view, testPanelHost)
        {
        }

        /// <summary>
        /// Built once and cached: a nameless root with one node per shape, each holding a waveform
        /// child and an array child whose identifiers are the keys of
        /// _functionIdentifierToQualifiedName.
        /// </summary>
        public override TestPanelModeSelectionInfo ModeSelections
        {
            get
            {
                if (_modeSelections == null)
                {
                    var modes = new TestPanelModeSelectionInfo(string.Empty, string.Empty);
                    var sine = new TestPanelModeSelectionInfo(TPStrings.WAVEGEN_SineModeCommandLabel,
                        _sineModeIdentifier);
                    modes.AddChild(sine);
                    var waveform = new TestPanelModeSelectionInfo(TPStrings.TP_WaveformDataTypeModeCommandLabel,
                        WaveGeneratorSineWaveformFunctionIdentifier);
                    sine.AddChild(waveform);
                    var array = new TestPanelModeSelectionInfo(TPStrings.TP_DblArrayDataTypeModeCommandLabel,
                        WaveGeneratorSineArrayFunctionIdentifier);
                    sine.AddChild(array);

                    var square = new TestPanelModeSelectionInfo(TPStrings.WAVEGEN_SquareModeCommandLabel,
                        _squareModeIdentifier);
                    modes.AddChild(square);
                    waveform = new TestPanelModeSelectionInfo(TPStrings.TP_WaveformDataTypeModeCommandLabel,
                        WaveGeneratorSquareWaveformFunctionIdentifier);
                    square.AddChild(waveform);
                    array = new TestPanelModeSelectionInfo(TPStrings.TP_DblArrayDataTypeModeCommandLabel,
                        WaveGeneratorSquareArrayFunctionIdentifier);
                    square.AddChild(array);

                    var triangle = new TestPanelModeSelectionInfo(TPStrings.WAVEGEN_TriangleModeCommandLabel,
                        _triangleModeIdentifier);
                    modes.AddChild(triangle);
                    waveform = new TestPanelModeSelectionInfo(TPStrings.TP_WaveformDataTypeModeCommandLabel,
                        WaveGeneratorTriangleWaveformFunctionIdentifier);
                    triangle.AddChild(waveform);
                    array = new TestPanelModeSelectionInfo(TPStrings.TP_DblArrayDataTypeModeCommandLabel,
                        WaveGeneratorTriangleArrayFunctionIdentifier);
                    triangle.AddChild(array);

                    var sawtooth = new TestPanelModeSelectionInfo(TPStrings.WAVEGEN_SawtoothModeCommandLabel,
                        _sawtoothModeIdentifier);
                    modes.AddChild(sawtooth);
                    waveform = new TestPanelModeSelectionInfo(TPStrings.TP_WaveformDataTypeModeCommandLabel,
                        WaveGeneratorSawtoothWaveformFunctionIdentifier);
                    sawtooth.AddChild(waveform);
                    array = new TestPanelModeSelectionInfo(TPStrings.TP_DblArrayDataTypeModeCommandLabel,
                        WaveGeneratorSawtoothArrayFunctionIdentifier);
                    sawtooth.AddChild(array);

                    _modeSelections = modes;
                }
                return _modeSelections;
            }
        }

        public override string TestPanelTitle
        {
            get { return TPStrings.WAVEGEN_TestPanelTitle; }
        }

        public override QualifiedName PreviewSourceFileName
        {
            // Throws KeyNotFoundException when SelectedFunctionIdentifier is not one of the eight
            // mapped identifiers.
            get { return _functionIdentifierToQualifiedName[SelectedFunctionIdentifier]; }
        }
        internal const string PhaseInTerminalName = "phase in";
        internal const string DutyCycleTerminalName = "duty cycle";
        internal const string AmplitudeTerminalName = "amplitude";
        internal const string ResetPhaseTerminalName = "reset phase";
        private const string ErrorOutTerminalName = "error out";

        /// <summary>
        /// Checks one terminal and returns true with a message and suggested value when it is
        /// unacceptable; terminals not handled here, or values that pass, go to the base class
        /// check.
        /// </summary>
        public override bool IsValueOutOfRange(string constantName, out string message, out object suggestedValue)
        {
            if (constantName == SampleRateTerminalName)
            {
                var sampleRate = Convert.ToDouble(PreviewProvider[constantName], CultureInfo.InvariantCulture);
                var frequency = Convert.ToDouble(PreviewProvider[FrequencyTerminalName], CultureInfo.InvariantCulture);
                // A sample rate is treated as special when IsSpecialValue reports it, when it is
                // zero or negative, above MaxValidSampleRate, or so small that one sample period
                // would exceed PrecisionTimeSpan.MaxValue.
                var isSampleRateSpecialValue = sampleRate.IsSpecialValue() || sampleRate <= 0.0 ||
                    sampleRate > MaxValidSampleRate ||
                    sampleRate < 1.0/PrecisionTimeSpan.MaxValue.TotalSeconds && sampleRate > 0;

                // For a usable rate, a frequency at or above half of it is rejected; the suggested
                // value keeps the rate, so the message asks for a different combination, and the
                // output is emptied.
                if (!isSampleRateSpecialValue && frequency >= sampleRate*0.5)
                {
                    suggestedValue = sampleRate;
                    message = ErrMsg.ErrMsg_SimulateSignal_SamplesPerSecondInvalidCombination;
                    EmptyOutputSignal();
                    return true;
                }
            }

            if (constantName == FrequencyTerminalName)
            {
                var sampleRate = Convert.ToDouble(PreviewProvider[SampleRateTerminalName], CultureInfo.InvariantCulture);
                var frequency = Convert.ToDouble(PreviewProvider[constantName], CultureInfo.InvariantCulture);
                if (frequency < 0 || frequency.IsSpecialValue())
                {
                    // Negative or special frequencies get 10 Hz or 49 percent of the sample rate,
                    // whichever is smaller, e.g. 10 Hz at 1000 S/s and 4.9 Hz at 10 S/s.
                    suggestedValue = Math.Min(10.0, sampleRate*0.49);
                    message = ErrMsg.ErrMsg_SimulateSignal_FrequencySpecialValue;
                    return true;
                }

                // Frequency at or above half the sample rate, e.g. 500 Hz at 1000 S/s, is rejected
                // with the frequency itself suggested and the output emptied.
                if (frequency >= sampleRate*0.5)
                {
                    suggestedValue = frequency;
                    message = ErrMsg.ErrMsg_SimulateSignal_FrequncyInvalidCombination;
                    EmptyOutputSignal();
                    return true;
                }
            }

            if (constantName == PhaseInTerminalName)
            {
                var phase = Convert.ToDouble(PreviewProvider[constantName], CultureInfo.InvariantCulture);
                if (phase.IsSpecialValue())
                {
                    suggestedValue = 0.0;
                    message = ErrMsg.ErrMsg_SimulateSignal_PhaseSpecialValue;
                    return true;
                }

                // Phase outside -180..180 is suggested in wrapped form, e.g. 370 becomes 10.
                if (Math.Abs(phase) > 180.0)
                {
                    suggestedValue = WarpPhase(phase);
                    message = ErrMsg.ErrMsg_SimulateSignal_PhaseOutOfRange;
                    return true;
                }
            }

            // Duty cycle is a percentage: special values suggest 50, and values outside 0..100
            // suggest the nearer bound.
            if (constantName == DutyCycleTerminalName)
            {
                var duty = Convert.ToDouble(PreviewProvider[constantName], CultureInfo.InvariantCulture);
                if (duty.IsSpecialValue())
                {
                    suggestedValue = 50.0;
                    message = ErrMsg.ErrMsg_SimulateSignal_DutyCycleSpecialValue;
                    return true;
                }

                if (duty < 0.0)
                {
                    suggestedValue = 0.0;
                    message = ErrMsg.ErrMsg_SimulateSignal_DutyCycleOutOfRange;
                    return true;
                }
                if (duty > 100.0)
                {
                    suggestedValue = 100.0;
                    message = ErrMsg.ErrMsg_SimulateSignal_DutyCycleOutOfRange;
                    return true;
                }
            }

            if (constantName == AmplitudeTerminalName)
            {
                var sample = Convert.ToDouble(PreviewProvider[constantName], CultureInfo.InvariantCulture);
                if (sample.IsSpecialValue())
                {
                    suggestedValue = 1.0;
                    message = ErrMsg.ErrMsg_TP_InfinityOrNanValueNotAllowed;
                    return true;
                }
            }

            return base.IsValueOutOfRange(constantName, out message, out suggestedValue);
        }

        /// <summary>
        /// Corrects all configurable constants once, writing suggested values back and collecting
        /// the names of changed terminals; InitialValueCheckingInProcess is held true for the whole
        /// pass.
        /// </summary>
        public override bool CheckInitialInputValues()
        {
            InitialValueCheckingInProcess = true;
            bool isPass = true;
            string changedHint = String.Empty;
            const string changeHintSuffix = "; ";
            // Sample rate and frequency are skipped here because each one's validity depends on
            // the other; they are handled together below, which also keeps IsValueOutOfRange from
            // emptying the output during this pass.
            foreach (var terminalName in
                PreviewProvider.ConfigurableConstants.Where(
                    name => name != SampleRateTerminalName && name != FrequencyTerminalName))
            {
                object suggestedValue;
                string message = null;
                if (IsValueOutOfRange(terminalName, out message, out suggestedValue))
                {
                    PreviewProvider[terminalName] = suggestedValue;
                    changedHint += terminalName + changeHintSuffix;
                    isPass = false;
                }
            }

            // If sampling rate is a special value, reset it to a valid value based on frequency in.
            // If frequency in is a special value or cannot be resolved with the sampling rate, reset it to a valid value.

            var sampleRate = Convert.ToDouble(PreviewProvider[SampleRateTerminalName], CultureInfo.InvariantCulture);
            var frequency = Convert.ToDouble(PreviewProvider[FrequencyTerminalName], CultureInfo.InvariantCulture);
            var isFrequencySpecialValue = frequency.IsSpecialValue() || frequency < 0;

            if (sampleRate.IsSpecialValue() || sampleRate <= 0 || sampleRate > MaxValidSampleRate ||
                sampleRate < 1.0/PrecisionTimeSpan.MaxValue.TotalSeconds && sampleRate > 0)
            {
                // Sample rate is reset to 1000 S/s if the frequency is also unusable, otherwise to
                // at least 1000 and at least 2.1 times the frequency, capped at
                // MaxValidSampleRate, e.g. 800 Hz gives 1680 S/s.
                sampleRate = isFrequencySpecialValue
                    ? 1000.0
                    : Math.Min(Math.Max(1000.0, 2.1*frequency), MaxValidSampleRate);
                PreviewProvider[SampleRateTerminalName] = sampleRate;
                changedHint += SampleRateTerminalName + changeHintSuffix;
                isPass = false;
            }

            // Frequency is checked against the possibly corrected rate and reset to min(10, 0.49 *
            // rate), which is always below half the rate.
            if (isFrequencySpecialValue || frequency >= sampleRate*0.5)
            {
                PreviewProvider[FrequencyTerminalName] = Math.Min(10.0, 0.49*sampleRate);
                changedHint += FrequencyTerminalName + changeHintSuffix;
                isPass = false;
            }

            InitialValueCheckingInProcess = false;
            if (!isPass)
            {
                // Names were joined with "; " and the trailing separator is cut off before the
                // warning text is formatted.
                changedHint = changedHint.Remove(changedHint.Length - changeHintSuffix.Length);
                PreviewProvider.CheckInitialInputValuesWarning = String.Format(
                    CultureInfo.InvariantCulture, ErrMsg.ErrMsg_InputValuesWarningPrefix, changedHint);
            }
            return isPass;
        }

        /// <summary>
        /// Frequency changes rebuild both sliders; sample rate and sample count only affect the
        /// view cycles slider. The base handler runs afterwards in every case.
        /// </summary>
        protected override void HandlePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case FrequencyTerminalName:
                    UpdateFrequencySlider();
                    UpdateViewCyclesSlider();
                    break;

                case SampleRateTerminalName:
                case SamplesTerminalName:
                    UpdateViewCyclesSlider();
                    break;
            }
            base.HandlePropertyChanged(sender, e);
        }

        /// <summary>
        /// Generates the preview signal for viName from the inputs and fills outputs with the
        /// signal under SignalTerminalName and an error code under "error out".
        /// </summary>
        public override void Invoke(string viName, Dictionary<string, object> inputs, Dictionary<string, object> outputs)
        {
            var samples = Convert.ToInt32(inputs[SamplesTerminalName], CultureInfo.InvariantCulture);

            // A frequency at or above half the sample rate, a zero frequency or rate, no samples,
            // or more than SampleCountLimit samples all produce an empty signal of the selected
            // data type and error 0, without calling any generator.
            if (IsInvalidSampleRateAndFrequencyCombination() ||
                Convert.ToDouble(inputs[FrequencyTerminalName], CultureInfo.InvariantCulture).Equals(0.0) ||
                Convert.ToDouble(inputs[SampleRateTerminalName], CultureInfo.InvariantCulture).Equals(0.0) ||
                samples == 0 || samples > SampleCountLimit)
            {
                if (IsWaveform)
                {
                    outputs.Add(SignalTerminalName, GetEmptySignal());
                }
                else
                {
                    outputs.Add(SignalTerminalName, new double[0]);
                }
                outputs.Add(ErrorOutTerminalName, 0);
                return;
            }

            // Only the inputs dictionary entry is replaced here; the local samples count read
            // above still sizes waveData and the generator calls.
            if (IsDragging && inputs.ContainsKey(SamplesTerminalName))
            {
                //Call VIs via middle data buffer while dragging the cursor
                inputs[SamplesTerminalName] = SimulateSignalMiddle.SampleCount;
            }
            var frequency = Convert.ToDouble(inputs[FrequencyTerminalName], CultureInfo.InvariantCulture);
            var amplitude = Convert.ToDouble(inputs[AmplitudeTerminalName], CultureInfo.InvariantCulture);
            var phase = Convert.ToDouble(inputs[PhaseInTerminalName], CultureInfo.InvariantCulture);
            var offset = Convert.ToDouble(inputs[OffsetTerminalName], CultureInfo.InvariantCulture);
            var sampleRate = Convert.ToDouble(inputs[SampleRateTerminalName], CultureInfo.InvariantCulture);
            // Each call starts with reset true; the next phase, time span and start time the
            // generators return are not used.
            bool reset = true;
            double startTime, timeSpan;
            int error = 0;
            double nextPhase;
            // If viName matches none of the eight identifiers, this buffer stays all zeros and
            // error stays 0.
            double[] waveData = new double[samples];
            AnalogWaveform<double> waveform;
            if (viName == WaveGeneratorSineWaveformFunctionIdentifier ||
                viName == WaveGeneratorSineArrayFunctionIdentifier)
            {
                error = WaveGeneratorSine.Invoke(frequency, phase, amplitude, offset, sampleRate, samples, ref reset,
                    waveData, out timeSpan, out startTime, out nextPhase, samples);
            }
            else if (viName == WaveGeneratorSquareWaveformFunctionIdentifier ||
                     viName == WaveGeneratorSquareArrayFunctionIdentifier)
            {
                // Duty cycle defaults to 50 percent when the inputs carry no duty cycle terminal.
                var duty = inputs.ContainsKey(DutyCycleTerminalName)
                    ? Convert.ToDouble(inputs[DutyCycleTerminalName], CultureInfo.InvariantCulture)
                    : 50.0;
                error = WaveGeneratorSquare.Invoke(duty, samples, sampleRate, phase, amplitude, offset, ref reset,
                    frequency, out nextPhase, out timeSpan, out startTime, waveData, samples);
            }
            else if (viName == WaveGeneratorTriangleWaveformFunctionIdentifier ||
                     viName == WaveGeneratorTriangleArrayFunctionIdentifier)
            {
                error = WaveGeneratorTriangle.Invoke(frequency, amplitude, phase, sampleRate, ref reset, samples, offset,
                    waveData, out timeSpan, out startTime, out nextPhase, samples);
            }
            else if (viName == WaveGeneratorSawtoothWaveformFunctionIdentifier ||
                     viName == WaveGeneratorSawtoothArrayFunctionIdentifier)
            {
                error = WaveGeneratorSawtooth.Invoke(frequency, amplitude, phase, sampleRate, ref reset, samples, offset,
                    out nextPhase, waveData, out timeSpan, out startTime, samples);
            }
            waveform = AnalogWaveform<double>.FromArray1D(waveData);
            // Output timing is one sample every 1/sampleRate seconds starting at time zero,
            // independent of the start time any generator reports.
            waveform.PrecisionTiming = PrecisionWaveformTiming.CreateWithRegularInterval(
                PrecisionTimeSpan.FromSeconds(1.0/sampleRate),
                PrecisionDateTime.FromLabViewTime(0, 0, DateTimeKind.Utc));
            // Waveform selections return the timed waveform, array selections the raw sample
            // array.
            outputs.Add(SignalTerminalName, IsWaveform ? (object) waveform : waveData);
            outputs.Add(ErrorOutTerminalName, error);
        }

        /// <summary>
        /// Setting an empty back buffer goes through its setter, which refreshes the vertical range
        /// and notifications, and the view cycles slider is disabled.
        /// </summary>
        public override void EmptyOutputSignal()
        {
            SimulateSignalBack = GetEmptySignal();
            EnableViewCyclesSliderHandler = false;
        }

        /// <summary>
        /// True when frequency is at or above half the sample rate, e.g. 500 Hz at 1000 S/s; read
        /// from PreviewProvider, not from the inputs passed to Invoke.
        /// </summary>
        private bool IsInvalidSampleRateAndFrequencyCombination()
        {
            var sampleRate = Convert.ToDouble(PreviewProvider[SampleRateTerminalName], CultureInfo.InvariantCulture);
            var frequency = Convert.ToDouble(PreviewProvider[FrequencyTerminalName], CultureInfo.InvariantCulture);
            return frequency >= sampleRate*0.5;
        }
    }
}
