/*
 * Feeds the FFT spectrum test panel: the panel offers a waveform overload and a 1D array overload,
 * and maps the multiple-channel and 2D array identifiers onto those two. The graph menus toggle
 * fields of the "view" cluster by writing a changed copy back through the terminal indexer, and
 * they flip the two auto scaling flags, whose setters notify the graphs. Invoke reads each
 * terminal from the inputs dictionary, gives missing ones fixed defaults, runs the native
 * continuous FFT into buffers sized for a one-sided spectrum, and adds five results to the
 * outputs.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using NationalInstruments.Analysis.Design;
using NationalInstruments.Analysis.Design.TestPanel.Resources;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.TestPanel.Design;
using Fft = NationalInstruments.Analysis.SourceModel.FFTSpectrumMagPhaseContinuousSingleChannelNode;

namespace NationalInstruments.Restricted.Analysis.Design
{
    /// <summary>
    /// View model of the FFT spectrum (magnitude and phase) test panel: the input signal, its magnitude and phase
    /// spectra, and the spectrum view options (dB, unwrapped phase, degrees) that go into the node's "view" terminal.
    /// </summary>
    public class FFTSpectrumTestPanelViewModel : BaseAnalysisTestPanelViewModel
    {
        /// <summary>
        /// Four overload identifiers: only the single-channel and 1D array ones are offered in
        /// ModeSelections, and the other two exist only so
        /// TranslateToEquivalentSingleChannelFunctionIdentifier can recognise them.
        /// </summary>
        private static readonly string SingleChannelFunctionIdentifier = PaletteElement.CreateQualifiedNameIdentifier(AnalysisMethodCallNames.FFTSpectrumMagPhaseContinuousSingleChannel);
        private static readonly string MultipleChannelFunctionIdentifier = PaletteElement.CreateQualifiedNameIdentifier(AnalysisMethodCallNames.FFTSpectrumMagPhaseContinuousMultipleChannel);
        private static readonly string DBLArrayFunctionIdentifier = PaletteElement.CreateQualifiedNameIdentifier(AnalysisMethodCallNames.FFTSpectrumMagPhaseContinuousDBLArray);
        private static readonly string DBL2DArrayFunctionIdentifier = PaletteElement.CreateQualifiedNameIdentifier(AnalysisMethodCallNames.FFTSpectrumMagPhaseContinuous2DDBLArray);

        // The fields of the "view" cluster, in the order of its type (TypedefsForAnalysisNodes.MeasurementView).
        private const int DecibelOnField = 0;
        private const int UnwrapPhaseField = 1;
        private const int ConvertToDegreeField = 2;

        /// <summary>
        /// Built on the first read of ModeSelections and kept for the life of the view model.
        /// </summary>
        private TestPanelModeSelectionInfo _modeSelections;
        /// <summary>
        /// Both graphs start auto scaling, so the matching events fire only after a flag is later
        /// set to true again.
        /// </summary>
        private bool _isMagnitudeAutoScaling = true;
        private bool _isPhaseAutoScaling = true;

        /// <summary>
        /// Filled on first access by the menu properties, so the page gets the same command objects
        /// on every read.
        /// </summary>
        private List<ShellRelayCommand> _spectralMagnitudeDropDownCommands;
        private List<ShellRelayCommand> _spectralPhaseDropDownCommands;

        public FFTSpectrumTestPanelViewModel(PlatformVisual view, ICompositionHost testPanelHost) : base(view, testPanelHost)
        {
        }

        /// <summary>
        /// Raised only by the setter when its flag is set to true; turning auto scaling off raises
        /// nothing.
        /// </summary>
        public event EventHandler MagnitudeGraphAutoScalingPropertyChanged;
        public event EventHandler PhaseGraphAutoScalingPropertyChanged;

        /// <summary>The magnitude graph's menu: dB on (the "view" terminal) and auto scaling; made when the page first asks.</summary>
        public IList<ShellRelayCommand> SpectralMagnitudeDropDownCommands => _spectralMagnitudeDropDownCommands ?? (_spectralMagnitudeDropDownCommands = new List<ShellRelayCommand>
        {
            ViewToggleCommand(TPStrings.SM_DecibleOn, DecibelOnField),
            AutoScalingCommand(() => IsMagnitudeAutoScaling, value => IsMagnitudeAutoScaling = value)
        });

        /// <summary>The phase graph's menu: unwrap phase and degrees (the "view" terminal) and auto scaling.</summary>
        public IList<ShellRelayCommand> SpectralPhaseDropDownCommands => _spectralPhaseDropDownCommands ?? (_spectralPhaseDropDownCommands = new List<ShellRelayCommand>
        {
            ViewToggleCommand(TPStrings.SM_UnwrapPhaseLabel, UnwrapPhaseField),
            ViewToggleCommand(TPStrings.SM_ConvertToDegreeLabel, ConvertToDegreeField),
            AutoScalingCommand(() => IsPhaseAutoScaling, value => IsPhaseAutoScaling = value)
        });

        /// <summary>
        /// The setter has no equality check, so setting true while already true still notifies and
        /// raises the rescale event again.
        /// </summary>
        public bool IsMagnitudeAutoScaling
        {
            get { return _isMagnitudeAutoScaling; }
            set
            {
                _isMagnitudeAutoScaling = value;
                NotifyPropertyChanged(nameof(IsMagnitudeAutoScaling));
                // As on the filter panel, the graph rescales once when auto scaling turns on.
                if (value)
                {
                    MagnitudeGraphAutoScalingPropertyChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public bool IsPhaseAutoScaling
        {
            get { return _isPhaseAutoScaling; }
            set
            {
                _isPhaseAutoScaling = value;
                NotifyPropertyChanged(nameof(IsPhaseAutoScaling));
                if (value)
                {
                    PhaseGraphAutoScalingPropertyChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>Whether the "view" terminal's field is set (false while the panel has no view value).</summary>
        public bool IsViewOptionSet(int field) => this[Fft.ViewTerminalName] is ICluster view && (bool)view[field];

        /// <summary>Sets one field of the "view" terminal; the cluster is copied so the indexer sees a new value.</summary>
        public void SetViewOption(int field, bool value)
        {
            // When the terminal holds no cluster the call does nothing, so a menu toggle before
            // the panel has a view value leaves everything unchanged.
            if (this[Fft.ViewTerminalName] is ICluster view)
            {
                // The cluster must also implement IDeepCopyData, or this cast throws
                // InvalidCastException.
                var copy = (ICluster)((IDeepCopyData)view).DeepCopy();
                copy[field] = value;
                this[Fft.ViewTerminalName] = copy;
            }
        }

        public override string TestPanelTitle => TPStrings.SM_TestPanelTitle;

        public override TestPanelModeSelectionInfo ModeSelections
        {
            get
            {
                // Built once; the list of overloads never changes after the first call.
                if (_modeSelections == null)
                {
                    var modes = new TestPanelModeSelectionInfo(string.Empty, string.Empty);
                    // Both overloads read their signal from the same input terminal name and
                    // differ only in data type: a double analog waveform or a 1D double array.
                    modes.AddOverload(new TestPanelOverloadSelectionInfo(SingleChannelFunctionIdentifier, TPStrings.SM_InputSignalTerminalName, SolvaNia.DoubleAnalogWaveform));
                    modes.AddOverload(new TestPanelOverloadSelectionInfo(DBLArrayFunctionIdentifier, TPStrings.SM_InputSignalTerminalName, SolvaNia.DoubleArray1D));
                    _modeSelections = modes;
                }
                return _modeSelections;
            }
        }

        /// <summary>
        /// For example, the multiple-channel identifier gives the single-channel one and the 2D
        /// array identifier gives the 1D array one. Any other value, the offered identifiers
        /// included, comes back unchanged.
        /// </summary>
        protected override string TranslateToEquivalentSingleChannelFunctionIdentifier(string selectedFunctionIdentifier)
        {
            if (selectedFunctionIdentifier == MultipleChannelFunctionIdentifier)
            {
                return SingleChannelFunctionIdentifier;
            }
            return selectedFunctionIdentifier == DBL2DArrayFunctionIdentifier ? DBLArrayFunctionIdentifier : selectedFunctionIdentifier;
        }

        public override IEnumerable<IDataTerminalInfo> DataTerminalInfo
        {
            get
            {
                // The getter yields a signal only when the terminal holds a double waveform, so an
                // array input reads back as null here.
                yield return InitializeDataTerminalInfo(
                    TPStrings.SM_InputMenuTitle,
                    signal => this[Fft.SignalTerminalName] = signal,
                    () => this[Fft.SignalTerminalName] as AnalogWaveform<double>);
            }
        }

        /// <summary>Runs the continuous FFT spectrum of the input through the analysis library.</summary>
        public override void Invoke(string viName, Dictionary<string, object> inputs, Dictionary<string, object> outputs)
        {
            double[] signal;
            // An array input has no timing, so it is treated as samples 1 s apart from time 0. A
            // waveform sets only the interval, and the start time stays 0.
            double startTime = 0, timeInterval = 1;
            if (Input(inputs, Fft.SignalTerminalName) is AnalogWaveform<double> waveform)
            {
                // The interval comes from the waveform's precision timing, so a waveform sampled
                // at 1 kHz gives 0.001 s.
                signal = waveform.GetRawData();
                timeInterval = waveform.PrecisionTiming.SampleInterval.TotalSeconds;
            }
            else
            {
                // A missing terminal or one of another type gives an empty signal, which still
                // yields a one-bin buffer below.
                signal = Input(inputs, Fft.SignalTerminalName) as double[] ?? new double[0];
            }
            // With no view cluster, all three options are false; otherwise each is read by its
            // field position and must hold a bool for the cast.
            var view = inputs.TryGetValue(Fft.ViewTerminalName, out var viewValue) ? viewValue as ICluster : null;
            bool decibelOn = view != null && (bool)view[DecibelOnField];
            bool unwrapPhase = view != null && (bool)view[UnwrapPhaseField];
            bool convertToDegree = view != null && (bool)view[ConvertToDegreeField];
            var averaging = inputs.TryGetValue(Fft.AveragingParametersTerminalName, out var averagingValue) ? averagingValue as ICluster : null;
            // The averaging cluster is read by position: mode, weighting, count. Without it, both
            // modes are 0 and a single average is used.
            ushort averagingMode = averaging != null ? Convert.ToUInt16(averaging[0], CultureInfo.InvariantCulture) : (ushort)0;
            ushort weightingMode = averaging != null ? Convert.ToUInt16(averaging[1], CultureInfo.InvariantCulture) : (ushort)0;
            ushort numberOfAverages = averaging != null ? Convert.ToUInt16(averaging[2], CultureInfo.InvariantCulture) : (ushort)1;
            // The boxed defaults let Convert handle a missing terminal the same way as a wired
            // one.
            uint windowType = Convert.ToUInt32(Input(inputs, Fft.WindowTypeTerminalName) ?? 0, CultureInfo.InvariantCulture);
            double windowParameter = Convert.ToDouble(Input(inputs, Fft.WindowParameterTerminalName) ?? 0.0, CultureInfo.InvariantCulture);
            bool restartAveraging = Convert.ToBoolean(Input(inputs, Fft.RestartAveragingTerminalName) ?? false, CultureInfo.InvariantCulture);

            // A real signal's one-sided spectrum has N/2 + 1 bins.
            var length = signal.Length / 2 + 1;
            // The integer division in length gives 1024 samples → 513 bins and 1025 samples → 513
            // bins as well. Both buffers are sized alike because magnitude and phase share one
            // frequency axis.
            var magnitude = new double[length];
            var phase = new double[length];
            // The buffers are passed with their lengths for the native call to fill. Start
            // frequency, frequency interval, the averaging flag and the completed count come back
            // as out values, and the returned status goes to the error output instead of being
            // thrown.
            int error = SafeNativeMethods.FFTSpectrumMagPhaseContinuous(
                signal, signal.Length, startTime, timeInterval, windowType, windowParameter,
                ref decibelOn, ref unwrapPhase, ref convertToDegree, averagingMode, weightingMode, numberOfAverages,
                ref restartAveraging, out var averagingDone, magnitude, length, out var startFrequency, out var frequencyInterval,
                phase, length, out var averagesCompleted);

            // Dictionary.Add throws if the outputs already hold any of these names, so the
            // dictionary is expected to arrive without them.
            outputs.Add(Fft.MagnitudeTerminalName, InitializeSpectrumCluster(startFrequency, frequencyInterval, magnitude));
            outputs.Add(Fft.PhaseTerminalName, InitializeSpectrumCluster(startFrequency, frequencyInterval, phase));
            outputs.Add(Fft.AveragingDoneTerminalName, averagingDone);
            outputs.Add(Fft.AveragesCompletedTerminalName, averagesCompleted);
            outputs.Add(Fft.ErrorOutTerminalName, error);
        }

        /// <summary>
        /// Yields null for an absent terminal so callers can supply defaults with ??.
        /// </summary>
        private static object Input(Dictionary<string, object> inputs, string name) => inputs.TryGetValue(name, out var value) ? value : null;

        /// <summary>
        /// The first delegate flips the field through SetViewOption. The second, which returns
        /// true, sets IsChecked to the field's current value when the command's visual is a
        /// ShellCheckBox.
        /// </summary>
        private ShellRelayCommand ViewToggleCommand(string label, int field) =>
            new ShellRelayCommand(
                (parameter, host, site) => SetViewOption(field, !IsViewOptionSet(field)),
                (parameter, host, site) =>
                {
                    if (parameter.AssociatedVisual is ShellCheckBox checkBox)
                    {
                        checkBox.IsChecked = IsViewOptionSet(field);
                    }
                    return true;
                })
            {
                LabelTitle = label,
                UIType = "checkBox"
            };

        /// <summary>
        /// Works like ViewToggleCommand but reaches its state through the closures. The setter
        /// given goes through the property, so its notification and rescale event still happen.
        /// </summary>
        private static ShellRelayCommand AutoScalingCommand(Func<bool> get, Action<bool> set) =>
            new ShellRelayCommand(
                (parameter, host, site) => set(!get()),
                (parameter, host, site) =>
                {
                    if (parameter.AssociatedVisual is ShellCheckBox checkBox)
                    {
                        checkBox.IsChecked = get();
                    }
                    return true;
                })
            {
                LabelTitle = TPStrings.Graph_AutoScalingLabel,
                UIType = "checkBox"
            };
    }
}
