/*
 * Drives a test panel for amplitude measurements of a double-valued analog waveform: peak values
 * (maximum, minimum, peak to peak) or AC, DC and RMS values in single shot and basic continuous
 * forms. The input signal comes in through the data terminal and the InputSignal setter, and
 * change notifications copy it into the "signal" terminal. Invoke reads that terminal, runs the
 * native routine chosen by the function identifier and writes the results under the terminal
 * names. Signals and GraphDataElements then read those results back through the indexer for
 * display. ModeSelections builds the mode tree once, and PreviewSourceFileName maps the selected
 * function to its preview file.
 */
namespace NationalInstruments.Restricted.Analysis.Design
{
    using NationalInstruments.Design;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Media;
    using NationalInstruments.Analysis.Design;
    using NationalInstruments.Analysis.Design.TestPanel.Resources;
    using NationalInstruments.Core;
    using NationalInstruments.DataManagement.SourceModel;
    using NationalInstruments.DataTypes;
    using NationalInstruments.SourceModel;
    using NationalInstruments.TestPanel.Design;

    /// <summary>
    /// View model for the amplitude measurements panel; the selected function identifier, inherited
    /// from the base class, decides which measurement runs and which results are shown.
    /// </summary>
    internal class AmplitudeMeasurementsTestPanelViewModel : BaseAnalysisTestPanelViewModel
    {
        /// <summary>
        /// Backing field for InputSignal; it stays null until the getter first creates an empty
        /// waveform or the setter assigns one.
        /// </summary>
        private AnalogWaveform<double> _inputSignal;

        /// <summary>
        /// Cache for the mode tree, built on the first read of ModeSelections and reused after
        /// that.
        /// </summary>
        private TestPanelModeSelectionInfo _modeSelections;
        
        /// <summary>
        /// Terminal names used as keys for the indexer and for the input and output dictionaries of
        /// Invoke.
        /// </summary>
        private const string MinimumPeakTerminalName = "minimum peak";
        private const string DCValueTerminalName = "DC value";
        private const string PeakToPeakTerminalName = "peak to peak";
        private const string RMSValueTerminalName = "RMS value";
        private const string SignalTerminalName = "signal";

        /// <summary>
        /// Internal terminal names, used the same way as the private ones above.
        /// </summary>
        internal const string ACValueTerminalName = "AC value";
        internal const string MaximumPeakTerminalName = "maximum peak";
        internal const string AveragingTypeTerminalName = "averaging type";
        internal const string WindowTypeTerminalName = "window type";
        internal const string ResetTerminalName = "reset";

        /// <summary>
        /// True only for the two single-channel peak functions (waveform and 1D array);
        /// HandlePropertyChanged raises its change notification when the selected function changes.
        /// </summary>
        public bool IsPeak
        {
            get
            {
                return SelectedFunctionIdentifier == _peakAmplitudeSingleChannelFunctionIdentifier
                       || SelectedFunctionIdentifier == PeakAmplitudeDBLFunctionIdentifier;
            }
        }

        /// <summary>
        /// True only for the three single-channel AC/DC/RMS functions, one basic continuous and two
        /// single shot; its notification is raised together with IsPeak.
        /// </summary>
        public bool IsACDCAndRMS
        {
            get
            {
                return SelectedFunctionIdentifier == ACDCAndRMSBasicContinuousSingleChannelFunctionIdentifier
                       || SelectedFunctionIdentifier == _acdcAndRMSSingleShotSingleChannelFunctionIdentifier
                       ||SelectedFunctionIdentifier == _acdcAndRMSSingleShotDBLFunctionIdentifier;
            }
        }

        /// <summary>
        /// The getter never returns null, because it creates and stores an empty waveform on first
        /// use.
        /// </summary>
        public AnalogWaveform<double> InputSignal
        {
            get
            {
                return _inputSignal ?? (_inputSignal = GetEmptyWaveform());
            }

            set
            {
                // Accepts only a non-null, non-empty waveform with regular sample intervals,
                // because Invoke and Signals depend on one fixed sample interval; a one-sample
                // regular waveform passes, but an irregular or empty one does not.
                if (value != null && value.PrecisionTiming.SampleIntervalMode == WaveformSampleIntervalMode.Regular 
                    && value.SampleCount > 0)
                {
                    _inputSignal = value;
                }
                else
                {
                    // Rejected input becomes the empty placeholder, so InputSignal always holds a
                    // regular-interval waveform.
                    _inputSignal = GetEmptyWaveform();
                }

                // Signals is raised as well because the graph shows the input signal next to the
                // result lines.
                NotifyPropertyChanged("InputSignal");

                NotifyPropertyChanged("Signals");
            }
        }

        /// <summary>
        /// Builds a zero-sample waveform with a 1 s regular interval and a LabVIEW timestamp of
        /// zero in UTC, so code that reads PrecisionTiming still gets regular timing.
        /// </summary>
        private AnalogWaveform<double> GetEmptyWaveform()
        {
            return new AnalogWaveform<double>(0)
                       {
                           PrecisionTiming =
                               PrecisionWaveformTiming.CreateWithRegularInterval(
                                   PrecisionTimeSpan.FromSeconds(1), PrecisionDateTime.FromLabViewTime(0, 0, DateTimeKind.Utc))
                       };
        }

        /// <summary>
        /// Gives the graph its series: the input waveform first, then one flat line for each result
        /// the indexer currently holds. It returns null when the selected function matches none of
        /// the known single-channel identifiers.
        /// </summary>
        public AnalogWaveform<double>[] Signals
        {
            get
            {
                // Peak mode overlays the maximum and the minimum peak; peak to peak is not drawn
                // as a line.
                if (SelectedFunctionIdentifier == _peakAmplitudeSingleChannelFunctionIdentifier
                       || SelectedFunctionIdentifier == PeakAmplitudeDBLFunctionIdentifier)
                {
                    if (InputSignal != null)
                    {
                        var graphData = new List<AnalogWaveform<double>> { InputSignal };

                        // A missing (null) result simply leaves its line out, so before the first
                        // run the graph shows only the input.
                        if (this[MaximumPeakTerminalName] != null)
                        {
                            // The result line holds the constant value repeated min(SampleCount,
                            // 2) times; two points are enough for a horizontal line whatever the
                            // input length.
                            var localwaveform = AnalogWaveform<double>.FromArray1D(Enumerable.Repeat((double)this[MaximumPeakTerminalName], 
                                InputSignal.SampleCount > 2 ? 2 : InputSignal.SampleCount).ToArray());
                            // With more than two input samples, the two points are spaced
                            // SampleInterval × (SampleCount − 1) apart from the input's timestamp,
                            // so the line covers the input's first to last sample; for example,
                            // 100 samples at 1 ms give points at 0 ms and 99 ms. With one or two
                            // samples, the input timing is reused unchanged.
                            localwaveform.PrecisionTiming = InputSignal.SampleCount > 2 ? 
                                PrecisionWaveformTiming.CreateWithRegularInterval(
                                    InputSignal.PrecisionTiming.SampleInterval.Multiply(InputSignal.SampleCount - 1 /*divisor*/), InputSignal.PrecisionTiming.TimeStamp) : InputSignal.PrecisionTiming;
                            graphData.Add(localwaveform);
                        }
                        // Same construction as the maximum peak line, using the minimum peak
                        // value.
                        if (this[MinimumPeakTerminalName] != null)
                        {
                            var localwaveform = AnalogWaveform<double>.FromArray1D(Enumerable.Repeat((double)this[MinimumPeakTerminalName], 
                                InputSignal.SampleCount > 2 ? 2 : InputSignal.SampleCount).ToArray());
                            localwaveform.PrecisionTiming = InputSignal.SampleCount > 2 ? 
                                PrecisionWaveformTiming.CreateWithRegularInterval(InputSignal.PrecisionTiming.SampleInterval.Multiply(InputSignal.SampleCount - 1 /*divisor*/), InputSignal.PrecisionTiming.TimeStamp) : InputSignal.PrecisionTiming;
                            graphData.Add(localwaveform);
                        }

                        return graphData.ToArray();
                    }

                    return null;
                }

                // Basic continuous mode overlays the AC, DC and RMS results, built exactly as the
                // single shot branch below.
                if (SelectedFunctionIdentifier == ACDCAndRMSBasicContinuousSingleChannelFunctionIdentifier)
                {
                    if (InputSignal != null)
                    {
                        // Each of the AC, DC and RMS lines below uses the same two-point,
                        // first-to-last-sample timing as the peak lines.
                        var graphData = new List<AnalogWaveform<double>> { InputSignal };

                        if (this[ACValueTerminalName] != null)
                        {
                            var localwaveform = AnalogWaveform<double>.FromArray1D(Enumerable.Repeat((double)this[ACValueTerminalName], 
                                InputSignal.SampleCount > 2 ? 2 : InputSignal.SampleCount).ToArray());
                            localwaveform.PrecisionTiming = InputSignal.SampleCount > 2 ? 
                                PrecisionWaveformTiming.CreateWithRegularInterval(
                                    InputSignal.PrecisionTiming.SampleInterval.Multiply(InputSignal.SampleCount - 1 /*divisor*/), InputSignal.PrecisionTiming.TimeStamp) : InputSignal.PrecisionTiming;
                            graphData.Add(localwaveform);
                        }
                        if (this[DCValueTerminalName] != null)
                        {
                            var localwaveform = AnalogWaveform<double>.FromArray1D(Enumerable.Repeat((double)this[DCValueTerminalName], 
                                InputSignal.SampleCount > 2 ? 2 : InputSignal.SampleCount).ToArray());
                            localwaveform.PrecisionTiming = InputSignal.SampleCount > 2 ? 
                                PrecisionWaveformTiming.CreateWithRegularInterval(
                                    InputSignal.PrecisionTiming.SampleInterval.Multiply(InputSignal.SampleCount - 1 /*divisor*/), InputSignal.PrecisionTiming.TimeStamp) : InputSignal.PrecisionTiming;
                            graphData.Add(localwaveform);
                        }
                        if (this[RMSValueTerminalName] != null)
                        {
                            var localwaveform = AnalogWaveform<double>.FromArray1D(Enumerable.Repeat((double)this[RMSValueTerminalName], 
                                InputSignal.SampleCount > 2 ? 2 : InputSignal.SampleCount).ToArray());
                            localwaveform.PrecisionTiming = InputSignal.SampleCount > 2 ? 
                                PrecisionWaveformTiming.CreateWithRegularInterval(
                                    InputSignal.PrecisionTiming.SampleInterval.Multiply(InputSignal.SampleCount - 1 /*divisor*/), InputSignal.PrecisionTiming.TimeStamp) : InputSignal.PrecisionTiming;
                            graphData.Add(localwaveform);
                        }

                        return graphData.ToArray();
                    }

                    return null;
                }

                // Single shot mode covers both the waveform and the 1D array overload and draws
                // the same three lines.
                if (SelectedFunctionIdentifier == _acdcAndRMSSingleShotSingleChannelFunctionIdentifier
                         || SelectedFunctionIdentifier == _acdcAndRMSSingleShotDBLFunctionIdentifier)
                {
                    if (InputSignal != null)
                    {
                        var graphData = new List<AnalogWaveform<double>> { InputSignal };

                        if (this[ACValueTerminalName] != null)
                        {
                            var localwaveform = AnalogWaveform<double>.FromArray1D(Enumerable.Repeat((double)this[ACValueTerminalName], 
                                InputSignal.SampleCount > 2 ? 2 : InputSignal.SampleCount).ToArray());
                            localwaveform.PrecisionTiming = InputSignal.SampleCount > 2 ? 
                                PrecisionWaveformTiming.CreateWithRegularInterval(
                                    InputSignal.PrecisionTiming.SampleInterval.Multiply(InputSignal.SampleCount - 1 /*divisor*/), InputSignal.PrecisionTiming.TimeStamp) : InputSignal.PrecisionTiming;
                            graphData.Add(localwaveform);
                        }
                        if (this[DCValueTerminalName] != null)
                        {
                            var localwaveform = AnalogWaveform<double>.FromArray1D(Enumerable.Repeat((double)this[DCValueTerminalName], 
                                InputSignal.SampleCount > 2 ? 2 : InputSignal.SampleCount).ToArray());
                            localwaveform.PrecisionTiming = InputSignal.SampleCount > 2 ? 
                                PrecisionWaveformTiming.CreateWithRegularInterval(
                                    InputSignal.PrecisionTiming.SampleInterval.Multiply(InputSignal.SampleCount - 1 /*divisor*/), InputSignal.PrecisionTiming.TimeStamp) : InputSignal.PrecisionTiming;
                            graphData.Add(localwaveform);
                        }
                        if (this[RMSValueTerminalName] != null)
                        {
                            var localwaveform = AnalogWaveform<double>.FromArray1D(Enumerable.Repeat((double)this[RMSValueTerminalName], 
                                InputSignal.SampleCount > 2 ? 2 : InputSignal.SampleCount).ToArray());
                            localwaveform.PrecisionTiming = InputSignal.SampleCount > 2 ? 
                                PrecisionWaveformTiming.CreateWithRegularInterval(
                                    InputSignal.PrecisionTiming.SampleInterval.Multiply(InputSignal.SampleCount - 1 /*divisor*/), InputSignal.PrecisionTiming.TimeStamp) : InputSignal.PrecisionTiming;
                            graphData.Add(localwaveform);
                        }

                        return graphData.ToArray();
                    }

                    return null;
                }

                // Reached for any other identifier, including the multiple-channel ones, so no
                // graph data is produced then.
                return null;
            }
        }

        public override string TestPanelTitle
        {
            get
            {
                return TPStrings.AM_TestPanelTitle;
            }
        }

        /// <summary>
        /// Exposes a single data terminal for the input signal, with one sample data set.
        /// </summary>
        public override IEnumerable<IDataTerminalInfo> DataTerminalInfo
        {
            get
            {
                // The setter delegate goes through the InputSignal property, so data from the
                // terminal is validated and raises the same notifications as any other assignment.
                var inputSignalTerminalInfo = InitializeDataTerminalInfo(
                    TPStrings.ALM_InputSignalTerminalName,
                    (AnalogWaveform<double> signal) => { InputSignal = signal; },
                    () => InputSignal);
                // The sample data set calls GenerateSampleInputSignal, so a new waveform is
                // created each time the sample is chosen, and it has no preview image.
                inputSignalTerminalInfo.AddSampleDataSet(
                    TPStrings.ALM_DataMenuItem1,
                    SolvaNia.DoubleAnalogWaveform,
                    (ImageSource)null,
                    GenerateSampleInputSignal);
                yield return inputSignalTerminalInfo;
            }
        }

        /// <summary>
        /// Lists three scalar data elements for the current mode; each lambda reads the indexer
        /// when evaluated, so the elements always show the latest results.
        /// </summary>
        public IEnumerable<IDataElement> GraphDataElements
        {
            get
            {
                if (IsPeak)
                {
                    // Peak mode shows maximum peak, minimum peak and peak to peak.
                    yield return new NativeDataElement(
                        () => this[MaximumPeakTerminalName],
                        TPStrings.AM_MaximumPeakDataEltName,
                        TestPanelTitle,
                        SolvaNia.Double);
                    yield return new NativeDataElement(
                        () => this[MinimumPeakTerminalName],
                        TPStrings.AM_MinimumPeakDataEltName,
                        TestPanelTitle,
                        SolvaNia.Double);
                    yield return new NativeDataElement(
                        () => this[PeakToPeakTerminalName],
                        TPStrings.ALM_PeakToPeakDataEltName,
                        TestPanelTitle,
                        SolvaNia.Double);
                }
                else
                {
                    // Any function that is not a peak function falls here, so the AC, DC and RMS
                    // elements are shown for every other identifier.
                    yield return new NativeDataElement(
                        () => this[ACValueTerminalName],
                        TPStrings.AM_ACDataEltName,
                        TestPanelTitle,
                        SolvaNia.Double);
                    yield return new NativeDataElement(
                        () => this[DCValueTerminalName],
                        TPStrings.AM_DCDataEltName,
                        TestPanelTitle,
                        SolvaNia.Double);
                    yield return new NativeDataElement(
                        () => this[RMSValueTerminalName],
                        TPStrings.AM_RMSDataEltName,
                        TestPanelTitle,
                        SolvaNia.Double);
                }
            }
        }

        /// <summary>
        /// Builds a tree whose root has an empty label and identifier, with a Peak Amplitude branch
        /// and an AC DC and RMS branch; the second branch holds a Single Shot node and a Basic
        /// Continuous node.
        /// </summary>
        public override TestPanelModeSelectionInfo ModeSelections
        {
            get
            {
                // Built only once; later reads return the same instance, so changes to the tree
                // must be made here.
                if (this._modeSelections == null)
                {
                    var rootNode = new TestPanelModeSelectionInfo(string.Empty, string.Empty);

                    // Add peak amplitude modes
                    TestPanelModeSelectionInfo peakAmplitudeNode = new TestPanelModeSelectionInfo(
                        TPStrings.AM_PeakAmplitudeModeCommandLabel, _peakAmplitudeModeIdentifier);
                    rootNode.AddChild(peakAmplitudeNode);
                    // Each overload pairs a function identifier with the input terminal and its
                    // data type: a double analog waveform here, a 1D double array in the next one.
                    TestPanelOverloadSelectionInfo peakAmplitudeOverload = new TestPanelOverloadSelectionInfo(
                        _peakAmplitudeSingleChannelFunctionIdentifier,
                        TPStrings.ALM_InputSignalTerminalName,
                        SolvaNia.DoubleAnalogWaveform);
                    peakAmplitudeNode.AddOverload(peakAmplitudeOverload);
                    peakAmplitudeOverload = new TestPanelOverloadSelectionInfo(
                        PeakAmplitudeDBLFunctionIdentifier,
                        TPStrings.ALM_InputSignalTerminalName,
                        SolvaNia.DoubleArray1D);
                    peakAmplitudeNode.AddOverload(peakAmplitudeOverload);

                    // Add ACDCAndRMS modes
                    TestPanelModeSelectionInfo ACDCAndRMSNode = new TestPanelModeSelectionInfo(
                        TPStrings.AM_ACDCAndRMSModeCommandLabel, _acdcAndRmsModeIdentifier);
                    // This branch carries no overloads of its own; its two child nodes carry them.
                    rootNode.AddChild(ACDCAndRMSNode);

                    // Add single shot modes
                    TestPanelModeSelectionInfo singleShotAcDcAndRmsModeNode = new TestPanelModeSelectionInfo(
                        TPStrings.AM_SingleShotModeCommandLabel, _acdcAndRmsSingleShotModeIdentifier);
                    // Single shot takes the same two input types as the peak mode, with a waveform
                    // overload and an array overload.
                    ACDCAndRMSNode.AddChild(singleShotAcDcAndRmsModeNode);

                    var acdcAndRMSSingleShotOverload = new TestPanelOverloadSelectionInfo(
                        _acdcAndRMSSingleShotSingleChannelFunctionIdentifier,
                        TPStrings.ALM_InputSignalTerminalName,
                        SolvaNia.DoubleAnalogWaveform);
                    singleShotAcDcAndRmsModeNode.AddOverload(acdcAndRMSSingleShotOverload);
                    acdcAndRMSSingleShotOverload = new TestPanelOverloadSelectionInfo(
                        _acdcAndRMSSingleShotDBLFunctionIdentifier,
                        TPStrings.ALM_InputSignalTerminalName,
                        SolvaNia.DoubleArray1D);
                    singleShotAcDcAndRmsModeNode.AddOverload(acdcAndRMSSingleShotOverload);
#region OEM_CODE_REMOVAL
                    // The Basic Continuous node uses a function identifier, not a mode identifier,
                    // as its identifier and gets no overloads, so only the waveform function is
                    // offered there.
                    TestPanelModeSelectionInfo basicContinuousAcDcAndRmsModeNode = new TestPanelModeSelectionInfo(
                        TPStrings.AM_BasicContinuousCommandLabel, ACDCAndRMSBasicContinuousSingleChannelFunctionIdentifier);
                    ACDCAndRMSNode.AddChild(basicContinuousAcDcAndRmsModeNode);
#endregion

                    // Stored only after the whole tree is built, so the cache never holds a
                    // partial tree.
                    _modeSelections = rootNode;
                }

                return _modeSelections;
            }
        }

        /// <summary>
        /// Passes the view and composition host to the base class; all other state is set up by
        /// field initializers and lazily on first use.
        /// </summary>
        public AmplitudeMeasurementsTestPanelViewModel(
            NationalInstruments.Core.PlatformVisual view,
            NationalInstruments.Composition.ICompositionHost testPanelHost)
            : base(view, testPanelHost)
        {
        }

        /// <summary>
        /// Runs the base error handling first, then, for one specific error code, replaces the
        /// input signal.
        /// </summary>
        protected override void HandleRuntimeError(int errorCode)
        {
            base.HandleRuntimeError(errorCode);

            if (errorCode == -20001)
            {
                // The replacement goes through the InputSignal setter, so it is validated again
                // and the InputSignal and Signals notifications are raised.
                InputSignal = DefaultWaveform(InputSignal);
            }
        }
        
        // When adding new functions remember to update here so that we 
        // preview the right function when users changes function selection.
        public override NationalInstruments.Core.QualifiedName PreviewSourceFileName
        {
            get
            {
                // Dictionary lookup, which throws KeyNotFoundException if the selected identifier
                // has no entry in _functionIdentifierToQualifiedName.
                return _functionIdentifierToQualifiedName[SelectedFunctionIdentifier];
            }
        }

        /// <summary>
        /// Maps each of the three multiple-channel function identifiers to its single-channel
        /// counterpart, so the panel can treat them as single-channel functions.
        /// </summary>
        protected override string TranslateToEquivalentSingleChannelFunctionIdentifier(string selectedFunctionIdentifier)
        {
            string equivalentSingleChannelFunctionIdentifier;
            // Peak multiple channel maps to peak single channel; the two AC/DC/RMS
            // multiple-channel forms map to their own single-channel forms.
            if (selectedFunctionIdentifier == _pPeakAmplitudeMultipleChannelFunctionIdentifier)
            {
                equivalentSingleChannelFunctionIdentifier = _peakAmplitudeSingleChannelFunctionIdentifier;
            }
            else if (selectedFunctionIdentifier == _acdcAndRMSBasicContinuousMultipleChannelFunctionIdentifier)
            {
                equivalentSingleChannelFunctionIdentifier =
                    ACDCAndRMSBasicContinuousSingleChannelFunctionIdentifier;
            }
            else if (selectedFunctionIdentifier == _acdcAndRMSSingleShotMultipleChannelFunctionIdentifier)
            {
                equivalentSingleChannelFunctionIdentifier = _acdcAndRMSSingleShotSingleChannelFunctionIdentifier;
            }
            else
            {
                // All other identifiers are used unchanged.
                equivalentSingleChannelFunctionIdentifier = selectedFunctionIdentifier;
            }
            return equivalentSingleChannelFunctionIdentifier;
        }

        /// <summary>
        /// Forwards property changes to dependent properties and to the signal terminal, then
        /// always calls the base handler.
        /// </summary>
        protected override void HandlePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // IsPeak and IsACDCAndRMS are computed from the selected function, so they must be
                // raised again when it changes.
                case "SelectedFunctionIdentifier":
                    NotifyPropertyChanged("IsPeak");
                    NotifyPropertyChanged("IsACDCAndRMS");
                    break;
                // Copies the validated input into the "signal" terminal, the key that Invoke reads
                // from its inputs.
                case "InputSignal":
                    this[SignalTerminalName] = this.InputSignal;
                    break;
                // Any indexer change may be a new result value, and Signals builds its lines from
                // those values.
                case ItemIndexerPropertyName:
                    NotifyPropertyChanged("Signals");
                    break;
            }
            // The base handler runs after the local notifications, for every property name,
            // including ones not listed above.
            base.HandlePropertyChanged(sender, e);
        }

        /// <summary>
        /// Runs the measurement that matches viName; single-channel, multiple-channel and array
        /// identifiers of the same measurement share one branch. If viName matches none of them,
        /// outputs is left untouched.
        /// </summary>
        public override void Invoke(
            String viName,
            Dictionary<string, Object> inputs,
            Dictionary<string, Object> outputs)
        {
            // The "signal" entry must exist and be a double analog waveform, or the dictionary
            // lookup or the cast throws.
            AnalogWaveform<double> signal = (AnalogWaveform<double>)inputs[SignalTerminalName];
            double[] data = signal.GetRawData();
            // The interval is passed in seconds, and the native routines are given a start time of
            // 0.0, not the waveform's timestamp.
            double sampleInterval = signal.PrecisionTiming.SampleInterval.TotalSeconds;
            int size = data.Length;

            // Peak measurement: one native call returns maximum, minimum and peak-to-peak values.
            if (viName == _peakAmplitudeSingleChannelFunctionIdentifier
                || viName == _pPeakAmplitudeMultipleChannelFunctionIdentifier
                || viName == PeakAmplitudeDBLFunctionIdentifier)
            {
                double peakToPeak, maximumPeak, minimumPeak;
                SafeNativeMethods.AmplitudeMeasurementsPeak.Invoke(data, size, startTime: 0.0, timeInterval: sampleInterval, maxPeek: out maximumPeak, minPeek: out minimumPeak, peekToPeek: out peakToPeak);
                // Dictionary.Add throws if a key is already in outputs, so a given outputs
                // dictionary can take only one run.
                outputs.Add(PeakToPeakTerminalName, peakToPeak);
                outputs.Add(MaximumPeakTerminalName, maximumPeak);
                outputs.Add(MinimumPeakTerminalName, minimumPeak);
            }
            else if (viName == _acdcAndRMSSingleShotSingleChannelFunctionIdentifier
                     || viName == _acdcAndRMSSingleShotDBLFunctionIdentifier
                     || viName == _acdcAndRMSSingleShotMultipleChannelFunctionIdentifier)
            {
                double rmsValue, dcValue, acValue;
                SafeNativeMethods.AmplitudeMeasurementsACDCAndRMSSingleShot.Invoke(data, size, startTime: 0.0,
                    timeInterval: sampleInterval, DCValue: out dcValue, RMSValue: out rmsValue, ACValue: out acValue);
                outputs.Add(ACValueTerminalName, rmsValue);
                outputs.Add(DCValueTerminalName, dcValue);
                outputs.Add(RMSValueTerminalName, acValue);
            }
            else if (viName == ACDCAndRMSBasicContinuousSingleChannelFunctionIdentifier
                     || viName == _acdcAndRMSBasicContinuousMultipleChannelFunctionIdentifier)
            {
                // Both option keys must be present in inputs; "?? 0" replaces only a null value
                // with 0, and Convert.ToUInt16 throws OverflowException for values outside 0 to
                // 65535.
                ushort averagingType = Convert.ToUInt16(
                                        inputs[AveragingTypeTerminalName] ?? 0,
                                        CultureInfo.InvariantCulture);
                ushort windowType = Convert.ToUInt16(
                                        inputs[WindowTypeTerminalName] ?? 0,
                                        CultureInfo.InvariantCulture);
                // Reset starts as true on every call, because no state is kept between calls.
                bool reset = true;
                double rmsValue, dcValue, acValue;
                // Basic continuous measurement: like single shot, with averaging and window type
                // options added.
                SafeNativeMethods.AmplitudeMeasurementsACDCAndRMSBasicContinuous.Invoke(data, size,
                    startTime: 0.0, timeInterval: sampleInterval, averaging: averagingType, window: windowType,
                    reset: ref reset, DCValue: out dcValue, RMSValue: out rmsValue, ACValue: out acValue);
                outputs.Add(ACValueTerminalName, rmsValue);
                outputs.Add(DCValueTerminalName, dcValue);
                outputs.Add(RMSValueTerminalName, acValue);
            }
        }

        // Generates the sample data offered for the input signal terminal:
        // 100 samples taken at 1 kHz.
        private AnalogWaveform<double> GenerateSampleInputSignal()
        {
            // Fixed set of 100 samples; it needs no input and gives the same waveform on every
            // call.
            var samples = new double[]
                             {
                                 0.358913, 1.06916, 1.08317, 0.87262, 1.10769, 0.960442, 1.0117, 1.0731, 0.887878, 
                                 1.02464, 0.954131, 1.02165, 1.0127, 0.962962, 1.02365, 0.963343, 1.04431, 0.943919, 
                                 0.266404, -1.17893, -1.22721, -0.677088, -1.21212, -0.906159, -0.956693, -1.14078, 
                                 -0.865299, -1.09586, -0.928196, -0.987279, -1.00531, -0.939424, -1.05138, -0.940757, 
                                 -1.08349, -0.273513, 1.13821, 1.17532, 0.736433, 1.14186, 0.998552, 0.947786, 1.1453,
                                 0.846554, 1.11473, 0.893879, 1.0154, 1.04434, 0.896246, 1.10369, 0.898909, 
                                 1.07914, 0.240805, -1.16545, -1.28433, -0.739667, -1.13436, -0.982969, -0.932303, 
                                 -1.22546, -0.791335, -1.19155, -0.917561, -1.03154, -1.02218, -0.900621, -1.08558, 
                                 -0.850787, -1.15998, -0.896305, -0.30778, 1.19142, 1.23032, 0.698522, 1.28112, 
                                 0.880089, 1.04274, 1.0442, 0.956591, 1.09399, 0.899691, 1.06833, 1.0031, 0.984747, 
                                 1.04544, 0.936277, 1.06394, 0.265444, -1.19922, -1.22837, -0.747434, -1.11825, 
                                 -0.94452, -0.879827, -1.15092, -0.857566, -1.09244, -0.938391, -0.978905, -1.05409
                        };
            // FromArray1D builds the waveform from the array, and its timing is set right after.
            var waveform = AnalogWaveform<double>.FromArray1D(samples);
            // The timestamp is LabVIEW time zero in UTC, the same as the empty placeholder
            // waveform, and the 1 ms interval is regular, so the InputSignal setter accepts it.
            waveform.PrecisionTiming = PrecisionWaveformTiming.CreateWithRegularInterval(
                PrecisionTimeSpan.FromMilliseconds(1), PrecisionDateTime.FromLabViewTime(0, 0, DateTimeKind.Utc));
            return waveform;
        }

        /// <summary>
        /// Mode identifiers are plain strings used only as node identifiers in ModeSelections;
        /// function identifiers are built from analysis method call names.
        /// </summary>
        private static readonly String _peakAmplitudeModeIdentifier =
            "Peak Amplitude";

        /// <summary>
        /// Internal function identifiers are also used outside this class; each one is a
        /// qualified-name identifier built from an analysis method call name.
        /// </summary>
        internal static readonly String ACDCAndRMSBasicContinuousSingleChannelFunctionIdentifier =
                PaletteElement.CreateQualifiedNameIdentifier(
                    NationalInstruments.Analysis.SourceModel.AnalysisMethodCallNames.ACDCAndRMSBasicContinuousSingleChannel);

        internal static readonly String PeakAmplitudeDBLFunctionIdentifier =
                PaletteElement.CreateQualifiedNameIdentifier(
                    NationalInstruments.Analysis.SourceModel.AnalysisMethodCallNames.PeakAmplitudeDouble);

        private static readonly String _acdcAndRmsModeIdentifier = "AC DC and RMS";

        private static readonly String _acdcAndRmsSingleShotModeIdentifier =
            "Single Shot";

        /// <summary>
        /// Single-channel identifiers are the ones that IsPeak, IsACDCAndRMS, Signals and the
        /// preview map check.
        /// </summary>
        private static readonly String _peakAmplitudeSingleChannelFunctionIdentifier =
                PaletteElement.CreateQualifiedNameIdentifier(NationalInstruments.Analysis.SourceModel.AnalysisMethodCallNames.PeakAmplitudeSingleChannel);

        private static readonly String _acdcAndRMSSingleShotSingleChannelFunctionIdentifier =
                PaletteElement.CreateQualifiedNameIdentifier(
                    NationalInstruments.Analysis.SourceModel.AnalysisMethodCallNames.ACDCAndRMSSingleShotSingleChannel);

        private static readonly String _acdcAndRMSSingleShotDBLFunctionIdentifier =
                PaletteElement.CreateQualifiedNameIdentifier(
                    NationalInstruments.Analysis.SourceModel.AnalysisMethodCallNames.ACDCAndRMSSingleShotDouble);

        /// <summary>
        /// Multiple-channel identifiers appear only in
        /// TranslateToEquivalentSingleChannelFunctionIdentifier and Invoke.
        /// </summary>
        private static readonly String _pPeakAmplitudeMultipleChannelFunctionIdentifier =
                PaletteElement.CreateQualifiedNameIdentifier(
                    NationalInstruments.Analysis.SourceModel.AnalysisMethodCallNames.PeakAmplitudeMultipleChannel);

        private static readonly String _acdcAndRMSBasicContinuousMultipleChannelFunctionIdentifier =
                PaletteElement.CreateQualifiedNameIdentifier(
                    NationalInstruments.Analysis.SourceModel.AnalysisMethodCallNames.ACDCAndRMSBasicContinuousMultipleChannel);

        // The single shot multiple-channel function is translated to its single channel equivalent.
        private static readonly String _acdcAndRMSSingleShotMultipleChannelFunctionIdentifier =
                PaletteElement.CreateQualifiedNameIdentifier(
                    NationalInstruments.Analysis.SourceModel.AnalysisMethodCallNames.ACDCAndRMSSingleShotMultipleChannel);

        /// <summary>
        /// Maps each of the five single-channel and array function identifiers to its preview file;
        /// there are no multiple-channel keys. As an instance field, it is initialized after the
        /// static identifier fields it uses as keys.
        /// </summary>
        private readonly Dictionary<String, QualifiedName> _functionIdentifierToQualifiedName =
                new Dictionary<String, QualifiedName>
                    {
                        { _peakAmplitudeSingleChannelFunctionIdentifier, new QualifiedName("AmplitudeMeasurementsTestPanelPreview_Peak.gvi")},
                        { PeakAmplitudeDBLFunctionIdentifier, new QualifiedName("AmplitudeMeasurementsTestPanelPreview_PeakArray.gvi")},
                        { ACDCAndRMSBasicContinuousSingleChannelFunctionIdentifier, new QualifiedName("AmplitudeMeasurementsTestPanelPreview_ACDCAndRMS_BasicContinuous.gvi")},
                        { _acdcAndRMSSingleShotSingleChannelFunctionIdentifier, new QualifiedName("AmplitudeMeasurementsTestPanelPreview_ACDCAndRMS_SingleShot.gvi")},
                        { _acdcAndRMSSingleShotDBLFunctionIdentifier, new QualifiedName("AmplitudeMeasurementsTestPanelPreview_ACDCAndRMS_SingleShotArray.gvi")}
                    };
    }
}
