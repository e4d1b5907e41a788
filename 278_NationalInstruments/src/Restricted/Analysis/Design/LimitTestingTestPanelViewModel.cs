/*
 * Backs the limit testing test panel UI and runs the limit test itself. It holds the input
 * waveform and reads or writes the limits and the configuration cluster through the base indexer,
 * keyed by terminal names. Invoke runs the native limit testing call and writes the failures,
 * limit waveforms and pass flag into the outputs dictionary, under keys the properties later read
 * from the indexer. HandlePropertyChanged turns value changes into notifications for derived
 * properties such as Signals, the pass indicators and the graph range. UpdateGraphYAxis stores the
 * input's minimum and maximum, which the masking result properties compare with the limits. Static
 * plot renderers switch between point and line styles at PointPlotSampleCountMax.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Windows.Media;
using NationalInstruments.Analysis.Design;
using NationalInstruments.Analysis.Design.TestPanel.Resources;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.TestPanel.Design;

namespace NationalInstruments.Restricted.Analysis.Design
{
    /// <summary>
    /// ViewModel for the LimitTestingTestPanelViewModel UI.
    /// </summary>
    /// <seealso cref="BaseAnalysisTestPanelViewModel" />
    internal class LimitTestingTestPanelViewModel : BaseAnalysisTestPanelViewModel
    {
        /// <summary>
        /// Pass region value for passing inside the limits.
        /// </summary>
        public static readonly int InsideLimits = 0;

        /// <summary>
        /// Pass region value for passing outside the limits.
        /// </summary>
        public static readonly int OutsideLimits = 1;

        /// <summary>
        /// Backing store for InputSignal. HandlePropertyChanged copies it to the "signal" terminal,
        /// which is what the next run reads.
        /// </summary>
        private AnalogWaveform<double> _inputSignal;
        /// <summary>
        /// Stays null until UpdateGraphYAxis or a binding sets it; until then GraphVerticalRange
        /// reports -1 to 1.
        /// </summary>
        private IRange _graphVerticalRange;
        /// <summary>
        /// While true, changes to the indexer do not rescale the Y axis; the rescale waits until
        /// dragging ends.
        /// </summary>
        private bool _isDragging;
        /// <summary>
        /// Built on first access by InputSignalGroupPlotRenderer, then kept for the lifetime of
        /// this instance.
        /// </summary>
        private PlotRendererGroup _inputSignalGroupPlotRenderer;
        /// <summary>
        /// These renderers are static, so every instance of this view model shares the same objects
        /// once they have been created lazily.
        /// </summary>
        private static PointPlotRenderer _pointPlotRenderer;
        private static LinePlotRenderer _linePlotRenderer;
        private static PointPlotRenderer _failedPointPlotRenderer;
        private static LinePlotRenderer _failedLinePlotRenderer;

        /// <summary>
        /// NaN until UpdateGraphYAxis runs on a non-empty input. A NaN side counts as passing in
        /// IsUpperLimitPassed and IsLowerLimitPassed.
        /// </summary>
        private double _max = double.NaN;
        private double _min = double.NaN;
        /// <summary>
        /// The cursor range getters recompute these fields from the current limits and graph range
        /// on every read, so these initial values are replaced on first read.
        /// </summary>
        private Range<double> _upperLimitCursorRange = new Range<double>(-1, 1);
        private Range<double> _lowerLimitCursorRange = new Range<double>(-1, 1);

        /// <summary>
        /// Tests pass states.
        /// </summary>
        public enum MaskingResult
        {
            /// <summary>
            /// Failed state.
            /// </summary>
            Fail = 0,

            /// <summary>
            /// Passed state.
            /// </summary>
            Pass,

            /// <summary>
            /// Undetermined pass state.
            /// </summary>
            Undetermined,
        }

        /// <summary>
        /// The failed signal plot starts in point style. AdjustPlotRenderer swaps it for the line
        /// style once the failures waveform grows past PointPlotSampleCountMax.
        /// </summary>
        private static PlotRenderer _failedSignalPlotRenderer = FailedSignalPointPlotRenderer;

        /// <summary>
        /// Computed once for the type. It serves as the translated function identifier and as the
        /// identifier for every mode in ModeSelections.
        /// </summary>
        private static readonly string LimitTestingConstantTimeSingleChannelFunctionIdentifier = PaletteElement.CreateQualifiedNameIdentifier(AnalysisMethodCallNames.LimitTestingConstantTimeSingleChannel);

        /// <summary>
        /// Initializes a new instance of the <see cref="LimitTestingTestPanelViewModel"/> class.
        /// </summary>
        /// <param name="view">UI corresponding to the TestPanel.</param>
        /// <param name="testPanelHost">CompositionHost in which the TestPanel resides.</param>
        public LimitTestingTestPanelViewModel(PlatformVisual view, ICompositionHost testPanelHost)
            : base(view, testPanelHost)
        {
        }

        /// <summary>
        /// Gets *Test Panel Title* string.
        /// </summary>
        public override string TestPanelTitle => TPStrings.LT_TestPanelTitle;

        /// <summary>
        /// Gets Output Graph Data Elements.
        /// </summary>
        public IEnumerable<IDataElement> OutputGraphDataElements
        {
            get
            {
                // The value is read through a lambda, so the element reports OutputSignals at read
                // time rather than when it was created.
                var eltChartX = new NativeDataElement(() => OutputSignals, TPStrings.LT_OutputValuesDataEltName, TestPanelTitle, true, SolvaNia.DoubleAnalogWaveformArray1D);

                yield return eltChartX;
            }
        }

        /// <summary>
        /// Gets or sets Input Signal Analog Waveform.
        /// </summary>
        public AnalogWaveform<double> InputSignal
        {
            get
            {
                return _inputSignal;
            }

            set
            {
                // The value is stored even when it is null or empty. Only a non-empty waveform,
                // such as one with SampleCount 0 excluded, triggers the plot style and axis
                // adjustment, and both notifications are raised in every case.
                _inputSignal = value;
                if (_inputSignal != null && _inputSignal.SampleCount > 0)
                {
                    AdjustInputSignalPlot();
                    UpdateGraphYAxis();
                }

                // HandlePropertyChanged handles the "InputSignal" name by pushing the waveform
                // into the signal terminal and refreshing the limit values.
                NotifyPropertyChanged(nameof(InputSignal));

                // Update the graph whenever UI resets default waveform
                NotifyPropertyChanged(nameof(Signals));
            }
        }

        /// <summary>
        /// Adjusts Input Signal Plot.
        /// </summary>
        private void AdjustInputSignalPlot()
        {
            // The group starts as line plus point. A long input, with SampleCount above
            // PointPlotSampleCountMax, drops the point plot. A short one re-adds it only when the
            // line plot is the only renderer left (Count() == 1), so repeated calls never add it
            // twice.
            if (_inputSignal.SampleCount > BaseAnalysisTestPanelViewModel.PointPlotSampleCountMax && InputSignalGroupPlotRenderer.PlotRenderers.Contains(InputSignalPointPlot))
            {
                InputSignalGroupPlotRenderer.PlotRenderers.Remove(InputSignalPointPlot);
                NotifyPropertyChanged(nameof(InputSignalGroupPlotRenderer));
            }

            if (_inputSignal.SampleCount <= BaseAnalysisTestPanelViewModel.PointPlotSampleCountMax && InputSignalGroupPlotRenderer.PlotRenderers.Count() == 1)
            {
                InputSignalGroupPlotRenderer.PlotRenderers.Add(InputSignalPointPlot);
                NotifyPropertyChanged(nameof(InputSignalGroupPlotRenderer));
            }
        }

        /// <summary>
        /// Gets Failures Signal.
        /// </summary>
        public AnalogWaveform<double> FailuresSignal
        {
            get
            {
                // Reads the "FailuresSignal" key that Invoke writes. Every read also runs
                // AdjustPlotRenderer, so a plain get can change FailedSignalPlotRenderer and raise
                // its notification.
                var failuresSignal = this["FailuresSignal"] as AnalogWaveform<double>;
                AdjustPlotRenderer(failuresSignal);
                return failuresSignal;
            }
        }

        /// <summary>
        /// Switches the failed signal plot renderer according to the sample count of the failure signal.
        /// </summary>
        private void AdjustPlotRenderer(AnalogWaveform<double> failureSignal)
        {
            // A null waveform leaves the renderer unchanged. The type checks make each swap happen
            // only when the sample count crosses PointPlotSampleCountMax in that direction, so the
            // notification is not repeated on every read.
            if (failureSignal is not null && failureSignal.SampleCount > BaseAnalysisTestPanelViewModel.PointPlotSampleCountMax && FailedSignalPlotRenderer is PointPlotRenderer)
            {
                FailedSignalPlotRenderer = FailedSignalLinePlotRenderer;
                return;
            }

            if (failureSignal is not null && failureSignal.SampleCount <= BaseAnalysisTestPanelViewModel.PointPlotSampleCountMax && FailedSignalPlotRenderer is LinePlotRenderer)
            {
                FailedSignalPlotRenderer = FailedSignalPointPlotRenderer;
            }
        }

        /// <summary>
        /// Gets or sets the pass region.
        /// </summary>
        public int PassRegion
        {
            get
            {
                // Cluster layout: element 0 holds the pass region (InsideLimits or OutsideLimits),
                // element 1 the include upper limit flag and element 2 the include lower limit
                // flag, the same indexes Invoke reads. Without a cluster the pass region reads as
                // 0.
                return this[LimitTestConfigurationTerminalName] != null ? (int)(this[LimitTestConfigurationTerminalName] as ICluster)[0] : 0;
            }

            set
            {
                if (this[LimitTestConfigurationTerminalName] != null)
                {
                    // The stored cluster is deep copied, edited and stored back through the
                    // indexer rather than changed in place. When no cluster exists, the assignment
                    // is dropped.
                    var limitTestConfiguration = (((this[LimitTestConfigurationTerminalName] as ICluster) as IDeepCopyData).DeepCopy() as ICluster);
                    limitTestConfiguration[0] = value;
                    this[LimitTestConfigurationTerminalName] = limitTestConfiguration;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to include Upper Limit.
        /// </summary>
        public bool IncludeUL
        {
            get
            {
                // Reads as false when the configuration cluster is absent.
                return this[LimitTestConfigurationTerminalName] != null && (bool)(this[LimitTestConfigurationTerminalName] as ICluster)[1];
            }

            set
            {
                if (this[LimitTestConfigurationTerminalName] != null)
                {
                    var limitTestConfiguration = (((this[LimitTestConfigurationTerminalName] as ICluster) as IDeepCopyData).DeepCopy() as ICluster);
                    limitTestConfiguration[1] = value;
                    this[LimitTestConfigurationTerminalName] = limitTestConfiguration;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to include Lower Limit.
        /// </summary>
        public bool IncludeLL
        {
            get
            {
                // Reads as false when the configuration cluster is absent; the setter below uses
                // the same copy-and-store pattern on element 2.
                return this[LimitTestConfigurationTerminalName] != null && (bool)(this[LimitTestConfigurationTerminalName] as ICluster)[2];
            }

            set
            {
                if (this[LimitTestConfigurationTerminalName] != null)
                {
                    var limitTestConfiguration = (((this[LimitTestConfigurationTerminalName] as ICluster) as IDeepCopyData).DeepCopy() as ICluster);
                    limitTestConfiguration[2] = value;
                    this[LimitTestConfigurationTerminalName] = limitTestConfiguration;
                }
            }
        }

        /// <summary>
        /// Gets Upper Limit Signal.
        /// </summary>
        public AnalogWaveform<double> UpperLimitSignal
        {
            get
            {
                // Reads the key Invoke writes for the constant upper limit waveform; null before
                // the first run.
                return this["UpperLimitSignal"] as AnalogWaveform<double>;
            }
        }

        /// <summary>
        /// Gets Lower Limit Signal.
        /// </summary>
        public AnalogWaveform<double> LowerLimitSignal
        {
            get
            {
                return this["LowerLimitSignal"] as AnalogWaveform<double>;
            }
        }

        /// <summary>
        /// Gets Signals.
        /// </summary>
        public AnalogWaveform<double>[] Signals
        {
            // Always yields two waveforms for the main graph. Each null entry is replaced by
            // DefaultWaveform, and reading FailuresSignal here can also switch the failed plot
            // style.
            get { return new[] { InputSignal ?? DefaultWaveform(InputSignal), FailuresSignal ?? DefaultWaveform(FailuresSignal) }; }
        }

        /// <summary>
        /// Gets Output Signals.
        /// </summary>
        public AnalogWaveform<double>[] OutputSignals
        {
            // Order is input, failures, upper limit, lower limit. Unlike Signals, entries are not
            // substituted and may be null.
            get { return new[] { InputSignal, FailuresSignal, UpperLimitSignal, LowerLimitSignal }; }
        }

        /// <summary>
        /// Gets or sets Graph Vertical Range.
        /// </summary>
        public IRange GraphVerticalRange
        {
            get { return _graphVerticalRange ?? new Range<double>(-1, 1); }
            set
            {
                // Stores and notifies only on an actual change. Null over null, or an equal range,
                // does nothing. Both cursor ranges are derived from this range, so they are
                // notified too.
                if ((_graphVerticalRange == null && value != null) || (_graphVerticalRange != null && !_graphVerticalRange.Equals(value)))
                {
                    _graphVerticalRange = value;
                    NotifyPropertyChanged(nameof(GraphVerticalRange));
                    NotifyPropertyChanged(nameof(UpperLimitCursorRange));
                    NotifyPropertyChanged(nameof(LowerLimitCursorRange));
                }
            }
        }

        /// <summary>
        /// Gets or sets Upper Limit Cursor Range.
        /// </summary>
        public Range<double> UpperLimitCursorRange
        {
            get
            {
                // Bounds the upper cursor from the current lower limit to the top of the graph.
                // For example, a lower limit of -1 and a graph maximum of 1.5 give [-1, 1.5].
                _upperLimitCursorRange = new Range<double>(LowerLimitValue, (double)GraphVerticalRange.GetMaximum());
                return _upperLimitCursorRange;
            }

            set
            {
                _upperLimitCursorRange = value;
                NotifyPropertyChanged(nameof(UpperLimitCursorRange));
            }
        }

        /// <summary>
        /// Gets or sets Upper Limit Value.
        /// </summary>
        public double UpperLimitValue
        {
            // An empty terminal reads as 1, which pairs with the lower limit default of -1.
            get { return (double?)this[UpperLimitTerminalName] ?? 1; }
            set
            {
                // The terminal is written only when it already holds a value, but notifications
                // fire regardless. The lower cursor range ends at this value, so it is notified as
                // well.
                if (this[UpperLimitTerminalName] != null)
                {
                    this[UpperLimitTerminalName] = value;
                }

                NotifyPropertyChanged(nameof(UpperLimitValue));
                NotifyPropertyChanged(nameof(LowerLimitCursorRange));
            }
        }

        /// <summary>
        /// Gets or sets Lower Limit Cursor Range.
        /// </summary>
        public Range<double> LowerLimitCursorRange
        {
            get
            {
                // Bounds the lower cursor from the bottom of the graph up to the current upper
                // limit, mirroring UpperLimitCursorRange.
                _lowerLimitCursorRange = new Range<double>((double)GraphVerticalRange.GetMinimum(), UpperLimitValue);
                return _lowerLimitCursorRange;
            }

            set
            {
                _lowerLimitCursorRange = value;
                NotifyPropertyChanged(nameof(LowerLimitCursorRange));
            }
        }

        /// <summary>
        /// Gets or sets Lower Limit Value.
        /// </summary>
        public double LowerLimitValue
        {
            // An empty terminal reads as -1. As with the upper limit, the setter writes only when
            // the terminal already holds a value.
            get { return (double?)this[LowerLimitTerminalName] ?? -1; }
            set
            {
                if (this[LowerLimitTerminalName] != null)
                {
                    this[LowerLimitTerminalName] = value;
                }

                NotifyPropertyChanged(nameof(LowerLimitValue));
                NotifyPropertyChanged(nameof(UpperLimitCursorRange));
            }
        }

        /// <summary>
        /// Gets test Mask Pass indicator.
        /// </summary>
        public MaskingResult IsUpperLimitPassed
        {
            get
            {
                // Fails when the input maximum reaches the upper limit, because equality also
                // fails. Otherwise it passes only when the minimum is above the lower limit, else
                // it is Undetermined. For example, with limits -1 and 1, _max 1.2 gives Fail,
                // while _max 0.5 with _min -1.5 gives Undetermined.
                if (double.IsNaN(_max) || _max < UpperLimitValue)
                {
                    if (double.IsNaN(_min) || _min > LowerLimitValue)
                    {
                        return MaskingResult.Pass;
                    }
                    else
                    {
                        return MaskingResult.Undetermined;
                    }
                }
                else
                {
                    return MaskingResult.Fail;
                }
            }
        }

        /// <summary>
        /// Gets test Lower Limit Masking Result indicator.
        /// </summary>
        public MaskingResult IsLowerLimitPassed
        {
            get
            {
                // Mirror of IsUpperLimitPassed. _min at or below the lower limit fails; otherwise
                // the upper side decides between Pass and Undetermined.
                if (double.IsNaN(_min) || _min > LowerLimitValue)
                {
                    if (double.IsNaN(_max) || _max < UpperLimitValue)
                    {
                        return MaskingResult.Pass;
                    }
                    else
                    {
                        return MaskingResult.Undetermined;
                    }
                }
                else
                {
                    return MaskingResult.Fail;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether pass test or not.
        /// </summary>
        public bool IsPassed
        {
            // Before the first run, or when the terminal is empty, the test reads as passed.
            get { return (bool)(this[TestPassedTerminalName] ?? true); }
        }

        /// <summary>
        /// Gets the IsPassedMessage string.
        /// </summary>
        public string IsPassedMessage
        {
            get { return IsPassed ? TPStrings.LT_PassedLabel : TPStrings.LT_FailedLabel; }
        }

        /// <summary>
        /// Gets the *Is Passed* data element.
        /// </summary>
        public IDataElement IsPassedDataElement
        {
            // A new element is created on each read, and its lambda reads IsPassed when the
            // element is queried.
            get { return new NativeDataElement(() => (object)IsPassed, TPStrings.LT_IsPassedDataEltName, TestPanelTitle, true, SolvaNia.Boolean); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the UI is dragging or not.
        /// </summary>
        public bool IsDragging
        {
            get
            {
                return _isDragging;
            }

            set
            {
                _isDragging = value;
                NotifyPropertyChanged(nameof(IsDragging));
                // Ending a drag re-raises Signals so the graph redraws once with the final values
                // instead of on every intermediate change.
                if (!_isDragging)
                {
                    NotifyPropertyChanged(nameof(Signals));
                }
            }
        }

        /// <summary>
        /// Gets Input Signal Group Plot Renderer.
        /// </summary>
        public PlotRendererGroup InputSignalGroupPlotRenderer
        {
            get
            {
                // Line plot first, then point plot. AdjustInputSignalPlot relies on this order and
                // treats a count of one as the point plot having been removed.
                if (_inputSignalGroupPlotRenderer == null)
                {
                    PlotRenderer[] plots = { InputSignalLinePlot, InputSignalPointPlot };
                    _inputSignalGroupPlotRenderer = new PlotRendererGroup(plots);
                }

                return _inputSignalGroupPlotRenderer;
            }
        }

        /// <summary>
        /// Gets Input Signal Point Plot.
        /// </summary>
        private static PointPlotRenderer InputSignalPointPlot
        {
            get
            {
                if (_pointPlotRenderer == null)
                {
                    // A single shared instance is created on first use and reused by every group.
                    _pointPlotRenderer = new PointPlotRenderer()
                    {
                        Fill = TestPanelDefaultPlotBrush,
                        Shape = PointShape.Ellipse,
                        Size = new System.Windows.Size(5.0, 5.0),
                        Stroke = TestPanelDefaultPlotBrush,
                        StrokeThickness = 3,
                    };
                }

                return _pointPlotRenderer;
            }
        }

        /// <summary>
        /// Gets Input Signal Line Plot.
        /// </summary>
        private static LinePlotRenderer InputSignalLinePlot
        {
            get
            {
                if (_linePlotRenderer == null)
                {
                    _linePlotRenderer = new LinePlotRenderer()
                    {
                        StrokeThickness = 2,
                        Stroke = TestPanelDefaultPlotBrush,
                    };
                }

                return _linePlotRenderer;
            }
        }

        /// <summary>
        /// Gets or sets Failed Signal Plot Renderer.
        /// </summary>
        public PlotRenderer FailedSignalPlotRenderer
        {
            get
            {
                return _failedSignalPlotRenderer;
            }

            set
            {
                // Reference comparison, so re-assigning the same renderer raises no notification.
                if (_failedSignalPlotRenderer != value)
                {
                    _failedSignalPlotRenderer = value;
                    NotifyPropertyChanged(nameof(FailedSignalPlotRenderer));
                }
            }
        }

        /// <summary>
        /// Gets Failed Signal Point Plot Renderer.
        /// </summary>
        private static PointPlotRenderer FailedSignalPointPlotRenderer
        {
            get
            {
                if (_failedPointPlotRenderer == null)
                {
                    // The fill has zero alpha, so only the outline of each failure point is drawn.
                    _failedPointPlotRenderer = new PointPlotRenderer()
                    {
                        Fill = new SolidColorBrush(Color.FromArgb(0, 0, 0, 0)),
                        Shape = PointShape.Ellipse,
                        Size = new System.Windows.Size(4.0, 4.0),
                        Stroke = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00)),
                        StrokeThickness = 2,
                    };
                }

                return _failedPointPlotRenderer;
            }
        }

        /// <summary>
        /// Gets Failed Signal Line Plot.
        /// </summary>
        private static LinePlotRenderer FailedSignalLinePlotRenderer
        {
            get
            {
                if (_failedLinePlotRenderer == null)
                {
                    _failedLinePlotRenderer = new LinePlotRenderer()
                    {
                        Stroke = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00)),
                        StrokeThickness = 4,
                    };
                }

                return _failedLinePlotRenderer;
            }
        }

        /// <summary>
        /// Gets DataTerminalInfo for the Input Signal data transfer.
        /// </summary>
        public override IEnumerable<IDataTerminalInfo> DataTerminalInfo
        {
            get
            {
                // The setter goes through InputSignal, so loaded data gets the same plot, axis and
                // terminal handling as a UI change.
                var dtInfo = InitializeDataTerminalInfo(TPStrings.LT_DataMenuTitle, signal => { InputSignal = signal; }, () => InputSignal);
                // The sample data set is produced by GenerateSampleInputSignal each time it is
                // requested.
                dtInfo.AddSampleDataSet(TPStrings.LT_DataMenuItem1, SolvaNia.DoubleAnalogWaveform, null, GenerateSampleInputSignal);

                yield return dtInfo;
            }
        }

        /// <summary>
        /// Asynchronously invokes the Vi specified.
        /// </summary>
        /// <param name="viName">Name of the VI to be invoked asynchronously.</param>
        /// <param name="inputs">Input dictionary to be passed to the <paramref name="viName"/>.</param>
        /// <param name="outputs">Output dictionary to be filled in after the <paramref name="viName"/> completes execution.</param>
        [SuppressMessage("Microsoft.Reliability", "CA2004:RemoveCallsToGCKeepAlive", Justification = "Direct interop code.")]
        public override void Invoke(string viName, Dictionary<string, object> inputs, Dictionary<string, object> outputs)
        {
            // A missing or null signal returns early and adds nothing to outputs.
            AnalogWaveform<double> signal = inputs.ContainsKey(SignalTerminalName) ? ((AnalogWaveform<double>)inputs[SignalTerminalName]) : null;
            if (signal is null)
            {
                return;
            }

            // This count sizes the masked and failure buffers, the buffer lengths passed to the
            // native call and the constant limit waveforms.
            int inputCount = signal.GetRawData().Count();
            // A missing limit terminal is passed on as positive or negative infinity. Present
            // values are converted with the invariant culture.
            double upperLimit = inputs.ContainsKey(UpperLimitTerminalName) ? Convert.ToDouble(inputs[UpperLimitTerminalName], CultureInfo.InvariantCulture) : double.PositiveInfinity;
            double lowerLimit = inputs.ContainsKey(LowerLimitTerminalName) ? Convert.ToDouble(inputs[LowerLimitTerminalName], CultureInfo.InvariantCulture) : double.NegativeInfinity;

            // These stay zero unless the native call runs, so in that case the output timing
            // starts at LabVIEW time zero.
            long labVIEWTime_s = 0;
            ulong labVIEWTime_f = 0;

            // Only regular sampling has a usable interval. An irregular waveform gets 0 here and
            // also skips the native call below.
            double timeInterval = signal.PrecisionTiming.SampleIntervalMode == WaveformSampleIntervalMode.Regular ? signal.PrecisionTiming.SampleInterval.TotalSeconds : 0;

            double[] maskedWaveform = new double[inputCount];
            bool[] failures = new bool[inputCount];
            // If the native call is skipped, outputs keep these defaults: an all-zero masked
            // waveform of inputCount samples and a passing result.
            bool isPassed = true;

            // A null cluster falls back to pass region 0 and both include flags false.
            var limitTestConfiguration = inputs[LimitTestConfigurationTerminalName] as ICluster;
            int passRegion = limitTestConfiguration is null ? 0 : Convert.ToInt32((object)limitTestConfiguration[0], CultureInfo.InvariantCulture);
            bool includeUL = limitTestConfiguration is null ? false : Convert.ToBoolean((object)limitTestConfiguration[1], CultureInfo.InvariantCulture);
            bool includeLL = limitTestConfiguration is null ? false : Convert.ToBoolean((object)limitTestConfiguration[2], CultureInfo.InvariantCulture);

            // The native measurement runs only for a non-empty, regularly sampled signal. An empty
            // signal yields zero-length outputs.
            if (signal.GetRawData().Any() && signal.PrecisionTiming.SampleIntervalMode == WaveformSampleIntervalMode.Regular)
            {
                signal.PrecisionTiming.StartTime.ToLabViewTime(out labVIEWTime_s, out labVIEWTime_f);
                // Only the whole seconds of the start time go to the native call. The fractional
                // part is kept for the output timing below.
                SafeNativeMethods.LimitTestingConstantTimeMeasurement.Invoke(signal.GetRawData(), inputCount, labVIEWTime_s, timeInterval, upperLimit, lowerLimit, passRegion, ref includeUL, ref includeLL, maskedWaveform, inputCount, failures, inputCount, out isPassed);
            }

            // One timing object is shared by all three output waveforms. It carries the input's
            // interval and start time, so the outputs line up with the input on the graph.
            var timing = PrecisionWaveformTiming.CreateWithRegularInterval(PrecisionTimeSpan.FromSeconds(timeInterval), PrecisionDateTime.FromLabViewTime(labVIEWTime_s, labVIEWTime_f, DateTimeKind.Utc));

            var outputSignal = AnalogWaveform<double>.FromArray1D(maskedWaveform);
            outputSignal.PrecisionTiming = timing;
            // The limits become flat waveforms of inputCount copies; for example, 3 samples with
            // upper limit 1 give [1, 1, 1].
            var upperLimitSignal = AnalogWaveform<double>.FromArray1D(Enumerable.Repeat(upperLimit, inputCount).ToArray());
            upperLimitSignal.PrecisionTiming = timing;
            var lowerLimitSignal = AnalogWaveform<double>.FromArray1D(Enumerable.Repeat(lowerLimit, inputCount).ToArray());
            lowerLimitSignal.PrecisionTiming = timing;

            // Dictionary.Add throws on a duplicate, so outputs must not already contain these
            // keys. The keys match the ones the properties read.
            outputs.Add("FailuresSignal", outputSignal);
            outputs.Add("UpperLimitSignal", upperLimitSignal);
            outputs.Add("LowerLimitSignal", lowerLimitSignal);
            outputs.Add(TestPassedTerminalName, isPassed);
        }

        /// <summary>
        /// Translates the selected function identifier to its single channel equivalent.
        /// </summary>
        /// <param name="selectedFunctionIdentifier">The selected function identifier.</param>
        /// <returns>The single channel function identifier.</returns>
        protected override string TranslateToEquivalentSingleChannelFunctionIdentifier(string selectedFunctionIdentifier)
        {
            // The argument is not used; the single channel constant time identifier is always
            // returned.
            return LimitTestingConstantTimeSingleChannelFunctionIdentifier;
        }

        /// <summary>
        /// Gets the Preview source file name.
        /// </summary>
        public override QualifiedName PreviewSourceFileName { get; } = new QualifiedName("LimitTestingTestPanelPreview_ConstantTime.gvi");

        /// <summary>
        /// Gets the collection of available modes.
        /// </summary>
        public override TestPanelModeSelectionInfo ModeSelections
        {
            get
            {
                if (_modeSelections == null)
                {
                    // Builds a three-level chain once and caches it: an unlabeled root, the
                    // constant limit mode, and the time mode under it. Both modes map to the same
                    // function identifier.
                    var selectionMode = new TestPanelModeSelectionInfo(string.Empty, string.Empty);
                    var constantMode = new TestPanelModeSelectionInfo(TPStrings.LT_ConstantLimitModeCommandLabel, LimitTestingConstantTimeSingleChannelFunctionIdentifier);
                    selectionMode.AddChild(constantMode);
                    var timingMode = new TestPanelModeSelectionInfo(TPStrings.LT_TimeModeCommandLabel, LimitTestingConstantTimeSingleChannelFunctionIdentifier);
                    constantMode.AddChild(timingMode);
                    _modeSelections = selectionMode;
                }

                return _modeSelections;
            }
        }

        /// <summary>
        /// Perform cleanup for errors.
        /// </summary>
        /// <param name="errorCode">The error code.</param>
        protected override void HandleRuntimeError(int errorCode)
        {
            // The base handling runs first, and the input reset below applies only to the abort
            // code.
            base.HandleRuntimeError(errorCode);
            if (errorCode == AbortErrorCode)
            {
                // constant time breaks when there's no input signals. Add this as a workaround.
                InputSignal = DefaultWaveform(InputSignal);
            }
        }

        /// <summary>
        /// Term changes need to be handled here. OnPropertyChanged notifications will be handled appropriately.
        /// </summary>
        /// <param name="sender">specifies who sends the event.</param>
        /// <param name="e">specifies the property name which has changed.</param>
        protected override void HandlePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "InputSignal":
                    // Copies the waveform into the signal terminal so the next run uses it. The
                    // limit values are re-raised so bound editors refresh.
                    this[SignalTerminalName] = InputSignal;
                    NotifyPropertyChanged(nameof(UpperLimitValue));
                    NotifyPropertyChanged(nameof(LowerLimitValue));
                    break;
                case "LowerLimitSignal":
                case "UpperLimitSignal":
                case "FailuresSignal":
                    // Any change to a result waveform redraws the main graph through Signals.
                    NotifyPropertyChanged(nameof(Signals));
                    break;
                // Any indexer change may carry new results or limits, so the pass indicators and
                // limit values are refreshed. The axis rescale is skipped while dragging and is
                // done in the IsDragging case once the drag ends.
                case ItemIndexerPropertyName:
                    NotifyPropertyChanged("IsPassed");
                    NotifyPropertyChanged("IsPassedMessage");
                    NotifyPropertyChanged("UpperLimitValue");
                    NotifyPropertyChanged("LowerLimitValue");
                    NotifyPropertyChanged(nameof(IsUpperLimitPassed));
                    NotifyPropertyChanged(nameof(IsLowerLimitPassed));
                    if (IsDragging)
                    {
                        break;
                    }

                    UpdateGraphYAxis();
                    break;
                // The three configuration properties are all read from this cluster, so a change
                // to it refreshes each of them.
                case LimitTestConfigurationTerminalName:
                    NotifyPropertyChanged("PassRegion");
                    NotifyPropertyChanged("IncludeUL");
                    NotifyPropertyChanged("IncludeLL");
                    break;
                case nameof(IsDragging):
                    if (!IsDragging)
                    {
                        UpdateGraphYAxis();
                    }

                    break;
            }

            // The base handler runs after the local cases for every property name, including those
            // not listed.
            base.HandlePropertyChanged(sender, e);
        }

        /// <summary>
        /// Determines whether [is value out of range] [the specified constant name].
        /// </summary>
        /// <param name="constantName">Name of the constant.</param>
        /// <param name="message">The message.</param>
        /// <param name="suggestedValue">The suggested value.</param>
        /// <returns>Indicates whether the value is out of range.</returns>
        public override bool IsValueOutOfRange(string constantName, out string message, out object suggestedValue)
        {
            // A limit counts as invalid when it is NaN or infinite. Both flags are computed from
            // the current values, not from the constant being checked.
            bool isLowerLimitInvalid = double.IsNaN(LowerLimitValue) || double.IsInfinity(LowerLimitValue);
            bool isUpperLimitInvalid = double.IsNaN(UpperLimitValue) || double.IsInfinity(UpperLimitValue);
            if (constantName == LowerLimitTerminalName)
            {
                // && binds tighter than ||. This rejects an invalid lower limit with a valid upper
                // one, or a lower limit above the upper. For example, lower 5 and upper 3 suggests
                // 2.
                if (isLowerLimitInvalid && !isUpperLimitInvalid || LowerLimitValue > UpperLimitValue)
                {
                    suggestedValue = UpperLimitValue - 1;
                    message = ErrMsg.ErrMsg_MaskAndLimit_LowerLimitErrorMessage;
                    return true;
                }

                // When both limits are invalid, fixed values are suggested instead: 0 for the
                // lower limit and 1 for the upper.
                if (isLowerLimitInvalid & isUpperLimitInvalid)
                {
                    suggestedValue = 0d;
                    message = ErrMsg.ErrMsg_MaskAndLimit_LowerLimitErrorMessage;
                    return true;
                }
            }
            else if (constantName == UpperLimitTerminalName)
            {
                // Mirror of the lower limit rule. For example, upper 0 and lower 2 suggests 3.
                if (isUpperLimitInvalid && !isLowerLimitInvalid || UpperLimitValue < LowerLimitValue)
                {
                    suggestedValue = LowerLimitValue + 1;
                    message = ErrMsg.ErrMsg_MaskAndLimit_UpperLimitErrorMessage;
                    return true;
                }

                if (isLowerLimitInvalid & isUpperLimitInvalid)
                {
                    suggestedValue = 1d;
                    message = ErrMsg.ErrMsg_MaskAndLimit_UpperLimitErrorMessage;
                    return true;
                }
            }

            // Any other constant, or limits that pass these checks, is handled by the base
            // implementation.
            return base.IsValueOutOfRange(constantName, out message, out suggestedValue);
        }

        /// <summary>
        /// Returns a fixed sequence of sample values, so the sample data set is the same every
        /// time.
        /// </summary>
        private AnalogWaveform<double> GenerateSampleInputSignal()
        {
            var waveform = AnalogWaveform<double>.FromArray1D(new[]
                {
                    1.13286, 1.18605, 1.28152, 1.19632, 1.25968, 1.21843, 1.18475, 1.29433, 1.13264, 1.1446,
                    1.22228, 1.16241, 1.2883, 1.19164, 1.1028, 1.23088, 1.1845, 1.2941, 1.15989, 1.1362, 1.29806,
                    1.20149, 1.13831, 1.28888, 1.15843, -0.877758, -0.888864, -0.831284, -0.892079, -0.706896,
                    -0.796743, -0.733522, -0.898217, -0.701569, -0.739676, -0.753741, -0.823086, -0.889229,
                    -0.773941, -0.864982, -0.796431, -0.870376, -0.818391, -0.860658, -0.78277, -0.890514,
                    -0.798662, -0.798249, -0.703868, -0.827099, 1.18559, 1.28866, 1.20586, 1.1314, 1.12507, 1.27819,
                    1.23842, 1.2009, 1.10028, 1.13664, 1.13508, 1.24167, 1.29733, 1.25271, 1.12914, 1.10848,
                    1.17989, 1.14436, 1.17911, 1.1283, 1.25308, 1.12228, 1.11549, 1.20832, 1.24698, -0.714594,
                    -0.880751, -0.711207, -0.714064, -0.815702, -0.864751, -0.737787, -0.774979, -0.753122,
                    -0.70391, -0.860479, -0.806758, -0.720184, -0.861478, -0.863863, -0.785357, -0.700905,
                    -0.747945, -0.863395, -0.734806, -0.83886, -0.817066, -0.71705, -0.884662, -0.875829, 1.11889,
                    1.29921, 1.17031, 1.1783, 1.23206, 1.15548, 1.25841, 1.24025, 1.18804, 1.20624, 1.29922,
                    1.29286, 1.12442, 1.16291, 1.24869, 1.13336, 1.2628, 1.20956, 1.26113, 1.20087, 1.11057,
                    1.11862, 1.18598, 1.26641, -0.703505, -0.869448, -0.82707, -0.832146, -0.76319, -0.821834,
                    -0.87947, -0.831097, -0.81478, -0.70447, -0.838078, -0.716512, -0.796672, -0.829545,
                    -0.804372, -0.831633, -0.751889, -0.79097, -0.746587, -0.74558, -0.868109, -0.720454,
                    -0.841139, -0.849424, -0.726236, 1.27753, 1.23421, 1.24801, 1.18672, 1.15026, 1.27633, 1.22084,
                    1.24753, 1.17641, 1.10574, 1.2544, 1.16259, 1.29045, 1.12692, 1.25492, 1.23682, 1.1931,
                    1.11715, 1.26162, 1.29753, 1.23365, 1.10744, 1.19484, 1.29907, 1.17331, -0.895398, -0.731623,
                    -0.829944, -0.776515, -0.772888, -0.747743, -0.724276, -0.822599, -0.867327, -0.862227,
                    -0.841886, -0.812501, -0.740098, -0.713281, -0.739609, -0.74165, -0.88411, -0.756758,
                    -0.739425, -0.890543, -0.871451, -0.84863, -0.836914, -0.710201, -0.838441, 1.19674,
                });
            // Regular 1 ms timing is required because Invoke runs the native measurement only for
            // regularly sampled input.
            waveform.PrecisionTiming = PrecisionWaveformTiming.CreateWithRegularInterval(PrecisionTimeSpan.FromMilliseconds(1), PrecisionDateTime.FromLabViewTime(0L, 0L, DateTimeKind.Utc));
            return waveform;
        }

        /// <summary>
        /// Updates the Y axis in the graph.
        /// </summary>
        private void UpdateGraphYAxis()
        {
            // A null or empty input leaves _min, _max and the graph range unchanged.
            if (InputSignal is not null && InputSignal.SampleCount > 0)
            {
                // _min and _max written here are also what the masking result properties compare
                // with the limits, so those results follow the latest call.
                EnumerableHelper.MinAndMax(InputSignal.GetBuffer(false), out _min, out _max);
                // Ordering the limits keeps both inside the range even when they are entered
                // swapped.
                var lowerLimit = Math.Min(LowerLimitValue, UpperLimitValue);
                var upperLimit = Math.Max(LowerLimitValue, UpperLimitValue);
                if (!double.IsNaN(_max) && !double.IsNaN(_min))
                {
                    // Pads 20% of the signal span beyond its extremes and widens further to
                    // include the limits. For example, min -0.9, max 1.3 and limits -1, 1 give a
                    // span of 2.2, padding 0.44, and a range of -1.34 to 1.74. A flat signal uses
                    // a span of 1.
                    var difference = (_max - _min).Equals(0) ? 1 : (_max - _min);
                    GraphVerticalRange = new Range<double>(Math.Min(_min - (difference * 0.2), lowerLimit), Math.Max(_max + (difference * 0.2), upperLimit));
                }
            }
        }

        // Contains the title string and available modes of Limit Test functionality.
        private TestPanelModeSelectionInfo _modeSelections;
        /// <summary>
        /// Runtime errors with this code trigger the input reset in HandleRuntimeError.
        /// </summary>
        private const int AbortErrorCode = -20001;
        /// <summary>
        /// These terminal names are the keys used both in the base indexer and in the Invoke input
        /// dictionary.
        /// </summary>
        private const string LimitTestConfigurationTerminalName = "limit test configuration";
        private const string SignalTerminalName = "signal";
        private const string TestPassedTerminalName = "test passed?";
        internal const string UpperLimitTerminalName = "upper limit";
        internal const string LowerLimitTerminalName = "lower limit";
    }
}
