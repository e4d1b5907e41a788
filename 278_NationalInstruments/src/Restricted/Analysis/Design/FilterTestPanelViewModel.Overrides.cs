/*
 * Runs the selected Butterworth lowpass, highpass, bandpass or bandstop filter through native
 * calls and publishes the filtered waveform, both power spectra and the magnitude and phase
 * responses as outputs keyed by terminal name. It also checks and repairs the configurable
 * constants held by PreviewProvider, and finds stopband frequencies by bisecting for the frequency
 * whose estimated filter order equals the configured order. HandlePropertyChanged turns constant
 * and output changes into property notifications and reruns the stopband search when a cutoff or
 * the order changes. A signal change triggers CheckInitialInputValues before every constant is
 * renotified. The sampling, Nyquist and resolution limits all come from InputSignal and are zero
 * while no signal is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using NationalInstruments.Analysis.Design;
using NationalInstruments.Analysis.Design.TestPanel.Resources;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.DataValues;
using NationalInstruments.VI;

namespace NationalInstruments.Restricted.Analysis.Design
{
    /// <summary>
    /// Filter Test Panel.
    /// </summary>
    public partial class FilterTestPanelViewModel : BaseAnalysisTestPanelViewModel
    {
        /// <summary>
        /// Length of the two response arrays filled by the native Filter call in Invoke, and the
        /// smallest divisor FrequencyResolution uses, so the resolution never gets finer than the
        /// sampling rate over 512.
        /// </summary>
        private const int DisplayBufferSize = 512;

        /// <summary>
        /// Gets or sets the higher stopband frequency.
        /// </summary>
        public double HigherStopbandFrequency
        {
            get { return _higherStopbandFrequency; }
            // Only a real change notifies listeners and touches the order, so assigning the
            // current value again has no side effects.
            set
            {
                if (_higherStopbandFrequency != value)
                {
                    _higherStopbandFrequency = value;
                    NotifyPropertyChanged(nameof(HigherStopbandFrequency));
                    // When a provider exists, moving the higher stopband writes the order
                    // estimated for that frequency back into the order constant. Setting the
                    // stopband equal to the higher cutoff, which is the fallback
                    // CalculateHigherStopBandFrequency returns when its search finds nothing,
                    // leaves the order as it is.
                    if (PreviewProvider != null && _higherStopbandFrequency != HigherCutoffFrequency)
                    {
                        PreviewProvider[OrderTerminalName] = CalculateOrderFromHigherFrequency(value);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the lower stopband frequency range.
        /// </summary>
        public IRange LowerStopbandFrequencyRange =>
            IsLowpassFilter
            ? new Range<double>(LowerCutoffFrequency, Math.Max(LowerCutoffFrequency, NyquistFrequency - FrequencyResolution))
            : new Range<double>(Math.Min(LowerCutoffFrequency, FrequencyResolution), LowerCutoffFrequency);

        /// <summary>
        /// Gets the higher stopband frequency range.
        /// </summary>
        public IRange HigherStopbandFrequencyRange => new Range<double>(HigherCutoffFrequency, Math.Max(HigherCutoffFrequency, NyquistFrequency - FrequencyResolution));

        /// <inheritdoc />
        public IEnumerable<IDataElement> OutputGraphDataElements
        {
            // Yields a single element whose value is read through the lambda each time it is asked
            // for, so the graph always sees the current OutputSignal rather than a snapshot.
            get
            {
                yield return new NativeDataElement(
                   () => OutputSignal,
                   TPStrings.Filter_FilteredSignalElementName,
                   TestPanelTitle,
                   true,
                   SolvaNia.DoubleAnalogWaveform);
            }

        }

        /// <inheritdoc />
        public IDataElement InputGraphDataElement
        {
            get
            {
                // Built anew on every get, and the lambda defers reading InputSignal until the
                // element is evaluated.
                return new NativeDataElement(
                    () => InputSignal,
                    TPStrings.Filter_InputSignalElementName,
                    TestPanelTitle,
                    true,
                    SolvaNia.DoubleAnalogWaveform);
            }
        }

        /// <inheritdoc />
        public IEnumerable<IDataElement> MagnitudeResponseGraphDataElements
        {
            get
            {
                // The elements come in a fixed order: input spectrum, output spectrum, then
                // magnitude response. All three share the type descriptor from
                // DefaultSpectrum.GetValriTor().
                yield return new NativeDataElement(
                    () => InputSpectrum,
                    TPStrings.Filter_InputSpectrumElementName,
                    TestPanelTitle, 
                    true,
                    DefaultSpectrum.GetValriTor());

                yield return new NativeDataElement(
                    () => OutputSpectrum,
                    TPStrings.Filter_OutputSpectrumElementName,
                    TestPanelTitle, 
                    true,
                    DefaultSpectrum.GetValriTor());

                yield return new NativeDataElement(
                    () => MagnitudeResponse,
                    TPStrings.Filter_MagnitudeResponseElementName,
                    TestPanelTitle, 
                    true,
                    DefaultSpectrum.GetValriTor());
            }
        }

        /// <summary>
        /// Gets the phase response graph data element.
        /// </summary>
        public IDataElement PhaseResponseGraphDataElement
        {
            get
            {
                // Uses the same spectrum type descriptor as the magnitude graph elements, and
                // reads PhaseResponse lazily through the lambda.
                return new NativeDataElement(
                    () => PhaseResponse,
                    TPStrings.Filter_PhaseResponseElementName,
                    TestPanelTitle,
                    true,
                    DefaultSpectrum.GetValriTor());
            }
        }

        /// <inheritdoc />
        protected override void HandleRuntimeError(int errorCode)
        {
            // Base handling always runs first. Only error code -20001 also replaces InputSignal
            // with DefaultWaveform of the current signal; every other code gets base handling
            // alone.
            base.HandleRuntimeError(errorCode);
            if (errorCode == -20001)
            {
                InputSignal = DefaultWaveform(InputSignal);
            }
        }

        /// <inheritdoc />
        public override bool CheckInitialInputValues()
        {
            // Raised for the duration of the checks and lowered again before the warning text is
            // built. The writes to PreviewProvider below happen while it is set.
            InitialValueCheckingInProcess = true;

            var initialValuesCorrect = true;
            string wrongInputFields = string.Empty;
            var delimiter = "; ";

            // Every constant except the two band edges is checked on its own through
            // IsValueOutOfRange. The band edges depend on each other and are repaired together
            // below. Each failing constant is overwritten with its suggested value, and its name
            // plus "; " is appended to the list.
            foreach (var constantName in PreviewProvider.ConfigurableConstants.Where(name => name != LowCutoffFrequencyTerminalName && name != HighCutoffFrequencyTerminalName))
            {
                object val;
                string s;

                if (IsValueOutOfRange(constantName, out s, out val))
                {
                    PreviewProvider[constantName] = val;
                    wrongInputFields += constantName + delimiter;
                    initialValuesCorrect = false;
                }
            }

            // Band edges are checked only for bandpass and bandstop filters. An edge is wrong when
            // IsSpecialValue is true, when it is zero or negative, or, only while a signal is
            // loaded, when it is at or above Nyquist. Without a signal there is no upper bound.
            if (IsBandpassOrBandstopFilter)
            {
                var highCutOffFreq = Convert.ToDouble(PreviewProvider[HighCutoffFrequencyTerminalName], CultureInfo.InvariantCulture);
                var lowCutOffFreq = Convert.ToDouble(PreviewProvider[LowCutoffFrequencyTerminalName], CultureInfo.InvariantCulture);

                bool lowCutOffFreqIsIncorrect = lowCutOffFreq.IsSpecialValue()
                                               || lowCutOffFreq <= 0
                                               || (InputSignal != null && lowCutOffFreq >= NyquistFrequency);

                bool highCutOffFreqIsIncorrect = highCutOffFreq.IsSpecialValue()
                                                || highCutOffFreq <= 0
                                                || (InputSignal != null && highCutOffFreq >= NyquistFrequency);

                // When both edges are wrong, they are placed at one fifth and four fifths of
                // Nyquist. For example, a 10 kHz sampling rate gives Nyquist 5000 and edges of
                // 1000 and 4000. Without a signal the fixed defaults 100 and 400 are used.
                if (lowCutOffFreqIsIncorrect && highCutOffFreqIsIncorrect)
                {
                    PreviewProvider[LowCutoffFrequencyTerminalName] = InputSignal != null
                                                        ? NyquistFrequency / 5
                                                        : 100.0;
                    PreviewProvider[HighCutoffFrequencyTerminalName] = InputSignal != null
                                                            ? NyquistFrequency * 4 / 5
                                                            : 400.0;
                    wrongInputFields += LowCutoffFrequencyTerminalName + delimiter + HighCutoffFrequencyTerminalName + delimiter;
                    initialValuesCorrect = false;
                }
                else if (lowCutOffFreqIsIncorrect)
                {
                    // Only the low edge is wrong, so it is derived from the valid high edge. For
                    // example, a high edge of 2000 gives a low edge of 500.
                    PreviewProvider[LowCutoffFrequencyTerminalName] = highCutOffFreq / 4;
                    wrongInputFields += LowCutoffFrequencyTerminalName + delimiter;
                    initialValuesCorrect = false;
                }
                else if (highCutOffFreqIsIncorrect || lowCutOffFreq >= highCutOffFreq)
                {
                    // Also catches two valid edges in the wrong order. With a signal, the new high
                    // edge is three quarters of the way from the low edge to Nyquist. For example,
                    // Nyquist 5000 and low 1000 give (15000 + 1000) / 4 = 4000. Without a signal
                    // it is four times the low edge.
                    PreviewProvider[HighCutoffFrequencyTerminalName] = InputSignal != null
                                                             ? (NyquistFrequency * 3 + lowCutOffFreq) / 4
                                                             : lowCutOffFreq * 4;
                    wrongInputFields += HighCutoffFrequencyTerminalName + delimiter;
                    initialValuesCorrect = false;
                }
            }

            InitialValueCheckingInProcess = false;

            if (!initialValuesCorrect)
            {
                // Each failure appended a name followed by the delimiter, so the list is non-empty
                // here and only its trailing "; " needs to be removed before formatting.
                wrongInputFields = wrongInputFields.Remove(wrongInputFields.Length - delimiter.Length);
                // The field list is inserted into the warning prefix template and stored on the
                // provider, where it can be shown to the user.
                PreviewProvider.CheckInitialInputValuesWarning = string.Format(CultureInfo.InvariantCulture, 
                    ErrMsg.ErrMsg_InputValuesWarningPrefix, wrongInputFields);
            }

            return initialValuesCorrect;
        }

        /// <inheritdoc />
        public override bool IsValueOutOfRange(string constantName, out string message, out object suggestedValue)
        {
            // A non-positive order is rejected and 3 is suggested.
            if (constantName == OrderTerminalName)
            {
                if (Convert.ToInt32(PreviewProvider[constantName], CultureInfo.InvariantCulture) <= 0)
                {
                    suggestedValue = 3;
                    message = ErrMsg.ErrMsg_Filter_Order;
                    return true;
                }
            }
            else if (constantName == CutoffFrequencyTerminalName)
            {
                // The single cutoff gets the same validity rule as the band edges. The suggestion
                // is one tenth of the sampling rate, for example 1000 at 10 kHz.
                var cutOffFreq = Convert.ToDouble(PreviewProvider[constantName], CultureInfo.InvariantCulture);
                if (cutOffFreq.IsSpecialValue()
                    || cutOffFreq <= 0
                    || (InputSignal != null && cutOffFreq >= NyquistFrequency))
                {
                    suggestedValue = SamplingFrequency / 10;
                    message = ErrMsg.ErrMsG_Filter_CutOffFrequency;
                    return true;
                }
            }
            else if (constantName == LowCutoffFrequencyTerminalName)
            {
                // The low band edge must also stay strictly below the current high edge. Its
                // suggestion is a quarter of the high edge, the same rule CheckInitialInputValues
                // uses.
                var highCutOffFreq = Convert.ToDouble(PreviewProvider[HighCutoffFrequencyTerminalName], CultureInfo.InvariantCulture);
                var lowCutOffFreq = Convert.ToDouble(PreviewProvider[constantName], CultureInfo.InvariantCulture);

                if (lowCutOffFreq.IsSpecialValue()
                    || lowCutOffFreq <= 0
                    || lowCutOffFreq >= highCutOffFreq
                    || (InputSignal != null && lowCutOffFreq >= NyquistFrequency))
                {
                    suggestedValue = highCutOffFreq / 4;
                    message = ErrMsg.ErrMsG_Filter_LowCutOffFrequency;
                    return true;
                }
            }
            else if (constantName == HighCutoffFrequencyTerminalName)
            {
                var lowCutOffFreq = Convert.ToDouble(PreviewProvider[LowCutoffFrequencyTerminalName], CultureInfo.InvariantCulture);
                // The high band edge must stay strictly above the current low edge. The suggestion
                // matches the repair in CheckInitialInputValues, so both paths produce the same
                // value.
                var highCutOffFreq = Convert.ToDouble(PreviewProvider[constantName], CultureInfo.InvariantCulture);

                if (highCutOffFreq.IsSpecialValue()
                   || highCutOffFreq <= 0
                   || highCutOffFreq <= lowCutOffFreq
                   || (InputSignal != null && highCutOffFreq >= NyquistFrequency))
                {

                    suggestedValue = InputSignal != null
                                    ? (NyquistFrequency * 3 + lowCutOffFreq) / 4
                                    : lowCutOffFreq * 4;
                    message = ErrMsg.ErrMsG_Filter_HighCutOffFrequency;
                    return true;
                }
            }

            // Unrecognized names, and recognized ones whose values pass, fall through to the base
            // check, which then sets both out values.
            return base.IsValueOutOfRange(constantName, out message, out suggestedValue);
        }

        /// <inheritdoc />
        public override string TestPanelTitle => TPStrings.Filter_TestPanelTitle;

        /// <inheritdoc />
        public override TestPanelModeSelectionInfo ModeSelections
        {
            get
            {
                // The mode tree is built once and cached in _modeSelections. Each filter-type node
                // and its only Butterworth child carry the same single-channel identifier, so
                // choosing either one selects the same function.
                if (_modeSelections == null)
                {
                    // The root has empty label and identifier and serves only as a container for
                    // the four filter types.
                    var topLevel = new TestPanelModeSelectionInfo(string.Empty, string.Empty);

                    var lowpass = new TestPanelModeSelectionInfo(TPStrings.Filter_LowpassModeCommandLabel, ButterworthLowpassFilterSingleChannelFunctionIdentifier);
                    topLevel.AddChild(lowpass);
                    var butterworthMode = new TestPanelModeSelectionInfo(TPStrings.Filter_ButterworthModeCommandLabel,
                    ButterworthLowpassFilterSingleChannelFunctionIdentifier);
                    lowpass.AddChild(butterworthMode);

                    var highpass = new TestPanelModeSelectionInfo(TPStrings.Filter_HighpassModeCommandLabel, ButterworthHighpassFilterSingleChannelFunctionIdentifier);
                    topLevel.AddChild(highpass);
                    butterworthMode = new TestPanelModeSelectionInfo(TPStrings.Filter_ButterworthModeCommandLabel,
                    ButterworthHighpassFilterSingleChannelFunctionIdentifier);
                    highpass.AddChild(butterworthMode);

                    var bandpass = new TestPanelModeSelectionInfo(TPStrings.Filter_BandpassModeCommandLabel, ButterworthBandpassFilterSingleChannelFunctionIdentifier);
                    topLevel.AddChild(bandpass);
                    butterworthMode = new TestPanelModeSelectionInfo(TPStrings.Filter_ButterworthModeCommandLabel,
                    ButterworthBandpassFilterSingleChannelFunctionIdentifier);
                    bandpass.AddChild(butterworthMode);

                    var bandstop = new TestPanelModeSelectionInfo(TPStrings.Filter_BandstopModeCommandLabel, ButterworthBandstopFilterSingleChannelFunctionIdentifier);
                    topLevel.AddChild(bandstop);
                    butterworthMode = new TestPanelModeSelectionInfo(TPStrings.Filter_ButterworthModeCommandLabel,
                    ButterworthBandstopFilterSingleChannelFunctionIdentifier);
                    bandstop.AddChild(butterworthMode);

                    _modeSelections = topLevel;
                }

                return _modeSelections;
            }
        }

        /// <inheritdoc />
        public override QualifiedName PreviewSourceFileName => _functionIdentifierToQualifiedName[SelectedFunctionIdentifier];

        /// <inheritdoc />
        public override IEnumerable<IDataTerminalInfo> DataTerminalInfo
        {
            get
            {
                // A new terminal description is built on every enumeration. It reads and writes
                // InputSignal through the given delegates and offers five generated sample inputs,
                // all of the same waveform type.
                var inputTerminalInfo = InitializeDataTerminalInfo(
                    TPStrings.Filter_InputMenuTitle,
                    signal => InputSignal = signal,
                    () => InputSignal);

                inputTerminalInfo.AddSampleDataSet(
                    TPStrings.Filter_InputMenuSampleInputLabel1KHz,
                    SolvaNia.DoubleAnalogWaveform,
                    null, GenerateSampleInputSignalKHz);
                inputTerminalInfo.AddSampleDataSet(
                    TPStrings.Filter_InputMenuSampleInputLabel500Hz,
                    SolvaNia.DoubleAnalogWaveform,
                    null, GenerateSampleInputSignal500Hz);
                inputTerminalInfo.AddSampleDataSet(
                    TPStrings.Filter_InputMenuSampleInputLabel4KHz,
                    SolvaNia.DoubleAnalogWaveform,
                    null, GenerateSampleInputSignal4KHz);
                inputTerminalInfo.AddSampleDataSet(
                    TPStrings.Filter_InputMenuSampleInputLabel24KHz,
                    SolvaNia.DoubleAnalogWaveform,
                    null, GenerateSampleInputSignal24KHz);
                inputTerminalInfo.AddSampleDataSet(
                    TPStrings.Filter_InputMenuSampleInputLabel96KHz,
                    SolvaNia.DoubleAnalogWaveform,
                    null, GenerateSampleInputSignal96KHz);

                yield return inputTerminalInfo;
            }
        }

        /// <inheritdoc />
        protected override string TranslateToEquivalentSingleChannelFunctionIdentifier(string selectedFunctionIdentifier)
        {
            // Each multiple-channel Butterworth identifier maps to its single-channel counterpart.
            // Any other identifier is returned unchanged.
            if (selectedFunctionIdentifier == ButterworthLowpassFilterMultipleChannelFunctionIdentifier)
            {
                return ButterworthLowpassFilterSingleChannelFunctionIdentifier;
            }

            if (selectedFunctionIdentifier == ButterworthHighpassFilterMultipleChannelFunctionIdentifier)
            {
                return ButterworthHighpassFilterSingleChannelFunctionIdentifier;
            }

            if (selectedFunctionIdentifier == ButterworthBandpassFilterMultipleChannelFunctionIdentifier)
            {
                return ButterworthBandpassFilterSingleChannelFunctionIdentifier;
            }

            if (selectedFunctionIdentifier == ButterworthBandstopFilterMultipleChannelFunctionIdentifier)
            {
                return ButterworthBandstopFilterSingleChannelFunctionIdentifier;
            }

            return selectedFunctionIdentifier;
        }

        /// <inheritdoc />
        protected override void HandlePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Cutoff and order changes recompute the stopband frequencies. Output terminal changes
            // refresh the matching graph property.
            switch (e.PropertyName)
            {
                case CutoffFrequencyTerminalName:
                case LowCutoffFrequencyTerminalName:
                case HighCutoffFrequencyTerminalName:
                case OrderTerminalName:
                    // Both ability flags are renotified first so that the checks below, and any
                    // bound UI, see their current values.
                    NotifyPropertyChanged(nameof(CanChangeLowerFrequency));
                    NotifyPropertyChanged(nameof(CanChangeHigherFrequency));
                    if (CanChangeLowerFrequency)
                    {
                        NotifyPropertyChanged(nameof(LowerCutoffFrequency));
                        NotifyPropertyChanged(nameof(LowerStopbandFrequencyRange));
                        // Assigning the result runs the bisection against the current order and
                        // publishes the frequency at which the estimated order matches it.
                        LowerStopbandFrequency = CalculateLowerStopBandFrequency();
                    }

                    if (CanChangeHigherFrequency)
                    {
                        NotifyPropertyChanged(nameof(HigherCutoffFrequency));
                        NotifyPropertyChanged(nameof(HigherStopbandFrequencyRange));
                        // The search either finds a frequency whose estimated order equals the
                        // configured order, or falls back to the cutoff, which the setter skips.
                        // The order written back by the setter therefore matches what the search
                        // read.
                        HigherStopbandFrequency = CalculateHigherStopBandFrequency();
                    }

                    break;
                case SignalTerminalName:
                    // A signal change before any provider exists is ignored, since validation
                    // reads and writes provider constants.
                    if (PreviewProvider == null)
                    {
                        break;
                    }

                    // Limits such as Nyquist move with the new signal, so the constants are
                    // revalidated and then every configurable constant name is renotified.
                    CheckInitialInputValues();
                    PreviewProvider.ConfigurableConstants.SafeForEach(NotifyPropertyChanged);
                    break;
                case InputSignalSpectrumTerminalName:
                    NotifyPropertyChanged(nameof(InputGraphData));
                    break;
                case FilteredSignalSpectrumTerminalName:
                case FilteredSignalTerminalName:
                    NotifyPropertyChanged(nameof(OutputGraphData));
                    break;
                case MagnitudeResponseTerminalName:
                    NotifyPropertyChanged(nameof(MagnitudeGraphData));
                    break;
                case PhaseResponseTerminalName:
                    // This case raises PhaseResponse itself rather than a graph-data property as
                    // the other output cases do.
                    NotifyPropertyChanged(nameof(PhaseResponse));
                    break;
                case nameof(SelectedFunctionIdentifier):
                    // The cursor labels depend on which filter type is selected.
                    NotifyPropertyChanged(nameof(LowerCutoffFrequencyCursorLabel));
                    NotifyPropertyChanged(nameof(LowStopFrequencyCursorLabel));
                    NotifyPropertyChanged(nameof(HighStopFrequencyCursorLabel));
                    break;
            }

            // The base handler runs after every case, including names that no case matched.
            base.HandlePropertyChanged(sender,e);
        }

        /// <inheritdoc />
        public override void Invoke(string viName, Dictionary<string, object> inputs, Dictionary<string, object> outputs)
        {
            // The signal input is expected to be an AnalogWaveform<double>. Its raw samples and
            // sample count feed every native call below.
            var analogWaveform = inputs[SignalTerminalName] as AnalogWaveform<double>;
            var signal = analogWaveform.GetRawData();
            var numSamples = analogWaveform.SampleCount;

            // The native calls always receive a zero start time. The start time of the input is
            // put back on the output waveform afterwards.
            var t0Seconds = 0.0;
            var deltaT = analogWaveform.PrecisionTiming.SampleInterval.TotalSeconds;
            var order = Convert.ToInt32(inputs[OrderTerminalName], CultureInfo.InvariantCulture);
            var reset = Convert.ToBoolean(inputs[ResetTerminalName], CultureInfo.InvariantCulture);
            var filteredSignal = new double[numSamples];
            // Band filters take the low and high edge constants. The other filters take the single
            // cutoff and pass 0 as the high edge.
            var isBandOrStop = viName == ButterworthBandpassFilterSingleChannelFunctionIdentifier
                || viName == ButterworthBandstopFilterSingleChannelFunctionIdentifier
                || viName == ButterworthBandpassFilterMultipleChannelFunctionIdentifier
                || viName == ButterworthBandstopFilterMultipleChannelFunctionIdentifier;
            var cutoffFrequency = isBandOrStop
                ? Convert.ToDouble(inputs[LowCutoffFrequencyTerminalName], CultureInfo.InvariantCulture)
                : Convert.ToDouble(inputs[CutoffFrequencyTerminalName], CultureInfo.InvariantCulture);
            var highCutoffFrequency = isBandOrStop
                ? Convert.ToDouble(inputs[HighCutoffFrequencyTerminalName], CultureInfo.InvariantCulture)
                : 0;

            // Stays 0 when viName matches none of the branches. In that case no filter runs,
            // filteredSignal stays all zeros, and Filter is asked for the lowpass response.
            ushort funcSelector = 0;
            if (viName == ButterworthLowpassFilterSingleChannelFunctionIdentifier
            || viName == ButterworthLowpassFilterMultipleChannelFunctionIdentifier)
            {
                // reset is passed by reference and may be changed by the native call. The changed
                // value then goes on to the Filter call below.
                SafeNativeMethods.LowpassFilter(
                    signal,
                    numSamples,
                    t0Seconds,
                    deltaT,
                    cutoffFrequency,
                    order,
                    ref reset,
                    filteredSignal,
                    numSamples);
                funcSelector = LowpassType;
            }
            else if (viName == ButterworthHighpassFilterSingleChannelFunctionIdentifier
                    || viName == ButterworthHighpassFilterMultipleChannelFunctionIdentifier)
            {
                SafeNativeMethods.HighpassFilter(
                    signal,
                    numSamples,
                    t0Seconds,
                    deltaT,
                    cutoffFrequency,
                    order,
                    ref reset,
                    filteredSignal,
                    numSamples);
                funcSelector = HighpassType;
            }
            else if (viName == ButterworthBandpassFilterSingleChannelFunctionIdentifier
                    || viName == ButterworthBandpassFilterMultipleChannelFunctionIdentifier)
            {
                SafeNativeMethods.BandpassFilter(
                    signal,
                    numSamples,
                    t0Seconds,
                    deltaT,
                    cutoffFrequency,
                    highCutoffFrequency,
                    order,
                    ref reset,
                    filteredSignal,
                    numSamples);
                funcSelector = BandpassType;
            }
            else if (viName == ButterworthBandstopFilterSingleChannelFunctionIdentifier
                    || viName == ButterworthBandstopFilterMultipleChannelFunctionIdentifier)
            {
                SafeNativeMethods.BandstopFilter(
                    signal,
                    numSamples,
                    t0Seconds,
                    deltaT,
                    cutoffFrequency,
                    highCutoffFrequency,
                    order,
                    ref reset,
                    filteredSignal,
                    numSamples);
                funcSelector = BandstopType;
            }

            // The output keeps the sample interval and start time of the input and copies its
            // extended properties, so both waveforms line up on the graph.
            var outWaveform = AnalogWaveform<double>.FromArray1D(filteredSignal);
            outWaveform.PrecisionTiming = PrecisionWaveformTiming.CreateWithRegularInterval(analogWaveform.PrecisionTiming.SampleInterval, analogWaveform.PrecisionTiming.StartTime);
            BaseAnalysisTestPanelViewModel.CopyWaveformExtendedProperties(analogWaveform, outWaveform);
            outputs.Add(FilteredSignalTerminalName, outWaveform);

            // Both response arrays hold DisplayBufferSize points regardless of how long the signal
            // is.
            var viewOptionsArray = new double[DisplayBufferSize];
            var viewArray = new double[DisplayBufferSize];
            double xDelta, xStart;
            // The same xStart and xDelta variables receive both out pairs, so the axis used
            // afterwards is the one written last.
            SafeNativeMethods.Filter(
                signal,
                numSamples,
                t0Seconds,
                deltaT,
                funcSelector,
                cutoffFrequency,
                highCutoffFrequency,
                order,
                ref reset,
                viewOptionsArray,
                DisplayBufferSize,
                out xStart,
                out xDelta,
                viewArray,
                DisplayBufferSize,
                out xStart,
                out xDelta);

            // viewArray becomes the magnitude response and viewOptionsArray the phase response.
            // Both use the same axis start and step.
            DynamicCluster outCluster = InitializeSpectrumCluster(xStart, xDelta, viewArray);
            DynamicCluster contOutCluster = InitializeSpectrumCluster(xStart, xDelta, viewOptionsArray);
            outputs.Add(MagnitudeResponseTerminalName, outCluster);
            outputs.Add(PhaseResponseTerminalName, contOutCluster);

            // One-sided spectrum length. For example, 1000 samples give 500 + 1 = 501 bins, and
            // 1001 samples also give 501.
            var specLength = numSamples / 2 + 1;
            var powerSpecFrequency = new double[specLength];
            var powerSpecUnfiltered = new double[specLength];
            var powerSpecFiltered = new double[specLength];
            var estimate = false;
            var showNeg = false;
            const int nskip = 0;
            const uint spectralType = 0;

            // Both spectra use spectral type 0, no skipped samples and the same flags, and share
            // one frequency buffer. The axis values that survive come from the filtered-signal
            // call.
            SafeNativeMethods.SpectrumMeasurements(
                signal,
                numSamples,
                t0Seconds,
                deltaT,
                spectralType,
                ref estimate,
                ref showNeg,
                nskip,
                powerSpecUnfiltered,
                specLength,
                powerSpecFrequency,
                specLength,
                out xStart,
                out xDelta);
            SafeNativeMethods.SpectrumMeasurements(
                filteredSignal,
                numSamples,
                t0Seconds,
                deltaT,
                spectralType,
                ref estimate,
                ref showNeg,
                nskip,
                powerSpecFiltered,
                specLength,
                powerSpecFrequency,
                specLength,
                out xStart,
                out xDelta);
            // A step for which IsSpecialValue is true is replaced by 1, so the spectrum clusters
            // always get a usable x step.
            xDelta = xDelta.IsSpecialValue() ? 1 : xDelta;

            var unfilteredSpectrum = InitializeSpectrumCluster(xStart, xDelta, powerSpecUnfiltered);
            var filteredSpectrum = InitializeSpectrumCluster(xStart, xDelta, powerSpecFiltered);

            outputs.Add(InputSignalSpectrumTerminalName, unfilteredSpectrum);
            outputs.Add(FilteredSignalSpectrumTerminalName, filteredSpectrum);
        }

        /// <summary>
        /// The reciprocal of the sample interval, or 0 with no signal. For example, a 0.0001 s
        /// interval gives 10000 Hz.
        /// </summary>
        private double SamplingFrequency => InputSignal == null
                                                ? 0
                                                : 1 / InputSignal.PrecisionTiming.SampleInterval.TotalSeconds;

        /// <summary>
        /// Half the sampling rate. It is 0 with no signal, so range checks against it are applied
        /// only when a signal exists.
        /// </summary>
        private double NyquistFrequency => SamplingFrequency / 2;

        /// <summary>
        /// The sampling rate divided by the larger of the sample count and 512. For example, at 10
        /// kHz, 1000 samples give 10 Hz, while 100 samples give 10000 / 512 ≈ 19.53 Hz.
        /// </summary>
        private double FrequencyResolution => InputSignal == null
                                                ? 0
                                                : 1 / InputSignal.PrecisionTiming.SampleInterval.TotalSeconds / Math.Max(InputSignal.SampleCount, DisplayBufferSize);

        /// <summary>
        /// Returns null for null input. Otherwise it keeps the axis start and step and maps each
        /// value to 20·log10, which turns 1 into 0 and 0 into negative infinity.
        /// </summary>
        private ICluster LinearToDouble(ICluster spectrum)
        {
            return spectrum == null
                   ? null
                   : InitializeSpectrumCluster(
                       (double)spectrum[0],
                       (double)spectrum[1],
                       ((double[])spectrum[2]).Select(d => 20 * Math.Log10(d)).ToArray());
        }

        /// <summary>
        /// Bisects the range [lowerRange, upperRange] for a frequency whose estimated order equals
        /// the configured order. It returns 0 when no such frequency is found.
        /// </summary>
        private double CalculateStopBandFrequency(
            double lowerRange,
            double upperRange,
            double startValue,
            bool isIncreasing,
            Func<double, int> orderEstimator)
        {
            // The target order is the order constant, unboxed as int, or 0 when no provider
            // exists.
            int initialOrder = PreviewProvider != null ? (int)PreviewProvider[OrderTerminalName] : 0;
            double stopbandFrequency;
            double freqResolution = FrequencyResolution;

            // The previous stopband is reused as the first guess only when it lies strictly inside
            // the range. Otherwise the search starts at the midpoint.
            stopbandFrequency = startValue <= lowerRange || startValue >= upperRange ? (lowerRange + upperRange) / 2 : startValue;
            // The search stops once the interval is no wider than one frequency-resolution step.
            // When the resolution is 0, the loop ends only on a match or through the collapse
            // check below.
            while (lowerRange + freqResolution < upperRange)
            {
                var currentOrder = orderEstimator(stopbandFrequency);

                // An exact match ends the search at once, so ties in estimated order return the
                // first frequency tried.
                if (currentOrder == initialOrder)
                {
                    return stopbandFrequency;
                }
                else if (isIncreasing ^ (currentOrder < initialOrder))
                {
                    // isIncreasing means the estimated order rises with frequency. With
                    // isIncreasing true, an order below the target moves lowerRange up. With
                    // isIncreasing false, the same case lands here and moves upperRange down.
                    upperRange = stopbandFrequency;
                }
                else
                {
                    lowerRange = stopbandFrequency;
                }

                stopbandFrequency = (lowerRange + upperRange) / 2;
                // Stops when the midpoint can no longer separate from a bound in floating point.
                if (stopbandFrequency <= lowerRange || stopbandFrequency >= upperRange)
                {
                    break;
                }
            }

            // 0 means the interval was exhausted without any estimate equal to the target order.
            return 0;
        }

        private double CalculateLowerStopBandFrequency()
        {
            // For lowpass filters the lower stopband lies above the cutoff and is searched as
            // decreasing. For the others it lies below the cutoff and is searched as increasing.
            var stopBandFrequency = CalculateStopBandFrequency(
                (double)LowerStopbandFrequencyRange.GetMinimum(),
                (double)LowerStopbandFrequencyRange.GetMaximum(),
                LowerStopbandFrequency,
                isIncreasing: !IsLowpassFilter,
                orderEstimator: CalculateOrderFromLowerFrequency);

            // A zero or negative result, which includes the no-match 0, falls back to the lower
            // cutoff.
            return stopBandFrequency > 0 ? stopBandFrequency : LowerCutoffFrequency;
        }

        private double CalculateHigherStopBandFrequency()
        {
            // The higher stopband range always starts at the higher cutoff, and its search always
            // treats the order as falling with frequency.
            var stopBandFrequency = CalculateStopBandFrequency(
                (double)HigherStopbandFrequencyRange.GetMinimum(),
                (double)HigherStopbandFrequencyRange.GetMaximum(),
                HigherStopbandFrequency,
                isIncreasing: false,
                orderEstimator: CalculateOrderFromHigherFrequency);

            // Falls back to the higher cutoff, which HigherStopbandFrequency's setter recognizes
            // and skips when writing the order back.
            return stopBandFrequency > 0 ? stopBandFrequency : HigherCutoffFrequency;
        }

        private int CalculateOrderFromLowerFrequency(double stopbandFrequency)
        {
            int order;
            // The candidate stands in for the lower stopband. The higher edge pair uses the
            // maximum of the higher stopband range.
            if (!IsBandstopFilter)
            {
                SafeNativeMethods.OrderEstimation(SamplingFrequency,
                                                    SelectedFunctionIndex,
                                                    LowerCutoffFrequency,
                                                    stopbandFrequency,
                                                    HigherCutoffFrequency,
                                                    (double)HigherStopbandFrequencyRange.GetMaximum(),
                                                    out order);
            }
            else
            {
                // For bandstop the candidate and the lower cutoff swap argument positions, as do
                // the upper range maximum and the higher cutoff.
                SafeNativeMethods.OrderEstimation(SamplingFrequency,
                                                    SelectedFunctionIndex,
                                                    stopbandFrequency,
                                                    LowerCutoffFrequency,
                                                    (double)HigherStopbandFrequencyRange.GetMaximum(),
                                                    HigherCutoffFrequency,
                                                    out order);
            }
            return order;
        }

        private int CalculateOrderFromHigherFrequency(double stopbandFrequency)
        {
            int order;
            // The candidate stands in for the higher stopband. The lower edge pair uses the
            // minimum of the lower stopband range.
            if (!IsBandstopFilter)
            {
                SafeNativeMethods.OrderEstimation(SamplingFrequency,
                                                    SelectedFunctionIndex,
                                                    LowerCutoffFrequency,
                                                    (double)LowerStopbandFrequencyRange.GetMinimum(),
                                                    HigherCutoffFrequency,
                                                    stopbandFrequency,
                                                    out order);
            }
            else
            {
                // For bandstop the lower range minimum comes before the lower cutoff, and the
                // candidate comes before the higher cutoff.
                SafeNativeMethods.OrderEstimation(SamplingFrequency,
                                                    SelectedFunctionIndex,
                                                    (double)LowerStopbandFrequencyRange.GetMinimum(),
                                                    LowerCutoffFrequency,
                                                    stopbandFrequency,
                                                    HigherCutoffFrequency,
                                                    out order);
            }
            return order;
        }

        /// <summary>
        /// True for both the single-channel and the multiple-channel bandpass and bandstop
        /// identifiers.
        /// </summary>
        private bool IsBandpassOrBandstopFilter => SelectedFunctionIdentifier == ButterworthBandpassFilterSingleChannelFunctionIdentifier
                                                        || SelectedFunctionIdentifier == ButterworthBandstopFilterSingleChannelFunctionIdentifier
                                                        || SelectedFunctionIdentifier == ButterworthBandpassFilterMultipleChannelFunctionIdentifier
                                                        || SelectedFunctionIdentifier == ButterworthBandstopFilterMultipleChannelFunctionIdentifier;

        /// <summary>
        /// True only for the two lowpass identifiers. It selects which side of the cutoff the lower
        /// stopband range lies on.
        /// </summary>
        private bool IsLowpassFilter => SelectedFunctionIdentifier == ButterworthLowpassFilterSingleChannelFunctionIdentifier
                                         || SelectedFunctionIdentifier == ButterworthLowpassFilterMultipleChannelFunctionIdentifier;

        /// <summary>
        /// Selects the argument order used in both order estimators.
        /// </summary>
        private bool IsBandstopFilter => SelectedFunctionIdentifier == ButterworthBandstopFilterSingleChannelFunctionIdentifier
                                         || SelectedFunctionIdentifier == ButterworthBandstopFilterMultipleChannelFunctionIdentifier;

        /// <summary>
        /// Codes passed as the function selector to the native Filter call and, through
        /// SelectedFunctionIndex, to OrderEstimation.
        /// </summary>
        private const ushort LowpassType = 0;
        private const ushort HighpassType = 1;
        private const ushort BandpassType = 2;
        private const ushort BandstopType = 3;

        /// <summary>
        /// Maps the selected identifier, single-channel or multiple-channel, to the same type code
        /// that Invoke uses.
        /// </summary>
        private uint SelectedFunctionIndex
        {
            get
            {
                if (SelectedFunctionIdentifier == ButterworthLowpassFilterSingleChannelFunctionIdentifier
                    || SelectedFunctionIdentifier == ButterworthLowpassFilterMultipleChannelFunctionIdentifier)
                {
                    return LowpassType;
                }

                if (SelectedFunctionIdentifier == ButterworthHighpassFilterSingleChannelFunctionIdentifier
                    || SelectedFunctionIdentifier == ButterworthHighpassFilterMultipleChannelFunctionIdentifier)
                {
                    return HighpassType;
                }

                if (SelectedFunctionIdentifier == ButterworthBandpassFilterSingleChannelFunctionIdentifier
                    || SelectedFunctionIdentifier == ButterworthBandpassFilterMultipleChannelFunctionIdentifier)
                {
                    return BandpassType;
                }

                if (SelectedFunctionIdentifier == ButterworthBandstopFilterSingleChannelFunctionIdentifier
                    || SelectedFunctionIdentifier == ButterworthBandstopFilterMultipleChannelFunctionIdentifier)
                {
                    return BandstopType;
                }
                // An unrecognized identifier yields 0, the same code as lowpass.
                return 0;
            }
        }
    }
}
