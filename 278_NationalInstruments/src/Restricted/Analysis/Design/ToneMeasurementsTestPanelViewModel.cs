/*
 * Runs a tone-measurement test panel: an analog input waveform is passed to native single-tone or
 * multiple-tone measurement routines, and the results are shown on a time-domain graph, a
 * frequency-domain graph and a result list. Control flows from property changes into
 * HandlePropertyChanged, which writes terminal values and cursor state. Invoke receives the
 * terminal values as inputs, calls the native routines, fills the outputs dictionary, and stores
 * the extracted spectrum and highlight cluster on the view model. Terminal values are shared with
 * the framework through the inherited indexer and PreviewProvider. The frequency cursors are a
 * view over the center-frequency and frequency-width terminals, not separate state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Windows.Controls.Primitives;
using static NationalInstruments.Analysis.Design.SafeNativeMethods;
using NationalInstruments.Analysis.Design.TestPanel.Resources;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.TestPanel.Design;
using NationalInstruments.Core;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.Analysis.Design
{
    internal sealed class ToneMeasurementsTestPanelViewModel : BaseAnalysisTestPanelViewModel
    {
        #region Private Fields

        // contains the list of measurement results
        private ObservableCollection<ToneMeasurementsResultElement> _measurementResultList;
        /// <summary>
        /// Holds -1 while no row is selected; Invoke sets it to 0 when a multiple-tone run finds
        /// tones and nothing was selected yet.
        /// </summary>
        private int _measurementResultListSelectedRowIndex = -1;
        private ToneMeasurementsResultElement _selectedMeasurementResultElement;

        /// <summary>
        /// These four identifiers are compared with SelectedFunctionIdentifier and with the viName
        /// passed to Invoke to choose single-tone or multiple-tone behaviour.
        /// TranslateToEquivalentSingleChannelFunctionIdentifier maps the multiple-channel pair back
        /// to the single-channel pair, and only the single-channel pair are offered as panel modes
        /// in ModeSelections.
        /// </summary>
        private static readonly string SingleToneSingleChannelFunctionIdentifier = PaletteElement.CreateQualifiedNameIdentifier(AnalysisMethodCallNames.ToneMeasurementsSingleToneSingleChannel);
        private static readonly string SingleToneMultipleChannelFunctionIdentifier = PaletteElement.CreateQualifiedNameIdentifier(AnalysisMethodCallNames.ToneMeasurementsSingleToneMultipleChannel);
        private static readonly string MultipleToneSingleChannelFunctionIdentifier = PaletteElement.CreateQualifiedNameIdentifier(AnalysisMethodCallNames.ToneMeasurementsMultipleToneSingleChannel);
        private static readonly string MultipleToneMultipleChannelFunctionIdentifier = PaletteElement.CreateQualifiedNameIdentifier(AnalysisMethodCallNames.ToneMeasurementsMultipleToneMultipleChannel);
        /// <summary>
        /// Invoke adds the input spectrum to its outputs under this key. HandlePropertyChanged
        /// reacts to a change with the same name by reading the value back through the indexer and
        /// copying it into InputSignalSpectrum.
        /// </summary>
        private const string InputSignalSpectrumOutputName = "InputSignalSpectrumOutput";

        /// <summary>
        /// Cleared in HandlePropertyChanged whenever InputSignal changes, and set by Invoke once it
        /// has computed the input spectrum. Because of this, the input spectrum is computed once
        /// per input signal and not again when only the tone parameters change between runs.
        /// </summary>
        private bool _isInputSignalSpectrumUpdated;

        /// <summary>
        /// These strings serve as keys into PreviewProvider, the inherited indexer, and the Invoke
        /// input and output dictionaries. Several of them also appear as property names in the
        /// HandlePropertyChanged switch, so each one must match the terminal name exactly.
        /// </summary>
        internal const string CenterFrequencyTerminalName = "center frequency";
        internal const string FrequencyWidthTerminalName = "frequency width";
        internal const string MaxNumberOfTonesTerminalName = "max number of tones";
        internal const string SortingTerminalName = "sorting";
        const string ThresholdTerminalName = "threshold";
        const string SignalTerminalName = "signal";
        const string AmplitudeTerminalName = "amplitude";
        const string FrequencyTerminalName = "frequency";
        const string PhaseTerminalName = "phase";
        const string ExportedSignalTerminalName = "exported signal";

        #endregion

        #region Public Properties

        public AnalogWaveform<double> InputSignal
        {
            get
            {
                return _inputSignal;
            }
            set
            {
                // TimeDomainSignals is built from InputSignal, so both notifications are raised.
                // HandlePropertyChanged then pushes the new signal into the signal terminal and
                // resets the cursors.
                _inputSignal = value;
                NotifyPropertyChanged("InputSignal");
                NotifyPropertyChanged("TimeDomainSignals");
            }
        }

        public AnalogWaveform<double> ExtractedSignal
        {
            get
            {
                // Reads the exported signal terminal through the inherited indexer. The value is
                // null until a run has written a waveform under that name, and TimeDomainSignals
                // depends on that null.
                return (AnalogWaveform<double>)this[ExportedSignalTerminalName];
            }
        }

        public AnalogWaveform<double>[] TimeDomainSignals
        {
            get
            {
                // The input waveform is always the first plot; the extracted waveform is added as
                // the second plot only after a run has produced it.
                return ExtractedSignal != null ?
                    new AnalogWaveform<double>[] { InputSignal, ExtractedSignal } :
                    new AnalogWaveform<double>[] { InputSignal };
            }
        }

        public ICluster InputSignalSpectrum
        {
            get
            {
                return _inputSignalSpectrum;
            }
            set
            {
                // FrequencyDomainSignals yields this spectrum as its first cluster, so both
                // notifications are raised.
                _inputSignalSpectrum = value;
                NotifyPropertyChanged("InputSignalSpectrum");
                NotifyPropertyChanged("FrequencyDomainSignals");
            }
        }

        /// <summary>
        /// A plain property with no change notification. Invoke assigns it on every run, and the
        /// graphs learn of the new value through the ExportedSignalTerminalName case in
        /// HandlePropertyChanged. HandlePropertyChanged and Invoke read index 0 as the start
        /// frequency, index 1 as the bin width and index 2 as the amplitude array.
        /// </summary>
        public ICluster ExtractedSignalSpectrum { get; set; }

        public ICluster HighlightSignal
        {
            get
            {
                return _highlightSignal;
            }
            set
            {
                _highlightSignal = value;
                NotifyPropertyChanged("HighlightSignal");
                NotifyPropertyChanged("FrequencyDomainSignals");
            }
        }

        public IEnumerable<ICluster> FrequencyDomainSignals
        {
            get
            {
                // An empty spectrum with start 0 and bin width 0.5 stands in for any cluster that
                // is still null. The graph therefore always gets a fixed plot count: two plots in
                // single-tone mode and three in multiple-tone mode.
                yield return InputSignalSpectrum ?? InitializeSpectrumCluster(0, 0.5, new double[] { });
                yield return ExtractedSignalSpectrum ?? InitializeSpectrumCluster(0, 0.5, new double[] { });
                // the last waveform cluster is highlight selected tone in the measurement list
                if (IsMultipleToneMeasurements)
                {
                    // The third plot carries a single nonzero bin at the tone selected in the
                    // result list. It exists only in multiple-tone mode, where a result list is
                    // built.
                    yield return HighlightSignal ?? InitializeSpectrumCluster(0, 0.5, new double[] { });
                }
            }
        }

        public bool IsSingleToneMeasurements
        {
            get
            {
                return SelectedFunctionIdentifier == "NI:Analysis:Measurement:Single Tone Measurements 1 Chan.gvi" ||
                       SelectedFunctionIdentifier == SingleToneMultipleChannelFunctionIdentifier;
            }
        }

        public bool IsMultipleToneMeasurements
        {
            get
            {
                return SelectedFunctionIdentifier == MultipleToneSingleChannelFunctionIdentifier ||
                       SelectedFunctionIdentifier == MultipleToneMultipleChannelFunctionIdentifier;
            }
        }

        public bool IsSingleToneCursorVisible
        {
            get
            {
                // Checked in priority order. The cursor stays visible while the pointer is over
                // it. Otherwise it is hidden in full-frequency mode. Otherwise it is shown only in
                // single-tone mode when the center-frequency terminal exists and holds a
                // non-negative value; a negative center frequency is the full-frequency marker.
                if (IsCenterFrequencyCursorMouseEnter)
                {
                    return true;
                }
                if (ShowFullFrequencyTone)
                {
                    return false;
                }
                return IsSingleToneMeasurements &&
                        PreviewProvider != null &&
                        PreviewProvider.ConfigurableConstants.Contains(CenterFrequencyTerminalName) &&
                        (double)PreviewProvider[CenterFrequencyTerminalName] >= 0;
            }
        }

        public double LowerFrequency
        {
            get
            {
                if (InputSignal != null)
                {
                    double sampleInterval = InputSignal.PrecisionTiming.SampleInterval.TotalSeconds;
                    // Converts the relative frequency width into hertz around the center, then
                    // clamps the result at 0. For example, with 1 ms sampling, a center of 250 and
                    // a width of 25, the half-width is 0.01 * 25 / 0.001 = 250, so the lower
                    // cursor sits at max(250 - 250, 0) = 0.
                    return Math.Max(CenterFrequency - (0.01 * FrequencyWidth / sampleInterval), 0.0);
                }

                // With no input there is no sample interval, so the lower cursor collapses onto
                // the center frequency.
                return CenterFrequency;
            }
            set
            {
                if (PreviewProvider != null && InputSignal != null)
                {
                    double sampleInterval = InputSignal.PrecisionTiming.SampleInterval.TotalSeconds;

                    if (PreviewProvider.ConfigurableConstants.Contains(FrequencyWidthTerminalName))
                    {
                        // This is the inverse of the getter: dragging the lower cursor rewrites
                        // the width, not the center. For example, with 1 ms sampling and a center
                        // of 250, moving the cursor to 200 gives a width of (250 - 200) * 100 *
                        // 0.001 = 5. Reading back gives 250 - 0.01 * 5 / 0.001 = 200.
                        PreviewProvider[FrequencyWidthTerminalName] = (CenterFrequency - value) * 100 * sampleInterval;
                    }
                }
            }
        }

        public Range<double> LowerFrequencyCursorRange
        {
            get
            {
                // The lower cursor may move from 0 up to the current center frequency. When there
                // is no input, no provider or no center terminal, the range is left unbounded.
                if (InputSignal != null && PreviewProvider != null &&
                    PreviewProvider.ConfigurableConstants.Contains(CenterFrequencyTerminalName))
                {
                    double minFrequency = 0;
                    double maxFrequency = (double)PreviewProvider[CenterFrequencyTerminalName];
                    return new Range<double>(minFrequency, maxFrequency);
                }
                return new Range<double>(Double.NegativeInfinity, Double.PositiveInfinity);
            }
        }

        public double UpperFrequency
        {
            get
            {
                if (InputSignal != null)
                {
                    double sampleInterval = InputSignal.PrecisionTiming.SampleInterval.TotalSeconds;

                    // Uses the same half-width as LowerFrequency, but clamps it at the top of
                    // CenterFrequencyCursorRange instead of at 0. For example, with a center of
                    // 400, a half-width of 250 and a maximum of 500, the result is min(650, 500) =
                    // 500.
                    return Math.Min(CenterFrequency + (0.01 * FrequencyWidth / sampleInterval), CenterFrequencyCursorRange.Maximum);
                }

                return CenterFrequency;
            }
            set
            {
                if (PreviewProvider != null && InputSignal != null)
                {
                    double sampleInterval = InputSignal.PrecisionTiming.SampleInterval.TotalSeconds;

                    if (PreviewProvider.ConfigurableConstants.Contains(FrequencyWidthTerminalName))
                    {
                        // Mirrors the LowerFrequency setter with the sign reversed, so the width
                        // comes from the distance above the center. With 1 ms sampling and a
                        // center of 250, moving the cursor to 300 gives (300 - 250) * 100 * 0.001
                        // = 5.
                        PreviewProvider[FrequencyWidthTerminalName] = (value - CenterFrequency) * 100 * sampleInterval;
                    }
                }
            }
        }

        public Range<double> UpperFrequencyCursorRange
        {
            get
            {
                if (InputSignal != null && PreviewProvider != null &&
                    PreviewProvider.ConfigurableConstants.Contains(CenterFrequencyTerminalName))
                {
                    // The upper cursor may move from the current center frequency up to the same
                    // maximum that bounds the center cursor.
                    double minFrequency = (double)PreviewProvider[CenterFrequencyTerminalName];
                    double maxFrequency = CenterFrequencyCursorRange.Maximum;
                    return new Range<double>(minFrequency, maxFrequency);
                }
                return new Range<double>(Double.NegativeInfinity, Double.PositiveInfinity);
            }
        }

        public double CenterFrequency
        {
            get
            {
                // Returns -1 when the provider or terminal is missing. The same negative value
                // marks full-frequency mode, so callers cannot tell the two cases apart from this
                // getter alone.
                return PreviewProvider != null && PreviewProvider.ConfigurableConstants.Contains(CenterFrequencyTerminalName) ?
                    (double)PreviewProvider[CenterFrequencyTerminalName] : -1d;
            }
            set
            {
                // Writes the field, not the ShowFullFrequencyTone property. That property's setter
                // itself assigns CenterFrequency, so going through it here would loop. The
                // notification still lets bound check boxes pick up the new state.
                _showFullFrequencyTone = value < 0;
                NotifyPropertyChanged("ShowFullFrequencyTone");

                // The flag and its notification are updated even when there is no input or
                // terminal. Only the write to the terminal is skipped in that case.
                if (InputSignal != null && PreviewProvider != null &&
                    PreviewProvider.ConfigurableConstants.Contains(CenterFrequencyTerminalName))
                {
                    PreviewProvider[CenterFrequencyTerminalName] = value;
                }
            }
        }

        public Range<double> CenterFrequencyCursorRange
        {
            get
            {
                if (InputSignal != null && PreviewProvider != null &&
                    PreviewProvider.ConfigurableConstants.Contains(CenterFrequencyTerminalName))
                {
                    // The maximum is ceil(N / 2) bins times the resolution 1 / (N * dt). For
                    // example, 200 points at 1 ms give a resolution of 1 / 0.2 = 5 Hz and 100
                    // bins, so the range is 0 to 500 Hz.
                    int numberOfSignalPoint = InputSignal.GetRawData().Count();
                    int lengthOfHalfSignal = (int)Math.Ceiling(numberOfSignalPoint / 2.0);
                    double sampleInterval = InputSignal.PrecisionTiming.SampleInterval.TotalSeconds;
                    // A zero sample interval or an empty signal yields a resolution of 0 rather
                    // than a division by zero, which makes the range 0 to 0.
                    double resolution = (sampleInterval * numberOfSignalPoint).Equals(0.0) ? 0.0 : (1.0 / (sampleInterval * numberOfSignalPoint));

                    double minFrequency = 0;
                    double maxFrequency = lengthOfHalfSignal * resolution;
                    return new Range<double>(minFrequency, maxFrequency);
                }
                // The fallback keeps the lower bound at 0 but leaves the upper bound open, unlike
                // the fully unbounded fallbacks of the lower and upper cursor ranges.
                return new Range<double>(0.0, Double.PositiveInfinity);
            }
        }

        public double FrequencyWidth
        {
            get
            {
                // The value 25 matches the default set by ResetSingleToneCursors and the value
                // IsValueOutOfRange suggests when the width is NaN or infinite.
                return PreviewProvider != null && PreviewProvider.ConfigurableConstants.Contains(FrequencyWidthTerminalName) ?
                    (double)PreviewProvider[FrequencyWidthTerminalName] : 25;
            }
            set
            {
                if (InputSignal != null && PreviewProvider != null &&
                    PreviewProvider.ConfigurableConstants.Contains(FrequencyWidthTerminalName))
                {
                    PreviewProvider[FrequencyWidthTerminalName] = value;
                }
            }
        }

        public bool IsCenterFrequencyCursorMouseEnter
        {
            get
            {
                return _isCenterFrequencyCursorMouseEnter;
            }
            set
            {
                _isCenterFrequencyCursorMouseEnter = value;
                // Notifies only when the pointer leaves the cursor. While the pointer is over it,
                // IsSingleToneCursorVisible returns true regardless, so re-evaluation is needed
                // only on leaving. HandlePropertyChanged likewise skips this notification while
                // the pointer is over the cursor.
                if (!value)
                {
                    NotifyPropertyChanged("IsSingleToneCursorVisible");
                }
            }
        }

        public double Threshold
        {
            get
            {
                return _threshold;
            }
            set
            {
                _threshold = value;
                NotifyPropertyChanged("Threshold");

                // The local field is updated even when no terminal is available. In that case the
                // value is kept only on the view model until a later assignment finds a provider.
                if (InputSignal != null && PreviewProvider != null &&
                    PreviewProvider.ConfigurableConstants.Contains(ThresholdTerminalName))
                {
                    PreviewProvider[ThresholdTerminalName] = value;
                }
            }
        }

        public bool IsFrequencyGraphAutoScaling
        {
            get
            {
                return _isFrequencyGraphAutoScaling;
            }
            set
            {
                _isFrequencyGraphAutoScaling = value;

                NotifyPropertyChanged("IsFrequencyGraphAutoScaling");

                // The event fires only when auto-scaling is switched on. Switching it off only
                // raises the property notification.
                if (value && FrequencyGraphAutoScalingPropertyChanged != null)
                {
                    FrequencyGraphAutoScalingPropertyChanged(this, System.EventArgs.Empty);
                }
            }
        }

        public bool ShowFullFrequencyTone
        {
            get
            {
                return _showFullFrequencyTone;
            }
            set
            {
                // Turning the mode on saves the current center frequency and then writes -1
                // through CenterFrequency. Turning it off restores the saved value, or 0 when the
                // saved value is the -1 sentinel. The CenterFrequency setter rewrites
                // _showFullFrequencyTone from the sign of the value, which keeps the field
                // consistent with what was stored.
                _showFullFrequencyTone = value;
                if (value)
                {
                    _originalCenterFrequency = CenterFrequency;
                    CenterFrequency = -1;
                    return;
                }
                CenterFrequency = _originalCenterFrequency >= 0 ? _originalCenterFrequency : 0;
            }
        }

        #region Export User Help Text

        public string ExtractedSignalLegend
        {
            get
            {
                // The single-tone legend is used in single-tone mode. Every other identifier,
                // including none, gets the multiple-tone legend.
                return IsSingleToneMeasurements
                    ? NationalInstruments.Analysis.Design.TestPanel.Resources.TPStrings.TM_TonesExtractedLegendSingle
                    : NationalInstruments.Analysis.Design.TestPanel.Resources.TPStrings.TM_TonesExtractedLegendMultiple;
            }
        }

        public string CenterFrequencyHelpId
        {
            get
            {
                return "NI.LabVIEW.Data:Center Frequency";
            }
        }

        public string FrequencyWidthHelpId
        {
            get
            {
                return "NI.LabVIEW.Data:Frequency Width";
            }
        }

        #endregion

        public IList<ShellRelayCommand> FrequencyGraphDropDownCommands
        {
            get
            {
                // The list is created on first access. The constructor fills it through this
                // getter, so it is never null afterwards.
                return _frequencyGraphDropDownCommands ?? (_frequencyGraphDropDownCommands = new List<ShellRelayCommand>());
            }
        }

        public static ShellRelayCommand TestPanelViewGearCommand
        {
            get
            {
                return AnalysisTestPanelUtilities.ViewGearCommand;
            }
        }
        #endregion

        #region EventHandler

        public event EventHandler FrequencyGraphAutoScalingPropertyChanged;

        #endregion

        #region Generating Sample

        // non localizable
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "No need for null checking, since the method is called as a method delegate.")]
        private AnalogWaveform<double> GenerateSampleInputSignal()
        {
            // The sample values are returned unchanged as a waveform. Each call builds a new
            // waveform from this fixed array. The timing set below is what makes the panel's
            // frequency maths work for the sample.
            double[] xOut = new double[] {-0.0414412, 0.621206, 0.855126, 0.773442, 0.607809,
                                          0.722923, 0.478254, 0.426774, 0.0816942, 0.0425713,
                                          0.501894, 1.04873, 1.2379, 0.797488, 0.588877,
                                          0.446072, 0.507968, 0.237918, 0.0525903, 0.351617,
                                          0.809214, 1.52218, 1.71817, 1.55111, 1.30642,
                                          1.40496, 1.10911, 0.941332, 0.569804, 0.660655,
                                          1.04212, 1.26822, 1.46047, 1.08269, 0.527,
                                          0.558527, 0.321545, 0.227062, -0.0654875, 0.0477626,
                                          0.673588, 0.929733, 1.19739, 1.09861, 0.721148,
                                          0.687443, 0.232517, 0.297098, -0.476938, -0.351598,
                                          0.117506, 0.344937, 0.260638, -0.114254, -0.473012,
                                          -0.444683, -0.700881, -1.01777, -1.18773, -1.11003,
                                          -0.482614, -0.0926617, 0.219781, -0.251754, -0.396198,
                                          -0.504925, -0.695538, -0.934264, -1.44544, -1.31135,
                                          -0.96021, -0.582336, -0.47602, -0.66617, -1.15013,
                                          -1.17717, -1.38452, -1.49984, -1.91492, -1.50214,
                                          -0.889775, -0.407528, -0.181691, -0.241914, -0.40108,
                                          -0.484397, -0.57887, -0.756156, -1.24153, -1.05245,
                                          -0.695755, -0.203748, -0.0160864, -0.253496, -0.689909,
                                          -0.56146, -0.637093, -0.936635, -0.79227, -0.658551,
                                          0.0434285, 0.76625, 0.856965, 0.839536, 0.583229,
                                          0.524644, 0.418103, 0.367708, -0.0843074, 0.279482,
                                          0.685606, 1.2364, 1.19886, 0.882375, 0.51168,
                                          0.591173, 0.589529, 0.298728, 0.15993, 0.317637,
                                          1.06627, 1.59949, 1.76538, 1.74674, 1.36011,
                                          1.36262, 1.19384, 0.982336, 0.539272, 0.537452,
                                          0.849178, 1.36596, 1.3962, 0.922154, 0.739744,
                                          0.494687, 0.294603, 0.13301, -0.211615, 0.124115,
                                          0.497132, 1.24989, 1.26478, 1.1085, 0.611218,
                                          0.617773, 0.386823, 0.167335, -0.227584, -0.378524,
                                          0.0418906, 0.231608, 0.459034, -0.132786, -0.423284,
                                          -0.620696, -0.751152, -1.09572, -1.21722, -1.10062,
                                          -0.585068, -0.0454977, 0.0580673, -0.0782384, -0.357109,
                                          -0.487369, -0.526312, -1.01961, -1.38069, -1.20508,
                                          -0.794438, -0.576194, -0.380829, -0.833101, -1.18373,
                                          -1.39199, -1.28893, -1.52959, -1.77374, -1.37336,
                                          -0.896619, -0.234042, -0.0247385, -0.183831, -0.3994,
                                          -0.556788, -0.514296, -1.01405, -1.05294, -1.15156,
                                          -0.593243, -0.194574, -0.0863222, -0.214428, -0.388639,
                                          -0.494638, -0.690897, -0.813324, -0.691478, -0.697801};

            AnalogWaveform<double> randomSignal = AnalogWaveform<double>.FromArray1D(xOut);
            // A regular 1 ms interval gives a 1000 Hz sample rate. As a result,
            // ResetSingleToneCursors places the center at 0.25 / 0.001 = 250 Hz, and the time
            // stamp starts at LabVIEW time zero in UTC.
            randomSignal.PrecisionTiming = PrecisionWaveformTiming.CreateWithRegularInterval(
                    PrecisionTimeSpan.FromMilliseconds(1), PrecisionDateTime.FromLabViewTime(0, 0, DateTimeKind.Utc));

            return randomSignal;
        }

        #endregion

        private IList<ShellRelayCommand> _frequencyGraphDropDownCommands;
        private TestPanelModeSelectionInfo _modeSelections;
        /// <summary>
        /// Auto-scaling starts on, so the drop-down check box is initially checked.
        /// </summary>
        private bool _isFrequencyGraphAutoScaling = true;
        private AnalogWaveform<double> _inputSignal;
        private ICluster _inputSignalSpectrum;
        private ICluster _highlightSignal;
        /// <summary>
        /// The starting value 0.001 equals the value IsValueOutOfRange suggests for a NaN or
        /// infinite threshold.
        /// </summary>
        private double _threshold = 0.001;
        private Collection<RangeSliderOption> _numberOfTonesSliderRangeSet;
        /// <summary>
        /// The value -1 marks that no center frequency has been saved. The ShowFullFrequencyTone
        /// setter restores 0 in that case.
        /// </summary>
        private double _originalCenterFrequency = -1;
        private bool _isCenterFrequencyCursorMouseEnter;
        private bool _showFullFrequencyTone;

        public ToneMeasurementsTestPanelViewModel(PlatformVisual view, ICompositionHost testPanelHost) : base(view, testPanelHost)
        {
            ExtractedSignalSpectrum = null;

            // Adds two check-box commands to the frequency graph drop-down. In each command, the
            // first delegate toggles a flag, and the second delegate copies that flag into the
            // associated check box and returns true. The check box therefore reflects the state
            // even when the flag is changed from elsewhere, for example by HandlePropertyChanged.
            FrequencyGraphDropDownCommands.Add(new ShellRelayCommand(
                    (parameter, host, site) =>
                    {
                        IsFrequencyGraphAutoScaling = !IsFrequencyGraphAutoScaling;
                    },
                    (parameter, host, site) =>
                    {
                        ((ShellCheckBox)parameter.AssociatedVisual).IsChecked = IsFrequencyGraphAutoScaling;
                        return true;
                    })
            {
                LabelTitle = NationalInstruments.Analysis.Design.TestPanel.Resources.TPStrings.Graph_AutoScalingLabel,
                UIType = "checkBox"
            });
            FrequencyGraphDropDownCommands.Add(new ShellRelayCommand(
                (parameter, host, site) =>
                {
                    // Toggling this command goes through the ShowFullFrequencyTone setter, so the
                    // current center frequency is saved or restored, not just the flag.
                    ShowFullFrequencyTone = !ShowFullFrequencyTone;
                },
                (parameter, host, site) =>
                {
                    ((ShellCheckBox)parameter.AssociatedVisual).IsChecked = ShowFullFrequencyTone;
                    return true;
                })
            {
                LabelTitle = NationalInstruments.Analysis.Design.TestPanel.Resources.TPStrings.TM_ShowFullFrequencyToneLabel,
                UIType = "checkBox"
            });
        }

        /// <summary>
        /// Gets the x axis label for frequency domain graph
        /// </summary>
        public string FrequencyDomainXAxisLabel
        {
            get
            {
                // The format is taken from resources and filled with the frequency label and the
                // hertz unit, using the invariant culture.
                return string.Format(
                    CultureInfo.InvariantCulture,
                    NationalInstruments.Analysis.Design.TestPanel.Resources.TPStrings.TP_DefinitionAndUnitsGraphAxisLabelFormat,
                    NationalInstruments.Analysis.Design.TestPanel.Resources.TPStrings.TP_FrequencyAxisLabel,
                    NationalInstruments.Analysis.Design.TestPanel.Resources.TPStrings.TP_HertzUnitLabel);
            }
        }

        /// <summary>
        /// Gets the mode selections for this measurement panel.
        /// </summary>
        public override TestPanelModeSelectionInfo ModeSelections
        {
            get
            {
                // The tree is built once and cached. It has an empty root with two children, and
                // each child is keyed by a single-channel identifier.
                if (_modeSelections == null)
                {
                    TestPanelModeSelectionInfo root = new TestPanelModeSelectionInfo(string.Empty, string.Empty);

                    TestPanelModeSelectionInfo singleToneMode = new TestPanelModeSelectionInfo(
                        NationalInstruments.Analysis.Design.TestPanel.Resources.TPStrings.TM_SingleToneModeCommandLabel,
                        SingleToneSingleChannelFunctionIdentifier);
                    root.AddChild(singleToneMode);

                    TestPanelModeSelectionInfo multipleToneMode = new TestPanelModeSelectionInfo(
                        NationalInstruments.Analysis.Design.TestPanel.Resources.TPStrings.TM_MultipleToneModeCommandLabel,
                        MultipleToneSingleChannelFunctionIdentifier);
                    root.AddChild(multipleToneMode);

                    _modeSelections = root;
                }

                return _modeSelections;
            }
        }

        /// <summary>
        /// Gets the title for this measurement panel.
        /// </summary>
        public override string TestPanelTitle
        {
            get
            {
                return NationalInstruments.Analysis.Design.TestPanel.Resources.TPStrings.TM_TestPanelTitle;
            }
        }

        /// <summary>
        /// Gets the file path for this measurement panel.
        /// </summary>
        public override QualifiedName PreviewSourceFileName
        {
            get
            {
                if (IsSingleToneMeasurements)
                {
                    // The preview file depends on the mode and on IsNodeSupported, giving four
                    // possible files.
                    return IsNodeSupported ? new QualifiedName("ToneMeasurementsTestPanelPreview_SingleTone.gvi")
                                           : new QualifiedName("ToneMeasurementsTestPanelPreview_SingleToneTestPanelOnly.gvi");
                }
                if (IsMultipleToneMeasurements)
                {
                    return IsNodeSupported ? new QualifiedName("ToneMeasurementsTestPanelPreview_MultiTone.gvi")
                                           : new QualifiedName("ToneMeasurementsTestPanelPreview_MultiToneTestPanelOnly.gvi");
                }

                // This is reached when the selected identifier matches neither mode, including
                // when no identifier is set.
                throw new InvalidEnumArgumentException("Not a valid id.");
            }
        }

        public override IEnumerable<IDataTerminalInfo> DataTerminalInfo
        {
            get
            {
                // Declares a single input terminal. Its setter and getter lambdas read and write
                // InputSignal, so picking data from the menu runs the same path as any other input
                // change. The sample data set is generated on demand by GenerateSampleInputSignal.
                var inputDataTerminalInfo = InitializeDataTerminalInfo(
                    NationalInstruments.Analysis.Design.TestPanel.Resources.TPStrings.TM_InputMenuTitle,
                    signal => this.InputSignal = signal,
                    () => this.InputSignal);
                inputDataTerminalInfo.AddSampleDataSet(
                    NationalInstruments.Analysis.Design.TestPanel.Resources.TPStrings.TM_InputMenuSampleInputLabel,
                    SolvaNia.DoubleAnalogWaveform,
                    null,
                    () => this.GenerateSampleInputSignal()); // non localizable
                yield return inputDataTerminalInfo;
            }
        }

        protected override string TranslateToEquivalentSingleChannelFunctionIdentifier(string selectedFunctionIdentifier)
        {
            // Multiple-channel identifiers are mapped to their single-channel equivalents. Any
            // other identifier, including single-channel ones, is returned unchanged.
            if (selectedFunctionIdentifier == SingleToneMultipleChannelFunctionIdentifier)
            {
                return SingleToneSingleChannelFunctionIdentifier;
            }
            if (selectedFunctionIdentifier == MultipleToneMultipleChannelFunctionIdentifier)
            {
                return MultipleToneSingleChannelFunctionIdentifier;
            }
            return selectedFunctionIdentifier;
        }

        protected override void HandleRuntimeError(int errorCode)
        {
            base.HandleRuntimeError(errorCode);

            if (errorCode == -20001 /*out of memory*/)
            {
                // The input is replaced with DefaultWaveform of the current input. That assignment
                // runs the InputSignal path in HandlePropertyChanged, which clears the cached
                // spectrum and resets the cursors.
                InputSignal = DefaultWaveform(InputSignal);
                // The maximum number of tones is then passed to SetValueWithinRange with 4 and the
                // tone out-of-memory message, but only when that terminal exists in the current
                // mode.
                if (PreviewProvider.ConfigurableConstants.Contains(MaxNumberOfTonesTerminalName))
                {
                    PreviewProvider.SetValueWithinRange(MaxNumberOfTonesTerminalName, 4, ErrMsg.ErrMsg_ToneMeasurement_OutOfMemory);
                }
            }
        }

        /// <summary>
        /// Routes each property change to the dependent notifications and terminal writes, then
        /// always calls the base handler last. The cases cover the selected function, the input
        /// signal, the provider, the input spectrum output, and several terminal names, including
        /// the inherited indexer name.
        /// </summary>
        protected override void HandlePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch(e.PropertyName)
            {
                case "SelectedFunctionIdentifier":
                    // Every property that depends on the single-tone or multiple-tone distinction
                    // is re-raised, because the mode is derived from SelectedFunctionIdentifier
                    // and has no setter of its own.
                    NotifyPropertyChanged("IsSingleToneMeasurements");
                    NotifyPropertyChanged("IsSingleToneCursorVisible");
                    NotifyPropertyChanged("IsMultipleToneMeasurements");
                    NotifyPropertyChanged("SingleToneFrequencyDataElement");
                    NotifyPropertyChanged("SingleToneAmpDataElement");
                    NotifyPropertyChanged("SingleTonePhaseDataElement");
                    NotifyPropertyChanged("ExtractedSignalLegend");
                    NotifyPropertyChanged("TimeDomainDataElement");
                    NotifyPropertyChanged("FrequencyDomainDataElement");
                    break;
                case "InputSignal":
                    // The flag is cleared before the signal is written to the terminal, so the
                    // next Invoke computes the spectrum of the new signal rather than keeping the
                    // old one.
                    _isInputSignalSpectrumUpdated = false;
                    this[SignalTerminalName] = InputSignal;
                    ResetSingleToneCursors();
                    NotifyPropertyChanged("CenterFrequencyCursorRange");
                    break;
                case "PreviewProvider":
                    // A new provider may carry different terminals, so the cursors are reset. The
                    // cursor range and the exported data elements are also re-raised.
                    ResetSingleToneCursors();
                    NotifyPropertyChanged("CenterFrequencyCursorRange");
                    NotifyPropertyChanged("TimeDomainDataElement");
                    NotifyPropertyChanged("FrequencyDomainDataElement");
                    NotifyPropertyChanged("TwoGraphDataElements");
                    break;
                case InputSignalSpectrumOutputName:
                    // A missing or non-cluster value is replaced by DefaultSpectrum, so
                    // InputSignalSpectrum is not set to null on this path.
                    ICluster inputSignalSpectrum = this[InputSignalSpectrumOutputName] as ICluster;
                    if (inputSignalSpectrum == null)
                    {
                        inputSignalSpectrum = DefaultSpectrum;
                    }
                    InputSignalSpectrum = inputSignalSpectrum;
                    break;
                case ThresholdTerminalName:
                    // The terminal value is converted with the invariant culture and passed
                    // through the Threshold setter. That setter updates the field and raises the
                    // Threshold notification.
                    Threshold = Convert.ToDouble(this[e.PropertyName], CultureInfo.InvariantCulture);
                    break;
                case CenterFrequencyTerminalName:
                    // A center frequency written by any source updates the full-frequency flag
                    // directly, without going through the ShowFullFrequencyTone setter, so the
                    // saved center frequency is left untouched.
                    _showFullFrequencyTone = CenterFrequency < 0;
                    NotifyPropertyChanged("ShowFullFrequencyTone");
                    break;
                case ExportedSignalTerminalName:
                    NotifyPropertyChanged("TimeDomainSignals");
                    NotifyPropertyChanged("FrequencyDomainSignals");
                    break;
                case ItemIndexerPropertyName:
                    // Indexer changes re-raise all cursor, width and single-tone result
                    // properties, but only in single-tone mode. Multiple-tone results reach the
                    // view through MeasurementResultList.
                    if (IsSingleToneMeasurements)
                    {
                        NotifyPropertyChanged("CenterFrequency");
                        NotifyPropertyChanged("FrequencyWidth");
                        NotifyPropertyChanged("LowerFrequency");
                        NotifyPropertyChanged("LowerFrequencyCursorRange");
                        NotifyPropertyChanged("UpperFrequency");
                        NotifyPropertyChanged("UpperFrequencyCursorRange");
                        NotifyPropertyChanged("SingleToneAmplitude");
                        NotifyPropertyChanged("SingleToneFrequency");
                        NotifyPropertyChanged("SingleTonePhase");

                        if (!IsCenterFrequencyCursorMouseEnter)
                        {
                            NotifyPropertyChanged("IsSingleToneCursorVisible");
                        }
                    }
                    break;
                case "SelectedMeasurementResultElement":
                    if (SelectedMeasurementResultElement != null && ExtractedSignalSpectrum != null)
                    {
                        // Builds a highlight spectrum that is zero everywhere except at the bin
                        // nearest the selected tone's frequency. For example, with dx = 5 and a
                        // tone at 52 Hz, round(10.4) = 10, so bin 10 gets the tone's amplitude. A
                        // bin past the end is clamped to the last index.
                        double dx = (double)ExtractedSignalSpectrum[1];
                        double[] amplitude = new double[((double[])ExtractedSignalSpectrum[2]).Count()];
                        ToneMeasurementsResultElement p = this.SelectedMeasurementResultElement;

                        int bin = Math.Min((int)Math.Round(p.Frequency / dx), amplitude.Length - 1);
                        amplitude[bin] = p.Amplitude;
                        HighlightSignal = InitializeSpectrumCluster((double)ExtractedSignalSpectrum[0], dx, amplitude);
                    }
                    break;
            }

            // The base handler runs after the local cases, so the local notifications are raised
            // before it.
            base.HandlePropertyChanged(sender, e);
        }

        void ResetSingleToneCursors()
        {
            // Runs only with an input signal in single-tone mode. It sets the width to 25 and
            // stores a center of 0.25 / dt as the saved value. With 1 ms sampling that is 250 Hz.
            // The saved value is applied to the terminal unless full-frequency mode is on, in
            // which case -1 is written and the saved value waits for the mode to be turned off.
            if (InputSignal != null && IsSingleToneMeasurements)
            {
                double sampleInterval = InputSignal.PrecisionTiming.SampleInterval.TotalSeconds;
                FrequencyWidth = 25; // default value for this property in the VI
                _originalCenterFrequency = (0.25 / sampleInterval); // 1/4 of the Nyquist frequency

                // Show the full frequency tone by default.
                // The check box in the drop down menu corresponds to this flag.
                CenterFrequency = ShowFullFrequencyTone ? -1 : _originalCenterFrequency;
            }
        }

        /// <summary>
        /// Runs one measurement. First it computes the input spectrum if it is not cached. Then it
        /// calls the native single-tone or multiple-tone routine chosen by viName, and writes
        /// amplitude, frequency and phase to the outputs. Next it wraps the routine's signal buffer
        /// as the exported waveform and builds the extracted spectrum from the measured tones.
        /// Finally it updates the highlight. The signal input must be present and must be an
        /// AnalogWaveform of double.
        /// </summary>
        public override void Invoke(string viName, Dictionary<string, object> inputs, Dictionary<string, object> outputs)
        {
            AnalogWaveform<double> signalIn = (AnalogWaveform<double>)inputs[SignalTerminalName];
            int numberOfSignalPoints = signalIn.GetRawData().Count();
            double sampleInterval = signalIn.PrecisionTiming.SampleInterval.TotalSeconds;

            IList frequency = new List<double>(0);
            IList amplitude = new List<double>(0);

            if (!_isInputSignalSpectrumUpdated)
            {
                // Both spectrum buffers hold ceil(N / 2) points. For example, 200 samples give 100
                // points and 201 samples give 101 points.
                double[] inputSignalSpectrumAmplitude = new double[(int)System.Math.Ceiling(numberOfSignalPoints / 2.0)];
                double inputSignalSpectrumDx = 0;
                double[] junkArray = new double[(int)System.Math.Ceiling(numberOfSignalPoints / 2.0)];
                bool junkInt = false;
                bool junkBool3 = false;
                SpectrumMeasurements.Invoke(signalIn.GetRawData(), numberOfSignalPoints, 0, signalIn.PrecisionTiming.SampleInterval.TotalSeconds,
                                            0, ref junkInt, ref junkBool3, 1, inputSignalSpectrumAmplitude, inputSignalSpectrumAmplitude.Length,
                                            junkArray, junkArray.Length, out inputSignalSpectrumDx, out inputSignalSpectrumDx);

                // The bin width written by the native call is overwritten here with 1 / (N * dt),
                // the same resolution used by CenterFrequencyCursorRange. It is 0 when N or dt is
                // 0.
                inputSignalSpectrumDx = (sampleInterval * numberOfSignalPoints).Equals(0.0) ? 0.0 : (1.0 / (sampleInterval * numberOfSignalPoints));
                outputs.Add(InputSignalSpectrumOutputName, InitializeSpectrumCluster(0, inputSignalSpectrumDx, inputSignalSpectrumAmplitude));
                _isInputSignalSpectrumUpdated = true;
            }

            // This value is passed to both native routines cast to uint 2.
            double initialGuessNormalized = 2;
            // inputs
            double[] signal = new double[numberOfSignalPoints];
            double[] windowCoefficients = new double[numberOfSignalPoints];                     // window coefficients -- not used
            double freq;
            double amp;
            double phase;

            // single tone measurement
            if (viName == SingleToneSingleChannelFunctionIdentifier ||
                viName == SingleToneMultipleChannelFunctionIdentifier)
            {
                // Single-tone mode reads the center frequency and width from inputs. Both are
                // expected to be boxed doubles, because they are cast directly without conversion.
                double centerFrequency = (double)inputs[CenterFrequencyTerminalName];
                double frequencyWidth = (double)inputs[FrequencyWidthTerminalName];

                SingleToneMeasurements.Invoke(signalIn.GetRawData(), numberOfSignalPoints, 0, sampleInterval,
                                              centerFrequency, frequencyWidth, (uint)initialGuessNormalized,
                                              out amp, out freq, out phase, signal, numberOfSignalPoints, windowCoefficients, numberOfSignalPoints, out sampleInterval, out sampleInterval);

                // The three results are written as scalars. SingleToneFrequency,
                // SingleToneAmplitude and SingleTonePhase later read them back through the
                // indexer.
                outputs.Add(AmplitudeTerminalName, amp);
                outputs.Add(FrequencyTerminalName, freq);
                outputs.Add(PhaseTerminalName, phase);

                // in both single tone single/multiple channel we don't have any results.
                MeasurementResultList = null;

                // Make single tone look like multiple tone for spectrum measurements
                frequency.Add(freq);
                amplitude.Add(amp);
            }
            // multiple tone measurement
            else if (viName == MultipleToneSingleChannelFunctionIdentifier ||
                     viName == MultipleToneMultipleChannelFunctionIdentifier)
            {
                // Unlike the single-tone path, these inputs go through Convert with the invariant
                // culture. The MaxNumberOfTones assignment may write the terminal back or rebuild
                // the slider range.
                int maxNumberofTones = Convert.ToInt32(inputs[MaxNumberOfTonesTerminalName], CultureInfo.InvariantCulture);
                MaxNumberOfTones = maxNumberofTones;
                int sorting = Convert.ToInt32(inputs[SortingTerminalName], CultureInfo.InvariantCulture);
                double threshold = Convert.ToDouble(inputs[ThresholdTerminalName], CultureInfo.InvariantCulture);

                int toneCount;

                // outputs
                double[] freqArray = new double[maxNumberofTones];
                double[] ampArray = new double[maxNumberofTones];
                double[] phaseArray = new double[maxNumberofTones];

                // multiple tone measurement
                MultipleToneMeasurements.Invoke(signalIn.GetRawData(), numberOfSignalPoints, 0, sampleInterval,
                                                                   threshold, maxNumberofTones, sorting, (uint)initialGuessNormalized,
                                                                   ampArray, maxNumberofTones, freqArray, maxNumberofTones, phaseArray, maxNumberofTones, out toneCount,
                                                                   signal, numberOfSignalPoints, windowCoefficients, numberOfSignalPoints, out sampleInterval, out sampleInterval);

                // The native routine fills at most maxNumberofTones entries and reports how many
                // are valid in toneCount. Every output, and the result list, is therefore trimmed
                // to toneCount.
                frequency = freqArray.Take(toneCount).ToArray();
                amplitude = ampArray.Take(toneCount).ToArray();
                outputs.Add(AmplitudeTerminalName, ampArray.Take(toneCount).ToArray());
                outputs.Add(FrequencyTerminalName, freqArray.Take(toneCount).ToArray());
                outputs.Add(PhaseTerminalName, phaseArray.Take(toneCount).ToArray());

                // A new collection replaces the previous one on each run, and the rows get IDs 0
                // to toneCount - 1 in the order the routine returned the tones.
                ObservableCollection<ToneMeasurementsResultElement> resultList = new ObservableCollection<ToneMeasurementsResultElement>();
                for (int currentIndex = 0; currentIndex < toneCount; currentIndex++)
                {
                    resultList.Add(new ToneMeasurementsResultElement()
                    {
                        // UITestID must not match terminal name value
                        ID = currentIndex,
                        Amplitude = ampArray[currentIndex],
                        Frequency = freqArray[currentIndex],
                        Phase = phaseArray[currentIndex]
                    }
                    );
                }
                MeasurementResultList = resultList;
            }

            // The buffer filled by the native routine becomes the exported waveform, with the
            // input's timing. When viName matches neither mode, the buffer is still all zeros and
            // the tone lists stay empty.
            AnalogWaveform<double> waveformOut = AnalogWaveform<double>.FromArray1D(signal);
            waveformOut.PrecisionTiming = signalIn.PrecisionTiming;

            outputs.Add(ExportedSignalTerminalName, waveformOut);

            DynamicCluster exctractedSignalSpectrum;
            // The extracted spectrum comes from the measured tone list, not from a transform of
            // the exported waveform. Only the bins nearest each tone are nonzero.
            NativeSpectrumMeasurements(waveformOut, frequency, amplitude, out exctractedSignalSpectrum);
            ExtractedSignalSpectrum = exctractedSignalSpectrum;

            //Highlight selected tone
            if (MeasurementResultList == null || MeasurementResultList.Count == 0)
            {
                // With no results, which is always the case in single-tone mode, the highlight
                // plot is cleared.
                HighlightSignal = null;
            }
            else if (SelectedMeasurementResultElement == null)
            {
                // When nothing is selected yet, the first tone is selected and its bin
                // highlighted, using the same bin rule as the selection-change case in
                // HandlePropertyChanged. An existing selection is left as it is here.
                SelectedMeasurementResultElement = this.MeasurementResultList[0];
                MeasurementResultListSelectedRowIndex = 0;

                double dx = (double)ExtractedSignalSpectrum[1];
                double[] outputAmplitude = new double[((double[])ExtractedSignalSpectrum[2]).Count()];
                var point = this.SelectedMeasurementResultElement;

                int bin = Math.Min((int)Math.Round(point.Frequency / dx), outputAmplitude.Length - 1);
                outputAmplitude[bin] = point.Amplitude;
                HighlightSignal = InitializeSpectrumCluster((double)ExtractedSignalSpectrum[0], dx, outputAmplitude);
            }

        }

        #region Spectrum Measurement

        /// <summary>
        /// Builds a spectrum cluster of ceil(N / 2) bins with width 1 / (N * dt). It places the
        /// largest positive amplitude of each tone in its nearest bin and leaves every other bin at
        /// zero. The result is null when there is no waveform or its timing is not regular.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Validated by the following overloading method")]
        private void NativeSpectrumMeasurements(AnalogWaveform<double> signalIn, IList frequency, IList amplitude,
                                                out DynamicCluster signalOut)
        {
            if (signalIn == null || signalIn.PrecisionTiming.SampleIntervalMode != WaveformSampleIntervalMode.Regular)
            {
                signalOut = null;
                return;
            }

            int sampleCount = signalIn.SampleCount;
            // Uses the same array length and resolution as the input spectrum in Invoke, so the
            // input and extracted plots line up bin for bin.
            double[] amplitudeArray = new double[(int)System.Math.Ceiling(sampleCount / 2.0)];
            double sampleInterval = signalIn.PrecisionTiming.SampleInterval.TotalSeconds;
            double deltaF = (sampleInterval * sampleCount).Equals(0.0) ? 0.0 : (1.0 / (sampleInterval * sampleCount));
            double x0 = 0;

            // With no samples, the bin width becomes 1 / dt and the array stays empty, so the
            // cluster still carries a usable axis step.
            if (sampleCount == 0 && !sampleInterval.Equals(0))
            {
                //we need to calculate deltF manually for the generic cluster, as it's used by other palettes to display the waveform axis
                deltaF = 1.0 / sampleInterval;
            }
            else
            {
                for (int i = 0; i < frequency.Count; i++)
                {
                    // Tones with zero or negative amplitude are skipped.
                    if (((double)amplitude[i]) > 0.0) // the SVPC code is of format ==, but we prefer > instead
                    {
                        // Two tones rounding to the same bin keep the larger amplitude. For
                        // example, at 5 Hz bins, tones at 49 and 51 both map to bin 10. A tone
                        // beyond the last bin is clamped onto it.
                        int bin = Math.Min((int)Math.Round((double)frequency[i] / deltaF), amplitudeArray.Length - 1);
                        amplitudeArray[bin] =
                            Math.Max((double)amplitude[i], amplitudeArray[bin]);
                    }
                }
            }

            signalOut = InitializeSpectrumCluster(x0, deltaF, amplitudeArray);
        }

        #endregion

        #region Properties Validation

        /// <summary>
        /// Checks one terminal at a time. Sorting must be 0 or 1, the maximum number of tones must
        /// be at least 1, the width must be finite and within 0 to 100, and the center frequency
        /// and threshold must be finite. Each failure returns true with a message and a suggested
        /// replacement; any other name, or a value that passes, is passed on to the base check.
        /// </summary>
        public override bool IsValueOutOfRange(string constantName, out string message, out object suggestedValue)
        {
            if (constantName == SortingTerminalName)
            {
                int sorting = Convert.ToInt32(PreviewProvider[constantName], CultureInfo.InvariantCulture);
                if (sorting < 0 || sorting > 1)
                {
                    suggestedValue = 0;
                    message = ErrMsg.ErrMsg_ToneMeasurement_Sorting;
                    return true;
                }
            }
            else if (constantName == MaxNumberOfTonesTerminalName)
            {
                int maxNumberOfTones = Convert.ToInt32(PreviewProvider[constantName], CultureInfo.InvariantCulture);
                if (maxNumberOfTones < 1)
                {
                    suggestedValue = 4;
                    message = ErrMsg.ErrMsg_ToneMeasurement_MaxNumberOfTones;
                    return true;
                }
            }
            else if (constantName == FrequencyWidthTerminalName)
            {
                double frequencyWidth = Convert.ToDouble(PreviewProvider[constantName], CultureInfo.InvariantCulture);
                if (double.IsNaN(frequencyWidth) || double.IsInfinity(frequencyWidth))
                {
                    suggestedValue = 25d;
                    message = ErrMsg.ErrMsg_ToneMeasurement_OutOfRange;
                    return true;
                }

                // Out-of-range widths are clamped to the nearer bound: 150 suggests 100 and -3
                // suggests 0. NaN or infinity falls back to the default 25 instead.
                if (frequencyWidth > 100)
                {
                    suggestedValue = 100d;
                    message = ErrMsg.ErrMsg_ToneMeasurement_FrequencyWidth;
                    return true;
                }

                if (frequencyWidth < 0)
                {
                    suggestedValue = 0d;
                    message = ErrMsg.ErrMsg_ToneMeasurement_FrequencyWidth;
                    return true;
                }
            }
            else if (constantName == CenterFrequencyTerminalName)
            {
                double centerFrequency = Convert.ToDouble(PreviewProvider[constantName], CultureInfo.InvariantCulture);
                // Only NaN and infinity are rejected here. A negative center frequency is allowed
                // because it marks full-frequency mode.
                if (double.IsNaN(centerFrequency) || double.IsInfinity(centerFrequency))
                {
                    suggestedValue = 0.0;
                    message = ErrMsg.ErrMsg_ToneMeasurement_OutOfRange;
                    return true;
                }
            }
            else if (constantName == ThresholdTerminalName)
            {
                double threshold = Convert.ToDouble(PreviewProvider[constantName], CultureInfo.InvariantCulture);
                if (double.IsNaN(threshold) || double.IsInfinity(threshold))
                {
                    suggestedValue = 0.001;
                    message = ErrMsg.ErrMsg_ToneMeasurement_OutOfRange;
                    return true;
                }
            }

            return base.IsValueOutOfRange(constantName, out message, out suggestedValue);
        }
        #endregion

        #region Result List Tab
        public int MeasurementResultListSelectedRowIndex
        {
            get
            {
                return _measurementResultListSelectedRowIndex;
            }
            set
            {
                // Raised on every assignment, even when the index is unchanged.
                _measurementResultListSelectedRowIndex = value;
                NotifyPropertyChanged("MeasurementResultListSelectedRowIndex");
            }
        }

        public ObservableCollection<ToneMeasurementsResultElement> MeasurementResultList
        {
            get
            {
                return _measurementResultList;
            }
            set
            {
                // Set to null by single-tone runs and to a new collection by multiple-tone runs.
                // Invoke uses null or an empty list to clear the highlight.
                _measurementResultList = value;
                NotifyPropertyChanged("MeasurementResultList");
            }
        }

        public ToneMeasurementsResultElement SelectedMeasurementResultElement
        {
            get
            {
                return _selectedMeasurementResultElement;
            }
            set
            {
                // Changing the selection raises a notification, and HandlePropertyChanged handles
                // it by rebuilding the highlight spectrum from the new tone.
                _selectedMeasurementResultElement = value;
                NotifyPropertyChanged("SelectedMeasurementResultElement");
            }
        }
        #endregion

        #region DFG~VI Terminal Info

        public IDataElement TimeDomainDataElement
        {
            get
            {
                // Only the element name depends on the mode. The value delegate reads
                // ExtractedSignal when the element is evaluated, so a cached element sees later
                // runs.
                var name = IsSingleToneMeasurements
                               ? NationalInstruments.Analysis.Design.TestPanel.Resources.TPStrings
                                                     .TM_ExportedSignalElementName
                               : NationalInstruments.Analysis.Design.TestPanel.Resources.TPStrings
                                                     .TM_ExportedSignalsElementName;
                return new NativeDataElement(() => ExtractedSignal, name, TestPanelTitle, true,
                                             SolvaNia.DoubleAnalogWaveform);
            }
        }
        public IDataElement FrequencyDomainDataElement
        {
            get
            {
                var name = IsSingleToneMeasurements
                               ? NationalInstruments.Analysis.Design.TestPanel.Resources.TPStrings
                                                     .TM_ExportedSpectrumElementName
                               : NationalInstruments.Analysis.Design.TestPanel.Resources.TPStrings
                                                     .TM_ExportedSpectrumsElementName;
                // The value delegate reads ExtractedSignalSpectrum at evaluation time. The type
                // comes from DefaultSpectrum.
                return new NativeDataElement(() => ExtractedSignalSpectrum, name, TestPanelTitle, true,
                                             DefaultSpectrum.GetValriTor());
            }
        }

        public Tuple<IEnumerable<IDataElement>, ICompositionHost> TwoGraphDataElements
        { // used from a generic dfg vi (could be rep in 3d and used to gen vi)
            get
            {
                // The list is rebuilt on each access, holding the time-domain element first and
                // the frequency-domain element second, with the host resolved from Visual.
                return new Tuple<IEnumerable<IDataElement>, ICompositionHost>(new List<IDataElement>
                                                                              {
                                                                                  TimeDomainDataElement,
                                                                                  FrequencyDomainDataElement
                                                                              }, DesignerExtensions.GetHost(Visual));
            }
        }

        public IEnumerable<IDataElement> MultiTonesDataElements
        {
            get
            {
                // Yields nothing in single-tone mode. In multiple-tone mode it yields amplitude,
                // then frequency, then phase.
                if (IsMultipleToneMeasurements)
                {
                    yield return MultiToneAmpDataElement;
                    yield return MultiToneFrequencyDataElement;
                    yield return MultiTonePhaseDataElement;
                }
            }
        }
        IDataElement MultiToneFrequencyDataElement
        {
            get
            {
                // The array is built in list order each time the element's value is read, so it
                // follows the latest run's MeasurementResultList.
                return new NativeDataElement(() =>
                                             {
                                                 var result = new double[MeasurementResultList.Count];
                                                 int i = 0;
                                                 foreach (var element in MeasurementResultList)
                                                 {
                                                     result[i] = element.Frequency;
                                                     i++;
                                                 }
                                                 return result;
                                             }, NationalInstruments.Analysis.Design.TestPanel.Resources.TPStrings.TM_FrequenciesElementName, TestPanelTitle, true,
                                             SolvaNia.DoubleArray1D);
            }
        }
        IDataElement MultiToneAmpDataElement
        {
            get
            {
                return new NativeDataElement(() =>
                                             {
                                                 var result = new double[MeasurementResultList.Count];
                                                 int i = 0;
                                                 foreach (var element in MeasurementResultList)
                                                 {
                                                     result[i] = element.Amplitude;
                                                     i++;
                                                 }
                                                 return result;
                                             }, NationalInstruments.Analysis.Design.TestPanel.Resources.TPStrings.TM_AmplitudesElementName, TestPanelTitle, true,
                                             SolvaNia.DoubleArray1D);
            }
        }
        public IDataElement MultiTonePhaseDataElement
        {
            get
            {
                return new NativeDataElement(() =>
                                             {
                                                 var result = new double[MeasurementResultList.Count];
                                                 int i = 0;
                                                 foreach (var element in MeasurementResultList)
                                                 {
                                                     result[i] = element.Phase;
                                                     i++;
                                                 }
                                                 return result;
                                             }, NationalInstruments.Analysis.Design.TestPanel.Resources.TPStrings.TM_PhasesElementName, TestPanelTitle, true, SolvaNia.DoubleArray1D);
            }
        }

        // single tone output
        public double SingleToneFrequency
        {
            get
            {
                // Returns 0 until a single-tone run has written the frequency output. The same
                // applies to the amplitude and phase getters below.
                var freqTerminalValue = this[FrequencyTerminalName];
                return freqTerminalValue != null ? (double)freqTerminalValue : 0;
            }
        }

        public double SingleToneAmplitude
        {
            get
            {
                var ampTerminalValue = this[AmplitudeTerminalName];
                return ampTerminalValue != null ? (double)ampTerminalValue : 0;
            }
        }

        public double SingleTonePhase
        {
            get
            {
                var phaseTerminalValue = this[PhaseTerminalName];
                return phaseTerminalValue != null ? (double)phaseTerminalValue : 0;
            }
        }

        public IDataElement SingleToneFrequencyDataElement
        {
            get
            {
                // Returns null in multiple-tone mode. The SelectedFunctionIdentifier case in
                // HandlePropertyChanged re-raises these three elements when the mode switches.
                if (IsSingleToneMeasurements)
                {
                    return new NativeDataElement(() => this.SingleToneFrequency,
                                                 NationalInstruments.Analysis.Design.TestPanel.Resources.TPStrings.TM_FrequencyElementName,
                                                 TestPanelTitle, true,
                                                 SolvaNia.Double);
                }
                return null;
            }
        }

        public IDataElement SingleToneAmpDataElement
        {
            get
            {
                if (IsSingleToneMeasurements)
                {
                    return new NativeDataElement(() => this.SingleToneAmplitude,
                                                 NationalInstruments.Analysis.Design.TestPanel.Resources.TPStrings.TM_AmplitudeElementName, TestPanelTitle,
                                                 true, SolvaNia.Double);
                }
                return null;
            }
        }

        public IDataElement SingleTonePhaseDataElement
        {
            get
            {
                if (IsSingleToneMeasurements)
                {
                    return new NativeDataElement(() => this.SingleTonePhase,
                                                 NationalInstruments.Analysis.Design.TestPanel.Resources.TPStrings.TM_PhaseElementName, TestPanelTitle, true,
                                                 SolvaNia.Double);
                }
                return null;
            }
        }
        #endregion

        #region Max Number of Tones

        public void UpdateNumberOfTonesSliderRangeSet()
        {
            // The slider maximum is 20 for fewer than 20 tones, and otherwise 1.25 times the
            // count, rounded. The step is a twentieth of that maximum, rounded. For example, 10
            // tones give a maximum of 20 and a step of 1, and 40 tones give a maximum of 50 and a
            // step of Math.Round(2.5) = 2.
            int maxNumberOfTones = Convert.ToInt32(this[MaxNumberOfTonesTerminalName], CultureInfo.InvariantCulture);
            double sliderMax = Math.Round(maxNumberOfTones < 20 ? 20 : maxNumberOfTones * 1.25);
            NumberOfTonesSliderRangeSet =
                new Collection<RangeSliderOption>
                    {
                        new RangeSliderOption(string.Empty, 1, sliderMax, Math.Round(sliderMax / 20.0))
                    };
        }

        public int MaxNumberOfTones
        {
            get
            {
                return _maxNumberOfTones;
            }
            set
            {
                // Does nothing when the value is unchanged. Otherwise, a value that differs from
                // the terminal is written back to the terminal. When it already matches, only the
                // slider range is rebuilt.
                if (!_maxNumberOfTones.Equals(value))
                {
                    _maxNumberOfTones = value;

                    if (!_maxNumberOfTones.Equals(Convert.ToInt32(this[MaxNumberOfTonesTerminalName], CultureInfo.InvariantCulture)))
                    {
                        this[MaxNumberOfTonesTerminalName] = _maxNumberOfTones;
                    }
                    else
                    {
                        UpdateNumberOfTonesSliderRangeSet();
                    }

                    NotifyPropertyChanged("MaxNumberOfTones");
                }
            }
        }
        private int _maxNumberOfTones;

        public Collection<RangeSliderOption> NumberOfTonesSliderRangeSet
        {
            get
            {
                // Before UpdateNumberOfTonesSliderRangeSet first runs, the slider defaults to one
                // option from 1 to 20 in steps of 1.
                return _numberOfTonesSliderRangeSet ??
                       (_numberOfTonesSliderRangeSet =
                        new Collection<RangeSliderOption>(new List<RangeSliderOption>
                        { // default value
                            new RangeSliderOption(string.Empty, 1, 20, 1)
                        }));
            }
            set
            {
                _numberOfTonesSliderRangeSet = value;
                NotifyPropertyChanged("NumberOfTonesSliderRangeSet");
            }
        }
        #endregion
    }
}
