/*
 * Drives a test panel that measures either one pulse or one edge of a signal. ModeSelections
 * offers a pulse mode and a transition mode, each with a single overload taking a double analog
 * waveform. Multiple-channel identifiers are mapped to their single-channel forms, so the panel
 * treats them alike. The one data terminal writes and reads the signal through the base class
 * indexer, under the pulse node's signal terminal name. Invoke reads the signal and settings from
 * the inputs dictionary, uses zeros for anything missing, calls the native pulse or transition
 * routine chosen by the function identifier, and adds the measured values and an error code to the
 * outputs dictionary.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using NationalInstruments.Analysis.Design;
using NationalInstruments.Analysis.Design.TestPanel.Resources;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.TestPanel.Design;
using Pulse = NationalInstruments.Analysis.SourceModel.PulseMeasurementsSingleChannelNode;
using Transition = NationalInstruments.Analysis.SourceModel.TransitionMeasurementsSingleChannelNode;

namespace NationalInstruments.Restricted.Analysis.Design
{
    /// <summary>
    /// View model of the pulse and transition measurements test panel: the pulse mode measures the period, duration
    /// and duty cycle of a pulse of the signal, the transition mode the slope, duration and over/undershoots of an edge.
    /// </summary>
    public class PulseTimeAndTransitionMeasurementsTestPanelViewModel : BaseAnalysisTestPanelViewModel
    {
        /// <summary>
        /// Qualified identifiers of the palette functions. The multiple-channel ones are compared
        /// only in TranslateToEquivalentSingleChannelFunctionIdentifier. The single-channel ones
        /// label the modes and overloads, and the transition one also picks the branch in Invoke.
        /// </summary>
        private static readonly string PulseSingleChannelFunctionIdentifier = PaletteElement.CreateQualifiedNameIdentifier(AnalysisMethodCallNames.PulseMeasurementsSingleChannel);
        private static readonly string PulseMultipleChannelFunctionIdentifier = PaletteElement.CreateQualifiedNameIdentifier(AnalysisMethodCallNames.PulseMeasurementsMultipleChannel);
        private static readonly string TransitionSingleChannelFunctionIdentifier = PaletteElement.CreateQualifiedNameIdentifier(AnalysisMethodCallNames.TransitionMeasurementsSingleChannel);
        private static readonly string TransitionMultipleChannelFunctionIdentifier = PaletteElement.CreateQualifiedNameIdentifier(AnalysisMethodCallNames.TransitionMeasurementsMultipleChannel);

        /// <summary>
        /// Built on the first read of ModeSelections and reused afterwards, so later reads get the
        /// same tree instance.
        /// </summary>
        private TestPanelModeSelectionInfo _modeSelections;

        public PulseTimeAndTransitionMeasurementsTestPanelViewModel(PlatformVisual view, ICompositionHost testPanelHost) : base(view, testPanelHost)
        {
        }

        public override string TestPanelTitle => TPStrings.PTM_TestPanelTitle;

        public override TestPanelModeSelectionInfo ModeSelections
        {
            get
            {
                if (_modeSelections == null)
                {
                    // The root has an empty label and identifier and only groups its two children,
                    // pulse first and transition second.
                    var modes = new TestPanelModeSelectionInfo(string.Empty, string.Empty);
                    var pulse = new TestPanelModeSelectionInfo(TPStrings.PTM_PulseModeCommandLabel, PulseSingleChannelFunctionIdentifier);
                    pulse.AddOverload(new TestPanelOverloadSelectionInfo(PulseSingleChannelFunctionIdentifier, TPStrings.PTM_InputSignalElementName, SolvaNia.DoubleAnalogWaveform));
                    modes.AddChild(pulse);
                    var transition = new TestPanelModeSelectionInfo(TPStrings.PTM_TransitionModeCommandLabel, TransitionSingleChannelFunctionIdentifier);
                    transition.AddOverload(new TestPanelOverloadSelectionInfo(TransitionSingleChannelFunctionIdentifier, TPStrings.PTM_InputSignalElementName, SolvaNia.DoubleAnalogWaveform));
                    modes.AddChild(transition);
                    _modeSelections = modes;
                }
                return _modeSelections;
            }
        }

        protected override string TranslateToEquivalentSingleChannelFunctionIdentifier(string selectedFunctionIdentifier)
        {
            // Both multiple-channel variants map to their single-channel identifier. Any other
            // identifier, including an unknown one, is returned unchanged.
            if (selectedFunctionIdentifier == PulseMultipleChannelFunctionIdentifier)
            {
                return PulseSingleChannelFunctionIdentifier;
            }
            return selectedFunctionIdentifier == TransitionMultipleChannelFunctionIdentifier ? TransitionSingleChannelFunctionIdentifier : selectedFunctionIdentifier;
        }

        public override IEnumerable<IDataTerminalInfo> DataTerminalInfo
        {
            get
            {
                // There is only one terminal. Its getter yields null when the stored value is not
                // a double analog waveform, for example when it is a plain double array.
                yield return InitializeDataTerminalInfo(
                    TPStrings.PTM_DataMenuTitle,
                    signal => this[Pulse.SignalTerminalName] = signal,
                    () => this[Pulse.SignalTerminalName] as AnalogWaveform<double>);
            }
        }

        /// <summary>Measures the selected pulse or edge through the analysis library, with the node's reference and state level settings.</summary>
        public override void Invoke(string viName, Dictionary<string, object> inputs, Dictionary<string, object> outputs)
        {
            double[] signal;
            // Default timing is a start of 0 and an interval of 1 second per sample. startTime is
            // never changed afterwards, so even a waveform input is measured as if it began at
            // time 0; only its sample interval is taken.
            double startTime = 0, timeInterval = 1;
            if (Input(inputs, Pulse.SignalTerminalName) is AnalogWaveform<double> waveform)
            {
                signal = waveform.GetRawData();
                timeInterval = waveform.PrecisionTiming.SampleInterval.TotalSeconds;
            }
            else
            {
                // For a non-waveform input, a double array is used as it is. A missing or
                // other-typed value becomes an empty array, which is still passed to the native
                // routine with length 0.
                signal = Input(inputs, Pulse.SignalTerminalName) as double[] ?? new double[0];
            }
            // Each missing scalar becomes 0. Convert with the invariant culture also accepts
            // numeric strings such as "1". It throws OverflowException for a value outside the
            // target range, for example 70000 for a ushort.
            ushort polarity = Convert.ToUInt16(Input(inputs, Pulse.PolarityTerminalName) ?? 0, CultureInfo.InvariantCulture);
            // The reference levels (high, mid, low, units) and the state levels (method, histogram size, histogram method, reserved), in their types' field order.
            var referenceLevels = Input(inputs, Pulse.ReferenceLevelsSettingsTerminalName) as ICluster;
            var stateLevels = Input(inputs, Pulse.StateLevelsSettingsTerminalName) as ICluster;
            // Field returns null when the cluster is absent, so a missing settings cluster leaves
            // every level and state setting at 0.
            double high = Convert.ToDouble(Field(referenceLevels, 0) ?? 0.0, CultureInfo.InvariantCulture);
            double mid = Convert.ToDouble(Field(referenceLevels, 1) ?? 0.0, CultureInfo.InvariantCulture);
            double low = Convert.ToDouble(Field(referenceLevels, 2) ?? 0.0, CultureInfo.InvariantCulture);
            ushort units = Convert.ToUInt16(Field(referenceLevels, 3) ?? 0, CultureInfo.InvariantCulture);
            uint method = Convert.ToUInt32(Field(stateLevels, 0) ?? 0, CultureInfo.InvariantCulture);
            int histogramSize = Convert.ToInt32(Field(stateLevels, 1) ?? 0, CultureInfo.InvariantCulture);
            ushort histogramMethod = Convert.ToUInt16(Field(stateLevels, 2) ?? 0, CultureInfo.InvariantCulture);
            double reserved = Convert.ToDouble(Field(stateLevels, 3) ?? 0.0, CultureInfo.InvariantCulture);

            int error;
            double highOut, midOut, lowOut;
            ushort unitsOut;
            // Only the transition single-channel identifier selects the edge branch. Every other
            // name, including the pulse identifier, runs the pulse measurement.
            if (viName == TransitionSingleChannelFunctionIdentifier)
            {
                int edgeNumber = Convert.ToInt32(Input(inputs, Transition.EdgeNumberTerminalName) ?? 0, CultureInfo.InvariantCulture);
                // The native call fills in the six edge measurements, the edge's start and end
                // times, and the reference levels it used. Those levels come back separately from
                // the ones passed in.
                error = SafeNativeMethods.TransitionMeasurements(signal, signal.Length, startTime, timeInterval, polarity, edgeNumber,
                    high, mid, low, units, method, histogramSize, histogramMethod, reserved,
                    out var slope, out var duration, out var preUndershoot, out var preOvershoot, out var postUndershoot, out var postOvershoot,
                    out var startTransition, out var endTransition, out highOut, out midOut, out lowOut, out unitsOut);
                // Dictionary.Add throws if a key is already present, so the outputs dictionary
                // must not already hold these terminal names.
                outputs.Add(Transition.SlopeTerminalName, slope);
                outputs.Add(Transition.TransitionDurationTerminalName, duration);
                outputs.Add(Transition.PreTransitionUndershootTerminalName, preUndershoot);
                outputs.Add(Transition.PreTransitionOvershootTerminalName, preOvershoot);
                outputs.Add(Transition.PostTransitionUndershootTerminalName, postUndershoot);
                outputs.Add(Transition.PostTransitionOvershootTerminalName, postOvershoot);
                // The measurement info cluster bundles the edge start and end times with a nested
                // reference level cluster built by ReferenceLevels.
                outputs.Add(Transition.MeasurementInfoTerminalName, new DynamicCluster(new[] { "start time", "end time", "ref levels" },
                    new object[] { startTransition, endTransition, ReferenceLevels(highOut, midOut, lowOut, unitsOut) }));
            }
            else
            {
                // pulseNumber defaults to 0 when it is not wired.
                int pulseNumber = Convert.ToInt32(Input(inputs, Pulse.PulseNumberTerminalName) ?? 0, CultureInfo.InvariantCulture);
                error = SafeNativeMethods.PulseMeasurements(signal, signal.Length, startTime, timeInterval, polarity, pulseNumber,
                    high, mid, low, units, method, histogramSize, histogramMethod, reserved,
                    out var period, out var pulseDuration, out var dutyCycle, out var pulseCenter, out highOut, out midOut, out lowOut, out unitsOut);
                outputs.Add(Pulse.PeriodTerminalName, period);
                outputs.Add(Pulse.PulseDurationTerminalName, pulseDuration);
                outputs.Add(Pulse.DutyCycleTerminalName, dutyCycle);
                outputs.Add(Pulse.MeasurementInfoTerminalName, new DynamicCluster(new[] { "pulse center", "ref levels" },
                    new object[] { pulseCenter, ReferenceLevels(highOut, midOut, lowOut, unitsOut) }));
            }
            // The native error code is reported in both modes. It is added after the results,
            // which are output whatever its value.
            outputs.Add(Pulse.ErrorOutTerminalName, error);
        }

        /// <summary>
        /// The field names and their order (high, mid, low, units) follow the reference level
        /// fields read from index 0 to 3 near the start of Invoke.
        /// </summary>
        private static DynamicCluster ReferenceLevels(double high, double mid, double low, ushort units) =>
            new DynamicCluster(new[] { "high ref level", "mid ref level", "low ref level", "ref units" }, new object[] { high, mid, low, units });

        /// <summary>
        /// A missing key gives null, which each caller replaces with its own default.
        /// </summary>
        private static object Input(Dictionary<string, object> inputs, string name) => inputs.TryGetValue(name, out var value) ? value : null;

        private static object Field(ICluster cluster, int index) => cluster?[index];
    }
}
