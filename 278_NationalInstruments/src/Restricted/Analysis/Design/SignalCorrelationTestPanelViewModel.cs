/*
 * Drives a test panel that computes the auto correlation of one signal or the cross correlation of
 * two. ModeSelections offers an auto mode with waveform and double array overloads, and a cross
 * mode with a waveform overload. Multiple-channel and 2D identifiers are mapped to these forms.
 * Two data terminals, x then y, hold the signals in the base class indexer, and a separate y ring
 * collection is filled from the second terminal. Invoke reads x (and y for cross), sizes the
 * output buffer to the full lag range, calls the native routine, and returns the correlation as a
 * waveform along with an error code.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using NationalInstruments.Analysis.Design;
using NationalInstruments.Analysis.Design.TestPanel.Resources;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.TestPanel.Design;
using Auto = NationalInstruments.Analysis.SourceModel.SignalCorrelationAutoSingleChannelNode;
using Cross = NationalInstruments.Analysis.SourceModel.SignalCorrelationCrossSingleChannelNode;

namespace NationalInstruments.Restricted.Analysis.Design
{
    /// <summary>
    /// View model of the signal correlation test panel: the auto correlation of the signal x (Rxx), or the cross
    /// correlation of x and y (Rxy), each signal chosen in its own ring.
    /// </summary>
    public class SignalCorrelationTestPanelViewModel : BaseAnalysisTestPanelViewModel
    {
        /// <summary>
        /// Identifiers of the palette functions. The multiple-channel and 2D ones appear only in
        /// the translation method.
        /// </summary>
        private static readonly string AutoSingleChannelFunctionIdentifier = PaletteElement.CreateQualifiedNameIdentifier(AnalysisMethodCallNames.SignalCorrelationAutoSingleChannel);
        private static readonly string AutoMultipleChannelFunctionIdentifier = PaletteElement.CreateQualifiedNameIdentifier(AnalysisMethodCallNames.SignalCorrelationAutoMultipleChannel);
        private static readonly string AutoDBLFunctionIdentifier = PaletteElement.CreateQualifiedNameIdentifier(AnalysisMethodCallNames.SignalCorrelationAutoDouble);
        private static readonly string Auto2DDBLFunctionIdentifier = PaletteElement.CreateQualifiedNameIdentifier(AnalysisMethodCallNames.SignalCorrelationAuto2DDouble);
        private static readonly string CrossSingleChannelFunctionIdentifier = PaletteElement.CreateQualifiedNameIdentifier(AnalysisMethodCallNames.SignalCorrelationCrossSingleChannel);
        private static readonly string CrossMultipleChannelFunctionIdentifier = PaletteElement.CreateQualifiedNameIdentifier(AnalysisMethodCallNames.SignalCorrelationCrossMultipleChannel);

        /// <summary>
        /// The mode tree is built once by ModeSelections and then returned on every later read.
        /// </summary>
        private TestPanelModeSelectionInfo _modeSelections;

        public SignalCorrelationTestPanelViewModel(PlatformVisual view, ICompositionHost testPanelHost) : base(view, testPanelHost)
        {
        }

        /// <summary>The items of the y ring (cross correlation's second signal).</summary>
        public Collection<SignalRingItem> SignalYItemsCollection { get; } = new Collection<SignalRingItem>();

        public override string TestPanelTitle => TPStrings.CORR_TestPanelTitle;

        /// <summary>Fills the y ring as <see cref="BaseAnalysisTestPanelViewModel.PopulateDropDownItems"/> fills the x ring.</summary>
        public void PopulateSignalYDropDownItems()
        {
            // ElementAt(1) runs the DataTerminalInfo iterator up to its second yield, so both
            // terminal infos are created anew and the y one is used. The property change is raised
            // only after the collection is filled.
            UpdateInputSignalOptions(SignalYItemsCollection, DataTerminalInfo.ElementAt(1));
            NotifyPropertyChanged(nameof(SignalYItemsCollection));
        }

        public override TestPanelModeSelectionInfo ModeSelections
        {
            get
            {
                if (_modeSelections == null)
                {
                    var modes = new TestPanelModeSelectionInfo(string.Empty, string.Empty);
                    // Auto lists two overloads, waveform and 1D double array, while cross lists
                    // only the waveform one.
                    var auto = new TestPanelModeSelectionInfo(TPStrings.CORR_AutoCorrelationModeCommandLabel, AutoSingleChannelFunctionIdentifier);
                    auto.AddOverload(new TestPanelOverloadSelectionInfo(AutoSingleChannelFunctionIdentifier, TPStrings.CORR_InputSignalTerminal, SolvaNia.DoubleAnalogWaveform));
                    auto.AddOverload(new TestPanelOverloadSelectionInfo(AutoDBLFunctionIdentifier, TPStrings.CORR_InputSignalTerminal, SolvaNia.DoubleArray1D));
                    modes.AddChild(auto);
                    var cross = new TestPanelModeSelectionInfo(TPStrings.CORR_CrossCorrelationModeCommandLabel, CrossSingleChannelFunctionIdentifier);
                    cross.AddOverload(new TestPanelOverloadSelectionInfo(CrossSingleChannelFunctionIdentifier, TPStrings.CORR_InputSignalTerminal, SolvaNia.DoubleAnalogWaveform));
                    modes.AddChild(cross);
                    _modeSelections = modes;
                }
                return _modeSelections;
            }
        }

        protected override string TranslateToEquivalentSingleChannelFunctionIdentifier(string selectedFunctionIdentifier)
        {
            // Auto multiple-channel maps to auto single-channel, auto 2D double maps to auto 1D
            // double, and cross multiple-channel maps to cross single-channel. Anything else
            // passes through unchanged.
            if (selectedFunctionIdentifier == AutoMultipleChannelFunctionIdentifier)
            {
                return AutoSingleChannelFunctionIdentifier;
            }
            if (selectedFunctionIdentifier == Auto2DDBLFunctionIdentifier)
            {
                return AutoDBLFunctionIdentifier;
            }
            return selectedFunctionIdentifier == CrossMultipleChannelFunctionIdentifier ? CrossSingleChannelFunctionIdentifier : selectedFunctionIdentifier;
        }

        /// <summary>The x signal, then the y signal (read by the cross correlation only).</summary>
        public override IEnumerable<IDataTerminalInfo> DataTerminalInfo
        {
            get
            {
                // The order matters, because PopulateSignalYDropDownItems takes the second entry
                // as the y terminal.
                yield return InitializeDataTerminalInfo(
                    TPStrings.CORR_CrossCorrelationDataMenuXInput,
                    signal => this[Cross.XTerminalName] = signal,
                    () => this[Cross.XTerminalName] as AnalogWaveform<double>);
                yield return InitializeDataTerminalInfo(
                    TPStrings.CORR_CrossCorrelationDataMenuYInput,
                    signal => this[Cross.YTerminalName] = signal,
                    () => this[Cross.YTerminalName] as AnalogWaveform<double>);
            }
        }

        /// <summary>Runs the auto or cross correlation through the analysis library; the result keeps x's sample interval.</summary>
        public override void Invoke(string viName, Dictionary<string, object> inputs, Dictionary<string, object> outputs)
        {
            // x is read in both modes. Normalization defaults to 0 when it is not wired.
            Samples(inputs, Cross.XTerminalName, out var x, out var xStart, out var xInterval);
            uint normalization = Convert.ToUInt32(Input(inputs, Cross.NormalizationTerminalName) ?? 0, CultureInfo.InvariantCulture);
            double[] correlation;
            int error;
            string outputName;
            // Only the cross single-channel identifier takes this branch. All other names,
            // including the auto double array identifier, run the auto correlation.
            if (viName == CrossSingleChannelFunctionIdentifier)
            {
                // y is read the same way as x. Its start and interval go to the native call but
                // not into the output timing.
                Samples(inputs, Cross.YTerminalName, out var y, out var yStart, out var yInterval);
                uint algorithm = Convert.ToUInt32(Input(inputs, Cross.AlgorithmTerminalName) ?? 0, CultureInfo.InvariantCulture);
                // Every lag at which the two signals overlap: N + M - 1 values.
                correlation = new double[Math.Max(x.Length + y.Length - 1, 0)];
                // The buffer length is passed along with the buffer. For 1000 x samples and 500 y
                // samples it holds 1499 values, and when both are empty Math.Max keeps it at 0
                // instead of -1.
                error = SafeNativeMethods.SignalCorrelationCross(x, x.Length, xStart, xInterval, y, y.Length, yStart, yInterval,
                    normalization, algorithm, correlation, correlation.Length);
                outputName = Cross.RxyTerminalName;
            }
            else
            {
                // Auto correlation spans lags -(N-1) to N-1, which is 2N-1 values. 1000 samples
                // give 1999, and an empty x gives 0.
                correlation = new double[Math.Max(2 * x.Length - 1, 0)];
                error = SafeNativeMethods.SignalCorrelationAuto(x, x.Length, xStart, xInterval, normalization, correlation, correlation.Length);
                outputName = Auto.RxxTerminalName;
            }

            // The output waveform gets x's sample interval and no start time argument, so its
            // timing gives only the spacing between lags.
            var result = AnalogWaveform<double>.FromArray1D(correlation);
            result.PrecisionTiming = PrecisionWaveformTiming.CreateWithRegularInterval(PrecisionTimeSpan.FromSeconds(xInterval));
            outputs.Add(outputName, result);
            // The error code is added after the result in both modes.
            outputs.Add(Cross.ErrorOutTerminalName, error);
        }

        /// <summary>
        /// A missing key gives null, which each caller replaces with its own default.
        /// </summary>
        private static object Input(Dictionary<string, object> inputs, string name) => inputs.TryGetValue(name, out var value) ? value : null;

        /// <summary>A terminal's samples with the start time and interval of its waveform (0 and 1 for a plain array).</summary>
        private static void Samples(Dictionary<string, object> inputs, string name, out double[] samples, out double start, out double interval)
        {
            // These defaults stay in place for plain arrays and for missing inputs. The start
            // stays 0 even for a waveform, because its own start time is not read.
            start = 0;
            interval = 1;
            if (Input(inputs, name) is AnalogWaveform<double> waveform)
            {
                samples = waveform.GetRawData();
                interval = waveform.PrecisionTiming.SampleInterval.TotalSeconds;
            }
            else
            {
                // A missing or non-array value gives an empty array rather than null, so such an
                // input has length 0 in Invoke.
                samples = Input(inputs, name) as double[] ?? new double[0];
            }
        }
    }
}
