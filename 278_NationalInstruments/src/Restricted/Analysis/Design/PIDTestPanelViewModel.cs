using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using NationalInstruments.Analysis.Design.TestPanel.Resources;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataValues;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.TestPanel.Design;

namespace NationalInstruments.Restricted.Analysis.Design
{
    /// <summary>
    /// View model of the PID test panel
    /// </summary>
    internal class PIDTestPanelViewModel : BaseAnalysisTestPanelViewModel
    {
         #region Constants
        /// <summary>
        /// Identifiers of the three group nodes in ModeSelections; they are not among the eight
        /// function identifiers that the mode predicates and the preview file map compare against.
        /// </summary>
        private static readonly string _pidModeIdentifier = "PID";
        private static readonly string _piModeIdentifier = "PI";
        private static readonly string _pdModeIdentifier = "PD";
        /// <summary>
        /// Joined with one of the image names below in PIDTopologyImage to form the resource path
        /// of the topology picture for the selected variant.
        /// </summary>
        private static readonly string TopologyImageBasePath = "/NationalInstruments.Analysis.Design;component/TestPanel/Resources/";
        private static readonly string PIDAcademicImageName = "PID_Academic.png";
        private static readonly string PIDParallelImageName = "PID_Parallel.png";
        private static readonly string PIDSeriesImageName = "PID_Series.png";
        private static readonly string PIAcademicImageName = "PI_Academic.png";
        private static readonly string PIParallelImageName = "PI_Parallel.png";
        private static readonly string PDAcademicImageName = "PD_Academic.png";
        private static readonly string PDParallelImageName = "PD_Parallel.png";
        private static readonly string PAcademicImageName = "P_Academic.png";
        /// <summary>
        /// One of eight qualified-name identifiers, one per controller variant. Each one is a leaf
        /// in ModeSelections, a key in _functionIdentifierToQualifiedName and a case in the mode
        /// predicates, so a new variant needs an entry in all three places.
        /// </summary>
        internal static readonly string PContinuousAcademicSingleChannelFunctionIdentifier = PaletteElement.CreateQualifiedNameIdentifier(AnalysisMethodCallNames.PContinuousAcademicSingleChannel);
        private static readonly string PIDContinuousAcademicSingleChannelFunctionIdentifier = PaletteElement.CreateQualifiedNameIdentifier(AnalysisMethodCallNames.PIDContinuousAcademicSingleChannel);
        private static readonly string PIDContinuousParallelSingleChannelFunctionIdentifier = PaletteElement.CreateQualifiedNameIdentifier(AnalysisMethodCallNames.PIDContinuousParallelSingleChannel);
        private static readonly string PIDContinuousSeriesSingleChannelFunctionIdentifier = PaletteElement.CreateQualifiedNameIdentifier(AnalysisMethodCallNames.PIDContinuousSeriesSingleChannel);
        private static readonly string PIContinuousAcademicSingleChannelFunctionIdentifier = PaletteElement.CreateQualifiedNameIdentifier(AnalysisMethodCallNames.PIContinuousAcademicSingleChannel);
        private static readonly string PIContinuousParallelSingleChannelFunctionIdentifier = PaletteElement.CreateQualifiedNameIdentifier(AnalysisMethodCallNames.PIContinuousParallelSingleChannel);
        private static readonly string PDContinuousAcademicSingleChannelFunctionIdentifier = PaletteElement.CreateQualifiedNameIdentifier(AnalysisMethodCallNames.PDContinuousAcademicSingleChannel);
        private static readonly string PDContinuousParallelSingleChannelFunctionIdentifier = PaletteElement.CreateQualifiedNameIdentifier(AnalysisMethodCallNames.PDContinuousParallelSingleChannel);
        /// <summary>
        /// Decimal places kept when gains, weightings and output limits are written to the preview
        /// and when cached gains are read, so 1.23456789 becomes 1.234568.
        /// </summary>
        private const int RoundDigit = 6;
        /// <summary>
        /// Terminal names used as keys both for the PreviewProvider indexer and for the inputs and
        /// outputs dictionaries in Invoke, so each must match the terminal name exactly.
        /// </summary>
        private const string ProcessVariableTerminalName = "process variable";
        /// <summary>
        /// Gains terminal used in the PID modes; it holds a four-element cluster of proportional,
        /// integral, derivative and alpha values.
        /// </summary>
        private const string PIDContinuousAcademicSingleChannelPIDGainsTerminalName = "PID gains";
        /// <summary>
        /// Gains terminal used in the PI modes; a two-element cluster of proportional and integral
        /// values.
        /// </summary>
        private const string PIGainsTerminalName = "PI gains";
        /// <summary>
        /// Gains terminal used in the PD modes; a three-element cluster of proportional, derivative
        /// and alpha values.
        /// </summary>
        private const string PDGainsTerminalName = "PD gains";
        /// <summary>
        /// Gains terminal used in P mode, where it holds a single number rather than a cluster.
        /// </summary>
        private const string ProportionalGainTerminalName = "proportional gain";        
        private const string OutputRangeTerminalName = "output range";
        private const string ManualControlTerminalName = "manual control";
        private const string OutputTerminalName = "output";
        private const string ErrorTerminalName = "error";
        private const string ActionsTerminalName = "actions";
        /// <summary>
        /// Weighting terminal used in the PID and PD modes; a two-element cluster with the
        /// proportional weighting at index 0 and the derivative weighting at index 1.
        /// </summary>
        private const string PIDContinuousAcademicSingleChannelSetpointWeightingTerminalName = "setpoint weighting";
        private const string FeedforwardInputTerminalName = "feedforward input";
        /// <summary>
        /// Weighting terminal used in the PI and P modes, where it holds a single number.
        /// </summary>
        private const string ProportionalWeightingBetaTerminalName = "proportional weighting [beta]";
        /// <summary>
        /// Also matched as a property name in HandlePropertyChanged, where a change to dt
        /// recomputes the point count.
        /// </summary>
        internal const string DtTerminalName = "dt";
        internal const string SetpointTerminalName = "setpoint";
        #endregion Constants

        #region Fields
        /// <summary>
        /// Mode tree, built on the first read of ModeSelections and reused after that.
        /// </summary>
        private TestPanelModeSelectionInfo _modeSelections;
        /// <summary>
        /// Plant output carried from one sample to the next inside Invoke and fed back as the
        /// process variable of the following controller step; Invoke resets it to 0 at the start of
        /// every run.
        /// </summary>
        private double _processVariable;
        /// <summary>
        /// Setpoint value before the step; it also serves as the plant's initial state and as the
        /// offset that SetpointStep is measured from.
        /// </summary>
        private double _initialState;
        /// <summary>
        /// True only while the first sample of a run is computed; it is passed to the controller as
        /// its initialize flag and by reference to the plant routine, then cleared.
        /// </summary>
        private bool _firstTimeInvoke = true;
        /// <summary>
        /// Number of samples in one run. The default of 400 is replaced by FinalTime divided by dt
        /// once a preview is bound.
        /// </summary>
        private long _oneShotPointsNumber = 400;
        /// <summary>
        /// Step, disturbance and final times are in the same units as dt, because Invoke divides
        /// each by dt to get a sample index; binding a preview resets the step to FinalTime / 10
        /// and the disturbance to FinalTime / 2.
        /// </summary>
        private long _stepTiming = 10;
        private long _disturbanceTiming = 50;
        private double _disturbanceStep = 10;
        private double _finalTime = 200;
        /// <summary>
        /// Set once a preview has been bound; before that, edits to timing and plant properties do
        /// not start an output update.
        /// </summary>
        private bool _isBoundToPreview;
        /// <summary>
        /// True between PIDGainsTimerStart and PIDGainsTimerStop; it enables write throttling in
        /// the gain setters and keeps the cached gains from being cleared on terminal changes.
        /// </summary>
        private bool _isPIDGainsThumbDragging;
        /// <summary>
        /// True while the setpoint step control is dragged; it suppresses graph Y-axis rescaling
        /// until the drag completes.
        /// </summary>
        private bool _isSetpointStepDragging;
        private IRange _processVariableGraphVerticalRange;
        /// <summary>
        /// Visibility of the five output-signal plots; only the manipulated variable is shown by
        /// default.
        /// </summary>
        private bool _isManipulatedVariableSignalVisible = true;
        private bool _isErrorSignalVisible;
        private bool _isProportionalActionSignalVisible;
        private bool _isIntegralActionSignalVisible;
        private bool _isDerivativeActionSignalVisible;
        /// <summary>
        /// Cached gains, with NaN meaning not yet read from the preview. The getters fill them
        /// lazily, ClearCachedPIDGains resets them, and PIDGainsTimerStop writes them back.
        /// </summary>
        private double _pidGains_Proportional = Double.NaN;
        private double _pidGains_Integral = Double.NaN;
        private double _pidGains_Derivative = Double.NaN;
        private double _pidGains_Alpha = Double.NaN;
        /// <summary>
        /// Plant model parameters passed to the plant routine on every sample; the plant type
        /// selects how delay and immediate response are used in Invoke.
        /// </summary>
        private double _plantStaticGain = 2.5;
        private double _plantLag = 2.5;
        private double _plantDelay;
        private int _selectedPlantType;

        /// <summary>
        /// Maps each of the eight function identifiers to its preview source file.
        /// PreviewSourceFileName indexes it directly, so an identifier missing here throws
        /// KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<string, QualifiedName> _functionIdentifierToQualifiedName = new Dictionary<string, QualifiedName>()
        {
            { PIDContinuousAcademicSingleChannelFunctionIdentifier, new QualifiedName("PIDTestPanelPreview_PIDAcademic.gvi") },
            { PIDContinuousParallelSingleChannelFunctionIdentifier, new QualifiedName("PIDTestPanelPreview_PIDParallel.gvi") },
            { PIDContinuousSeriesSingleChannelFunctionIdentifier, new QualifiedName("PIDTestPanelPreview_PIDSeries.gvi") },
            { PIContinuousAcademicSingleChannelFunctionIdentifier, new QualifiedName("PIDTestPanelPreview_PIAcademic.gvi") },
            { PIContinuousParallelSingleChannelFunctionIdentifier, new QualifiedName("PIDTestPanelPreview_PIParallel.gvi") },
            { PDContinuousAcademicSingleChannelFunctionIdentifier, new QualifiedName("PIDTestPanelPreview_PDAcademic.gvi") },
            { PDContinuousParallelSingleChannelFunctionIdentifier, new QualifiedName("PIDTestPanelPreview_PDParallel.gvi") },
            { PContinuousAcademicSingleChannelFunctionIdentifier, new QualifiedName("PIDTestPanelPreview_PAcademic.gvi") },
        };

        /// <summary>
        /// Throttle timer, created on first access to PIDGainsSliderTimer and disposed in
        /// DetachFromContainer.
        /// </summary>
        private PlatformDispatcherTimer _pidGainsSliderTimer;
        /// <summary>
        /// Result waveforms, created with 0 as their size argument. Invoke replaces every one of
        /// them with a new object built from its result array.
        /// </summary>
        private AnalogWaveform<double> _setpointSignal = new AnalogWaveform<double>(0);
        private AnalogWaveform<double> _processVariableSignal = new AnalogWaveform<double>(0);
        private AnalogWaveform<double> _manipulatedVariableSignal = new AnalogWaveform<double>(0);
        private AnalogWaveform<double> _errorSignal = new AnalogWaveform<double>(0);
        /// <summary>
        /// The three action signals hold the first, second and third elements of the controller's
        /// actions cluster, which CalculatePIDContinuousOneSinglePoint builds as proportional,
        /// integral and derivative.
        /// </summary>
        private AnalogWaveform<double> _actionSignal1 = new AnalogWaveform<double>(0);
        private AnalogWaveform<double> _actionSignal2 = new AnalogWaveform<double>(0);
        private AnalogWaveform<double> _actionSignal3 = new AnalogWaveform<double>(0);

        /// <summary>
        /// Tick period of the throttle timer; while a gain slider is dragged, each tick allows one
        /// more write to the preview.
        /// </summary>
        private readonly TimeSpan _interval = TimeSpan.FromMilliseconds(300);
        /// <summary>
        /// True when the next gain set may be written to the preview. It starts true so that sets
        /// made outside a drag always write through; the timer handler and PIDGainsTimerStop set
        /// it, and ResetTimerFlagIfDragging clears it.
        /// </summary>
        private bool _isSliderTimerFired = true;
        /// <summary>
        /// Guards _isSliderTimerFired between the gain setters and the timer handler.
        /// </summary>
        private readonly object _sliderMovingLock = new object(); 
        #endregion Fields

        /// <summary>
        /// The enum type to indicate how PID gains are used in iterative algorithm.
        /// </summary>
        private enum PIDGainsPattern
        {
            /// <summary>
            /// The numeric values of these members (Academic 0, Parallel 1, Series 2) are cast to
            /// Byte and passed to the native controller routines, so reordering them changes which
            /// algorithm runs.
            /// </summary>
            Academic,
            Parallel,
            Series
        }

        /// <summary>
        /// Selects which cluster layout GetClusterElementIndex resolves an element name against.
        /// </summary>
        private enum PIDClusterName
        {
            PIDGains,
            SetpointWeighting            
        }

        public PIDTestPanelViewModel(PlatformVisual view, ICompositionHost testPanelHost)
            : base(view, testPanelHost)
        {
            // The middle value 1 is the geometric mean of the bounds, because 0.0001 × 10000 = 1.
            PIDGainSliderMinValue = 0.0001;
            PIDGainSliderMiddleValue = 1;
            PIDGainSliderMaxValue = 10000;
        }

        #region Properties
        /// <summary>
        /// Builds a tree on first read: an empty root with PID (academic, parallel, series), PI
        /// (academic, parallel) and PD (academic, parallel) groups, plus P as a direct leaf. That
        /// gives eight selectable leaves, one per function identifier.
        /// </summary>
        public override TestPanelModeSelectionInfo ModeSelections
        {
            get
            {
                if (_modeSelections == null)
                {
                    // The root carries empty label and identifier strings; only its descendants
                    // are meant to be chosen.
                    var all = new TestPanelModeSelectionInfo(string.Empty, string.Empty);

                    var pidMode = new TestPanelModeSelectionInfo(TPStrings.PID_PIDModeCommandLabel, _pidModeIdentifier);
                    all.AddChild(pidMode);
                    var pid = new TestPanelModeSelectionInfo(TPStrings.PID_AcademicModeCommandLabel, PIDContinuousAcademicSingleChannelFunctionIdentifier);
                    pidMode.AddChild(pid);
                    pid = new TestPanelModeSelectionInfo(TPStrings.PID_ParallelModeCommandLabel, PIDContinuousParallelSingleChannelFunctionIdentifier);
                    pidMode.AddChild(pid);
                    pid = new TestPanelModeSelectionInfo(TPStrings.PID_SeriesModeCommandLabel, PIDContinuousSeriesSingleChannelFunctionIdentifier);
                    pidMode.AddChild(pid);

                    pidMode = new TestPanelModeSelectionInfo(TPStrings.PID_PIModeCommandLabel, _piModeIdentifier);
                    all.AddChild(pidMode);
                    pid = new TestPanelModeSelectionInfo(TPStrings.PID_AcademicModeCommandLabel, PIContinuousAcademicSingleChannelFunctionIdentifier);
                    pidMode.AddChild(pid);
                    pid = new TestPanelModeSelectionInfo(TPStrings.PID_ParallelModeCommandLabel, PIContinuousParallelSingleChannelFunctionIdentifier);
                    pidMode.AddChild(pid);

                    pidMode = new TestPanelModeSelectionInfo(TPStrings.PID_PDModeCommandLabel, _pdModeIdentifier);
                    all.AddChild(pidMode);
                    pid = new TestPanelModeSelectionInfo(TPStrings.PID_AcademicModeCommandLabel, PDContinuousAcademicSingleChannelFunctionIdentifier);
                    pidMode.AddChild(pid);
                    pid = new TestPanelModeSelectionInfo(TPStrings.PID_ParallelModeCommandLabel, PDContinuousParallelSingleChannelFunctionIdentifier);
                    pidMode.AddChild(pid);

                    // P has a single variant, so its entry is a leaf that carries the function
                    // identifier itself instead of a group identifier.
                    pidMode = new TestPanelModeSelectionInfo(TPStrings.PID_PModeCommandLabel, PContinuousAcademicSingleChannelFunctionIdentifier);
                    all.AddChild(pidMode);

                    _modeSelections = all;
                }
                return _modeSelections;
            }
        }

        /// <summary>
        /// Formats the time label and the seconds unit with the invariant culture into the shared
        /// axis-label format.
        /// </summary>
        public string GraphHorizontalAxisLabel
        {
            get
            {
                return String.Format(CultureInfo.InvariantCulture, TPStrings.TP_DefinitionAndUnitsGraphAxisLabelFormat,
                                     TPStrings.TP_TimeAxisLabel, TPStrings.TP_SecondsUnitLabel);
            }
        }
        /// <summary>
        /// PID gain slider min value
        /// </summary>
        public double PIDGainSliderMinValue { get; set; }
        /// <summary>
        /// PID gain slider middle value
        /// </summary>
        public double PIDGainSliderMiddleValue { get; set; }
        /// <summary>
        /// PID gain slider max value
        /// </summary>
        public double PIDGainSliderMaxValue { get; set; }

        /// <summary>
        /// Path for PID topology graph image.
        /// </summary>
        public string PIDTopologyImage
        {
            // Returns the image resource path for the selected variant, or an empty string when
            // the identifier is none of the eight.
            get
            {
                if (SelectedFunctionIdentifier == PIDContinuousAcademicSingleChannelFunctionIdentifier)
                {
                    return TopologyImageBasePath + PIDAcademicImageName;
                }
                else if (SelectedFunctionIdentifier == PIDContinuousParallelSingleChannelFunctionIdentifier)
                {
                    return TopologyImageBasePath + PIDParallelImageName;
                }
                else if (SelectedFunctionIdentifier == PIDContinuousSeriesSingleChannelFunctionIdentifier)
                {
                    return TopologyImageBasePath + PIDSeriesImageName;
                }
                else if (SelectedFunctionIdentifier == PIContinuousAcademicSingleChannelFunctionIdentifier)
                {
                    return TopologyImageBasePath + PIAcademicImageName;
                }
                else if (SelectedFunctionIdentifier == PIContinuousParallelSingleChannelFunctionIdentifier)
                {
                    return TopologyImageBasePath + PIParallelImageName;
                }
                else if (SelectedFunctionIdentifier == PDContinuousAcademicSingleChannelFunctionIdentifier)
                {
                    return TopologyImageBasePath + PDAcademicImageName;
                }
                else if (SelectedFunctionIdentifier == PDContinuousParallelSingleChannelFunctionIdentifier)
                {
                    return TopologyImageBasePath + PDParallelImageName;
                }
                else if (SelectedFunctionIdentifier == PContinuousAcademicSingleChannelFunctionIdentifier)
                {
                    return TopologyImageBasePath + PAcademicImageName;
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        public string PIDTopologyName
        {
            // Returns the localized topology name for the selected variant, or an empty string for
            // an unknown identifier.
            get
            {
                if (SelectedFunctionIdentifier == PIDContinuousAcademicSingleChannelFunctionIdentifier)
                {
                    return TPStrings.PIDTopology_PIDAcademic;
                }
                else if (SelectedFunctionIdentifier == PIDContinuousParallelSingleChannelFunctionIdentifier)
                {
                    return TPStrings.PIDTopology_PIDParallel;
                }
                else if (SelectedFunctionIdentifier == PIDContinuousSeriesSingleChannelFunctionIdentifier)
                {
                    return TPStrings.PIDTopology_PIDSeries;
                }
                else if (SelectedFunctionIdentifier == PIContinuousAcademicSingleChannelFunctionIdentifier)
                {
                    return TPStrings.PIDTopology_PIAcademic;
                }
                else if (SelectedFunctionIdentifier == PIContinuousParallelSingleChannelFunctionIdentifier)
                {
                    return TPStrings.PIDTopology_PIParallel;
                }
                else if (SelectedFunctionIdentifier == PDContinuousAcademicSingleChannelFunctionIdentifier)
                {
                    return TPStrings.PIDTopology_PDAcademic;
                }
                else if (SelectedFunctionIdentifier == PDContinuousParallelSingleChannelFunctionIdentifier)
                {
                    return TPStrings.PIDTopology_PDParallel;
                }
                else if (SelectedFunctionIdentifier == PContinuousAcademicSingleChannelFunctionIdentifier)
                {
                    return TPStrings.PIDTopology_PAcademic;
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        public string ProportionalGainLabel
        {
            // Academic and series variants use the proportional label of their own pattern;
            // parallel variants use the parallel label. An unknown identifier yields an empty
            // string.
            get
            {
                if (IsAcademic)
                {
                    return TPStrings.PID_AcademicProportionalGainLabel;
                }
                else if (IsParallel)
                {
                    return TPStrings.PID_ParallelProportionalGainLabel;
                }
                else if (IsSeries)
                {
                    return TPStrings.PID_SeriesProportionalGainLabel;
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        public string IntegralGainLabel
        {
            // Academic and series variants use the integral-time resource string, and parallel
            // variants use the integral-gain resource string.
            get
            {
                if (IsAcademic)
                {
                    return TPStrings.PID_AcademicIntegralTimeLabel;
                }
                else if (IsParallel)
                {
                    return TPStrings.PID_ParallelIntegralGainLabel;
                }
                else if (IsSeries)
                {
                    return TPStrings.PID_SeriesIntegralTimeLabel;
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        public string DerivativeGainLabel
        {
            // Same split as IntegralGainLabel: time labels for academic and series, gain label for
            // parallel.
            get
            {
                if (IsAcademic)
                {
                    return TPStrings.PID_AcademicDerivativeTimeLabel;
                }
                else if (IsParallel)
                {
                    return TPStrings.PID_ParallelDerivativeGainLabel;
                }
                else if (IsSeries)
                {
                    return TPStrings.PID_SeriesDerivativeTimeLabel;
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Read-only here; it changes only through the FinalTime setter and the dt case of
        /// HandlePropertyChanged, both of which derive it from FinalTime divided by dt.
        /// </summary>
        public long OneShotPointsNumber
        {
            get { return _oneShotPointsNumber; }
        }

        /// <summary>
        /// Each change raises StepTiming, which HandlePropertyChanged turns into an output update
        /// once a preview is bound; Invoke converts it to the sample index where the setpoint
        /// steps.
        /// </summary>
        public long StepTiming
        {
            get { return _stepTiming; }
            set
            {
                if (_stepTiming != value && !Double.IsNaN(value))
                {
                    _stepTiming = value;
                    NotifyPropertyChanged("StepTiming");
                }
            }
        }

        /// <summary>
        /// Converted by Invoke to the sample index from which the disturbance step is added to the
        /// plant.
        /// </summary>
        public long DisturbanceTiming
        {
            get { return _disturbanceTiming; }
            set
            {
                if (_disturbanceTiming != value && !Double.IsNaN(value))
                {
                    _disturbanceTiming = value;
                    NotifyPropertyChanged("DisturbanceTiming");
                }
            }
        }

        /// <summary>
        /// Size of the disturbance fed to the plant from DisturbanceTiming to the end of the run.
        /// </summary>
        public double DisturbanceStep
        {
            get { return _disturbanceStep; }
            set
            {
                if (_disturbanceStep != value && !Double.IsNaN(value))
                {
                    _disturbanceStep = value;
                    NotifyPropertyChanged("DisturbanceStep");
                }
            }
        }

        /// <summary>
        /// Also raises SetpointStep, because that value is the preview setpoint minus this one and
        /// so changes even though the setpoint itself is untouched.
        /// </summary>
        public double InitialState
        {
            get { return _initialState; }
            set
            {
                if (_initialState != value && !Double.IsNaN(value))
                {
                    _initialState = value;
                    NotifyPropertyChanged("InitialState");
                    NotifyPropertyChanged("SetpointStep");
                }
            }
        }

        /// <summary>
        /// Changing the final time also changes the number of samples, provided a preview is
        /// present and dt is non-zero.
        /// </summary>
        public double FinalTime
        {
            get { return _finalTime; }
            set
            {
                if (_finalTime != value && !Double.IsNaN(value))
                {
                    _finalTime = value;
                    if (PreviewProvider != null && TimeInterval != 0)
                    {
                        // Convert.ToInt64 rounds to the nearest integer, with ties to even; for
                        // example FinalTime 200 and dt 0.5 give 400 points, and FinalTime 200 and
                        // dt 0.3 give 667.
                        _oneShotPointsNumber = Convert.ToInt64(_finalTime/TimeInterval, CultureInfo.InvariantCulture);
                    }
                    NotifyPropertyChanged("FinalTime");
                }
            }
        }

        /// <summary>
        /// Plant parameters notify only on change; HandlePropertyChanged reruns the outputs for
        /// each change once a preview is bound.
        /// </summary>
        public double PlantStaticGain
        {
            get { return _plantStaticGain; }
            set
            {
                if (_plantStaticGain != value)
                {
                    _plantStaticGain = value;
                    NotifyPropertyChanged("PlantStaticGain");
                }
            }
        }

        public double PlantLag
        {
            get { return _plantLag; }
            set
            {
                if (_plantLag != value)
                {
                    _plantLag = value;
                    NotifyPropertyChanged("PlantLag");
                }
            }
        }

        public double PlantDelay
        {
            get { return _plantDelay; }
            set
            {
                if (_plantDelay != value)
                {
                    _plantDelay = value;
                    NotifyPropertyChanged("PlantDelay");
                }
            }
        }

        /// <summary>
        /// Reads the proportional gain from the cache, loading it from the preview only while the
        /// cache is NaN: from the scalar gains terminal in P mode, or from index 0 of the gains
        /// cluster in the other modes.
        /// </summary>
        public double PIDGains_Proportional
        {
            get
            {
                // Double.Equals is used because it treats NaN as equal to NaN, whereas == would
                // never match the NaN sentinel.
                if (_pidGains_Proportional.Equals(Double.NaN) && PreviewProvider != null)
                {
                    if (IsPMode)
                    {
                        _pidGains_Proportional = Convert.ToDouble(PreviewProvider[PIDGainsTerminalName], CultureInfo.InvariantCulture);
                    }
                    else if(IsPIDMode || IsPIMode || IsPDMode)
                    {
                        var cluster = PreviewProvider[PIDGainsTerminalName] as ICluster;
                        int elementIndex = GetClusterElementIndex(PIDClusterName.PIDGains, "PIDGains_Proportional");
                        _pidGains_Proportional = Convert.ToDouble(cluster[elementIndex], CultureInfo.InvariantCulture);
                    }
                }
                // Rounded on read as well, so the slider sees the same six-digit value that is
                // written to the preview.
                return Math.Round(_pidGains_Proportional, RoundDigit);
            }

            // Stores the value in the cache first, then writes it to the preview only when the
            // throttle flag allows it. Otherwise it just raises the property so the binding
            // re-reads the cached value.
            set
            {
                _pidGains_Proportional = value;
                if (_isSliderTimerFired)
                {
                    lock (_sliderMovingLock)
                    {
                        // During a drag this clears the flag so the following sets are not written
                        // until the next timer tick.
                        ResetTimerFlagIfDragging();
                        if (IsPMode)
                        {
                            // Skips the write when the preview already holds the value, so no
                            // terminal change is raised for an unchanged gain.
                            if (Convert.ToDouble(PreviewProvider[PIDGainsTerminalName], CultureInfo.InvariantCulture) == value) return;
                            PreviewProvider[PIDGainsTerminalName] = value;
                        }
                        else if(IsPIDMode || IsPIMode || IsPDMode)
                        {
                            var cluster = PreviewProvider[PIDGainsTerminalName] as ICluster;
                            int elementIndex = GetClusterElementIndex(PIDClusterName.PIDGains, "PIDGains_Proportional");
                            if (Convert.ToDouble(cluster[elementIndex], CultureInfo.InvariantCulture) == value) return;
                            // The cluster is deep-copied, changed and then assigned as a whole;
                            // the preview's current cluster is not modified in place.
                            var resultCluster = ((IDeepCopyData)cluster).DeepCopy() as ICluster;
                            resultCluster[elementIndex] = Math.Round(value, RoundDigit);
                            PreviewProvider[PIDGainsTerminalName] = resultCluster;
                        }
                    }
                }
                else
                {
                    // Reached during a drag between timer ticks. The getter returns the cached
                    // value here because the cache is no longer NaN.
                    NotifyPropertyChanged("PIDGains_Proportional");
                }
            }
        }

        /// <summary>
        /// Only PID and PI modes have an integral gain; in PD and P modes the cache stays NaN, and
        /// Math.Round of NaN returns NaN.
        /// </summary>
        public double PIDGains_Integral
        {
            get
            {
                if (_pidGains_Integral.Equals(Double.NaN) && PreviewProvider != null)
                {
                    if (IsPIDMode || IsPIMode)
                    {
                        var cluster = PreviewProvider[PIDGainsTerminalName] as ICluster;
                        int elementIndex = GetClusterElementIndex(PIDClusterName.PIDGains, "PIDGains_Integral");
                        _pidGains_Integral = Convert.ToDouble(cluster[elementIndex], CultureInfo.InvariantCulture);
                    }
                }
                return Math.Round(_pidGains_Integral, RoundDigit);
            }

            set
            {
                _pidGains_Integral = value;
                if (_isSliderTimerFired)
                {
                    lock (_sliderMovingLock)
                    {
                        ResetTimerFlagIfDragging();
                        if (IsPIDMode || IsPIMode)
                        {
                            var cluster = PreviewProvider[PIDGainsTerminalName] as ICluster;
                            int elementIndex = GetClusterElementIndex(PIDClusterName.PIDGains, "PIDGains_Integral");
                            if (Convert.ToDouble(cluster[elementIndex], CultureInfo.InvariantCulture) == value) return;
                            var resultCluster = ((IDeepCopyData)cluster).DeepCopy() as ICluster;
                            resultCluster[elementIndex] = Math.Round(value, RoundDigit);
                            PreviewProvider[PIDGainsTerminalName] = resultCluster;
                        }
                    }
                }
                else
                {
                    NotifyPropertyChanged("PIDGains_Integral");
                }
            }
        }

        /// <summary>
        /// The derivative gain sits at index 2 of the PID cluster but at index 1 of the PD cluster;
        /// GetClusterElementIndex resolves this.
        /// </summary>
        public double PIDGains_Derivative
        {
            get
            {
                if (_pidGains_Derivative.Equals(Double.NaN) && PreviewProvider != null)
                {
                    if (IsPIDMode || IsPDMode)
                    {
                        var cluster = PreviewProvider[PIDGainsTerminalName] as ICluster;
                        int elementIndex = GetClusterElementIndex(PIDClusterName.PIDGains, "PIDGains_Derivative");
                        _pidGains_Derivative = Convert.ToDouble(cluster[elementIndex], CultureInfo.InvariantCulture);
                    }
                }
                return Math.Round(_pidGains_Derivative, RoundDigit);
            }

            set
            {
                _pidGains_Derivative = value;
                if (_isSliderTimerFired)
                {
                    lock (_sliderMovingLock)
                    {
                        ResetTimerFlagIfDragging();
                        if (IsPIDMode || IsPDMode)
                        {
                            var cluster = PreviewProvider[PIDGainsTerminalName] as ICluster;
                            int elementIndex = GetClusterElementIndex(PIDClusterName.PIDGains, "PIDGains_Derivative");
                            if (Convert.ToDouble(cluster[elementIndex], CultureInfo.InvariantCulture) == value) return;
                            var resultCluster = ((IDeepCopyData)cluster).DeepCopy() as ICluster;
                            resultCluster[elementIndex] = Math.Round(value, RoundDigit);
                            PreviewProvider[PIDGainsTerminalName] = resultCluster;
                        }
                    }
                }
                else
                {
                    NotifyPropertyChanged("PIDGains_Derivative");
                }
            }
        }

        /// <summary>
        /// Alpha shares the derivative modes: index 3 in the PID cluster and index 2 in the PD
        /// cluster.
        /// </summary>
        public double PIDGains_Alpha
        {
            get
            {
                if (_pidGains_Alpha.Equals(Double.NaN) && PreviewProvider != null)
                {
                    if (IsPIDMode || IsPDMode)
                    {
                        var cluster = PreviewProvider[PIDGainsTerminalName] as ICluster;
                        int elementIndex = GetClusterElementIndex(PIDClusterName.PIDGains, "PIDGains_Alpha");
                        _pidGains_Alpha = Convert.ToDouble(cluster[elementIndex], CultureInfo.InvariantCulture);
                    }
                }
                return Math.Round(_pidGains_Alpha, RoundDigit);
            }

            set
            {
                _pidGains_Alpha = value;
                if (_isSliderTimerFired)
                {
                    lock (_sliderMovingLock)
                    {
                        ResetTimerFlagIfDragging();
                        if (IsPIDMode || IsPDMode)
                        {
                            var cluster = PreviewProvider[PIDGainsTerminalName] as ICluster;
                            int elementIndex = GetClusterElementIndex(PIDClusterName.PIDGains, "PIDGains_Alpha");
                            if (Convert.ToDouble(cluster[elementIndex], CultureInfo.InvariantCulture) == value) return;
                            var resultCluster = ((IDeepCopyData)cluster).DeepCopy() as ICluster;
                            resultCluster[elementIndex] = Math.Round(value, RoundDigit);
                            PreviewProvider[PIDGainsTerminalName] = resultCluster;
                        }
                    }
                }
                else
                {
                    NotifyPropertyChanged("PIDGains_Alpha");
                }
            }
        }

        /// <summary>
        /// In PI and P modes the weighting terminal is a scalar and is returned directly; in PID
        /// and PD modes it is element 0 of the weighting cluster. Without a preview, or for an
        /// unknown mode, NaN is returned.
        /// </summary>
        public double SetpointWeighting_Proportional
        {
            get
            {
                if (PreviewProvider != null)
                {
                    if (IsPIMode || IsPMode)
                    {
                        return Convert.ToDouble(PreviewProvider[SetpointWeightingTerminalName], CultureInfo.InvariantCulture);
                    }
                    if (IsPIDMode || IsPDMode)
                    {
                        var cluster = PreviewProvider[SetpointWeightingTerminalName] as ICluster;
                        int elementIndex = GetClusterElementIndex(PIDClusterName.SetpointWeighting, "SetpointWeighting_Proportional");
                        return Convert.ToDouble(cluster[elementIndex], CultureInfo.InvariantCulture);
                    }
                }
                return Double.NaN;
            }

            set
            {
                // Writes only when the value differs. The scalar case assigns the value as given,
                // while the cluster case rounds it to RoundDigit in a deep copy.
                if (IsPIMode || IsPMode)
                {
                    if (Convert.ToDouble(PreviewProvider[SetpointWeightingTerminalName], CultureInfo.InvariantCulture) == value) return;
                    PreviewProvider[SetpointWeightingTerminalName] = value;
                }
                else if (IsPIDMode || IsPDMode)
                {
                    var cluster = PreviewProvider[SetpointWeightingTerminalName] as ICluster;
                    int elementIndex = GetClusterElementIndex(PIDClusterName.SetpointWeighting, "SetpointWeighting_Proportional");
                    if (Convert.ToDouble(cluster[elementIndex], CultureInfo.InvariantCulture) == value) return;
                    var resultCluster = ((IDeepCopyData)cluster).DeepCopy() as ICluster;
                    resultCluster[elementIndex] = Math.Round(value, RoundDigit);
                    PreviewProvider[SetpointWeightingTerminalName] = resultCluster;
                }
            }
        }

        /// <summary>
        /// Only PID and PD modes have a derivative weighting, at index 1 of the weighting cluster;
        /// all other cases return NaN.
        /// </summary>
        public double SetpointWeighting_Derivative
        {
            get
            {
                if (PreviewProvider != null)
                {
                    if (IsPIDMode || IsPDMode)
                    {
                        var cluster = PreviewProvider[SetpointWeightingTerminalName] as ICluster;
                        int elementIndex = GetClusterElementIndex(PIDClusterName.SetpointWeighting, "SetpointWeighting_Derivative");
                        return Convert.ToDouble(cluster[elementIndex], CultureInfo.InvariantCulture);
                    }
                }
                return Double.NaN;
            }

            set
            {
                if (IsPIDMode || IsPDMode)
                {
                    var cluster = PreviewProvider[SetpointWeightingTerminalName] as ICluster;
                    int elementIndex = GetClusterElementIndex(PIDClusterName.SetpointWeighting, "SetpointWeighting_Derivative");
                    if (Convert.ToDouble(cluster[elementIndex], CultureInfo.InvariantCulture) == value) return;
                    var resultCluster = ((IDeepCopyData)cluster).DeepCopy() as ICluster;
                    resultCluster[elementIndex] = Math.Round(value, RoundDigit);
                    PreviewProvider[SetpointWeightingTerminalName] = resultCluster;
                }
            }
        }

        /// <summary>
        /// The upper output limit is element 0 of the output range cluster. The setter reads the
        /// preview without a null check, so it requires a bound preview.
        /// </summary>
        public double OutputRange_High
        {
            get
            {
                if (PreviewProvider != null)
                {
                    return Convert.ToDouble((PreviewProvider[OutputRangeTerminalName] as ICluster)[0], CultureInfo.InvariantCulture);
                }
                return Double.NaN;
            }

            set
            {
                var cluster = PreviewProvider[OutputRangeTerminalName] as ICluster;
                if (Convert.ToDouble(cluster[0], CultureInfo.InvariantCulture) == value) return;
                var resultCluster = ((IDeepCopyData)cluster).DeepCopy() as ICluster;
                resultCluster[0] = Math.Round(value, RoundDigit);
                PreviewProvider[OutputRangeTerminalName] = resultCluster;
            }
        }

        /// <summary>
        /// The lower output limit is element 1 of the same cluster.
        /// </summary>
        public double OutputRange_Low
        {
            get
            {
                if (PreviewProvider != null)
                {
                    return Convert.ToDouble((PreviewProvider[OutputRangeTerminalName] as ICluster)[1], CultureInfo.InvariantCulture);
                }
                return Double.NaN;
            }

            set
            {
                var cluster = PreviewProvider[OutputRangeTerminalName] as ICluster;
                if (Convert.ToDouble(cluster[1], CultureInfo.InvariantCulture) == value) return;
                var resultCluster = ((IDeepCopyData)cluster).DeepCopy() as ICluster;
                resultCluster[1] = Math.Round(value, RoundDigit);
                PreviewProvider[OutputRangeTerminalName] = resultCluster;
            }
        }

        /// <summary>
        /// Returns 0 when no preview is bound, so SetpointStep is then 0 minus InitialState.
        /// </summary>
        public double Setpoint
        {
            get
            {
                return PreviewProvider == null ? 0 : Convert.ToDouble(PreviewProvider[SetpointTerminalName], CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Measures the setpoint relative to InitialState; setting a step of 5 with InitialState 2
        /// writes a setpoint of 7 to the preview.
        /// </summary>
        public double SetpointStep
        {
            get
            {
                return Setpoint - InitialState;
            }

            set
            {
                if (Setpoint-InitialState != value)
                {
                    PreviewProvider[SetpointTerminalName] = value + InitialState;
                    NotifyPropertyChanged("SetpointStep");
                }
            }
        }

        /// <summary>
        /// Reads dt from the preview on every access and requires a bound preview.
        /// </summary>
        private double TimeInterval
        {
            get
            {
                return Convert.ToDouble(PreviewProvider[DtTerminalName], CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Maps the selected variant to the algorithm pattern passed to the native routines,
        /// falling back to Academic for an identifier that is none of the eight.
        /// </summary>
        private PIDGainsPattern GainsPattern
        {
            get
            {
                if (SelectedFunctionIdentifier == PIDContinuousAcademicSingleChannelFunctionIdentifier ||
                    SelectedFunctionIdentifier == PIContinuousAcademicSingleChannelFunctionIdentifier ||
                    SelectedFunctionIdentifier == PDContinuousAcademicSingleChannelFunctionIdentifier ||
                    SelectedFunctionIdentifier == PContinuousAcademicSingleChannelFunctionIdentifier)
                {
                    return PIDGainsPattern.Academic;
                }
                if (SelectedFunctionIdentifier == PIDContinuousParallelSingleChannelFunctionIdentifier ||
                    SelectedFunctionIdentifier == PIContinuousParallelSingleChannelFunctionIdentifier ||
                    SelectedFunctionIdentifier == PDContinuousParallelSingleChannelFunctionIdentifier)
                {
                    return PIDGainsPattern.Parallel;
                }
                if (SelectedFunctionIdentifier == PIDContinuousSeriesSingleChannelFunctionIdentifier)
                {
                    return PIDGainsPattern.Series;
                }
                //default algorithm is academic
                return PIDGainsPattern.Academic;
            }
        }

        /// <summary>
        /// Raises the change only when the range is first set or no longer equals the previous one,
        /// so repeated rescaling to the same range does not redraw.
        /// </summary>
        public IRange ProcessVariableGraphVerticalRange
        {
            get
            {
                return _processVariableGraphVerticalRange;
            }
            set
            {
                if (_processVariableGraphVerticalRange == null || !_processVariableGraphVerticalRange.Equals(value))
                {
                    _processVariableGraphVerticalRange = value;
                    NotifyPropertyChanged("ProcessVariableGraphVerticalRange");
                }
            }
        }

        /// <summary>
        /// Also raises IsPlantDelayVisible, which is derived from this value.
        /// </summary>
        public int SelectedPlantType
        {
            get
            {
                return _selectedPlantType;
            }
            set
            {
                if (_selectedPlantType != value)
                {
                    _selectedPlantType = value;
                    NotifyPropertyChanged("SelectedPlantType");
                    NotifyPropertyChanged("IsPlantDelayVisible");
                }
            }
        }

        /// <summary>
        /// Created on first access with the 300 ms interval and PIDGainsSliderTimerHandler; after
        /// DetachFromContainer disposes it, the next access creates a new one.
        /// </summary>
        public PlatformDispatcherTimer PIDGainsSliderTimer
        {
            get { return _pidGainsSliderTimer ?? (_pidGainsSliderTimer = new PlatformDispatcherTimer(_interval, PIDGainsSliderTimerHandler)); }
        }

        public bool IsManipulatedVariableSignalVisible
        {
            get { return _isManipulatedVariableSignalVisible; }
            // Each visibility change raises PIDOutputSignals, because that array substitutes a
            // default waveform for every hidden signal.
            set { if (_isManipulatedVariableSignalVisible != value) { _isManipulatedVariableSignalVisible = value; NotifyPropertyChanged("PIDOutputSignals"); } }
        }

        public bool IsErrorSignalVisible
        {
            get { return _isErrorSignalVisible; }
            set { if (_isErrorSignalVisible != value) { _isErrorSignalVisible = value; NotifyPropertyChanged("PIDOutputSignals"); } }
        }

        public bool IsProportionalActionSignalVisible
        {
            get { return _isProportionalActionSignalVisible; }
            set { if (_isProportionalActionSignalVisible != value) { _isProportionalActionSignalVisible = value; NotifyPropertyChanged("PIDOutputSignals"); } }
        }

        public bool IsIntegralActionSignalVisible
        {
            get { return _isIntegralActionSignalVisible; }
            set { if (_isIntegralActionSignalVisible != value) { _isIntegralActionSignalVisible = value; NotifyPropertyChanged("PIDOutputSignals"); } }
        }

        public bool IsDerivativeActionSignalVisible
        {
            get { return _isDerivativeActionSignalVisible; }
            set { if (_isDerivativeActionSignalVisible != value) { _isDerivativeActionSignalVisible = value; NotifyPropertyChanged("PIDOutputSignals"); } }
        }

        /// <summary>
        /// Builds a new two-element array on every read, with the setpoint first and the process
        /// variable second.
        /// </summary>
        public AnalogWaveform<double>[] SetpointAndProcessVariableSignals
        {
            get { return new[] { SetpointSignal, ProcessVariableSignal }; }
        }

        public AnalogWaveform<double> ProcessVariableSignal
        {
            get { return _processVariableSignal; }
        }

        public AnalogWaveform<double> SetpointSignal
        {
            get { return _setpointSignal; }
        }

        public AnalogWaveform<double> ManipulatedVariableSignal
        {
            get { return _manipulatedVariableSignal; }
        }

        public AnalogWaveform<double> ErrorSignal
        {
            get { return _errorSignal; }
        }

        /// <summary>
        /// Always returns five entries in a fixed order (manipulated variable, error, proportional,
        /// integral, derivative), so each signal keeps its index; hidden ones are replaced by
        /// DefaultWaveform of that signal.
        /// </summary>
        public AnalogWaveform<double>[] PIDOutputSignals
        {
            get
            {
                return new[] { IsManipulatedVariableSignalVisible ? ManipulatedVariableSignal : DefaultWaveform(ManipulatedVariableSignal),
                               IsErrorSignalVisible ? ErrorSignal : DefaultWaveform(ErrorSignal),
                               IsProportionalActionSignalVisible ? ProportionalActionSignal : DefaultWaveform(ProportionalActionSignal),
                               IsIntegralActionSignalVisible ? IntegralActionSignal : DefaultWaveform(IntegralActionSignal),
                               IsDerivativeActionSignalVisible ? DerivativeActionSignal : DefaultWaveform(DerivativeActionSignal)};
            }
        }

        /// <summary>
        /// Returns the current waveform object; Invoke swaps in a new object, so callers must
        /// re-read after a run.
        /// </summary>
        public AnalogWaveform<double> ProportionalActionSignal
        {
            get { return _actionSignal1; }
        }

        public AnalogWaveform<double> IntegralActionSignal
        {
            get { return _actionSignal2; }
        }

        public AnalogWaveform<double> DerivativeActionSignal
        {
            get { return _actionSignal3; }
        }

        #region Test panel shared properties
        /// <summary>
        /// Return true if the current select function is any one of PID mode polymorhic instance
        /// </summary>
        private bool IsPIDMode
        {
            // The four mode predicates split the eight function identifiers 3, 2, 2 and 1, so at
            // most one of them is true for any identifier.
            get
            {
                if (SelectedFunctionIdentifier == PIDContinuousAcademicSingleChannelFunctionIdentifier ||
                    SelectedFunctionIdentifier == PIDContinuousParallelSingleChannelFunctionIdentifier ||
                    SelectedFunctionIdentifier == PIDContinuousSeriesSingleChannelFunctionIdentifier)
                    return true;

                return false;
            }
        }

        /// <summary>
        /// Return true if the current select function is any one of PI mode polymorhic instance
        /// </summary>
        private bool IsPIMode
        {
            get
            {
                if (SelectedFunctionIdentifier == PIContinuousAcademicSingleChannelFunctionIdentifier ||
                    SelectedFunctionIdentifier == PIContinuousParallelSingleChannelFunctionIdentifier)
                    return true;

                return false;
            }
        }

        /// <summary>
        /// Return true if the current select function is any one of PD mode polymorhic instance
        /// </summary>
        private bool IsPDMode
        {
            get
            {
                if (SelectedFunctionIdentifier == PDContinuousAcademicSingleChannelFunctionIdentifier ||
                    SelectedFunctionIdentifier == PDContinuousParallelSingleChannelFunctionIdentifier)
                    return true;

                return false;
            }
        }

        /// <summary>
        /// Return true if the current select function is any one of P mode polymorhic instance
        /// </summary>
        private bool IsPMode
        {
            get
            {
                if (SelectedFunctionIdentifier == PContinuousAcademicSingleChannelFunctionIdentifier)
                    return true;

                return false;
            }
        }

        /// <summary>
        /// Test the algorithm is academic or not
        /// </summary>
        private bool IsAcademic
        {
            // The three pattern predicates split the same eight identifiers as 4 academic, 3
            // parallel and 1 series.
            get
            {
                if (SelectedFunctionIdentifier == PIDContinuousAcademicSingleChannelFunctionIdentifier ||
                    SelectedFunctionIdentifier == PIContinuousAcademicSingleChannelFunctionIdentifier ||
                    SelectedFunctionIdentifier == PDContinuousAcademicSingleChannelFunctionIdentifier ||
                    SelectedFunctionIdentifier == PContinuousAcademicSingleChannelFunctionIdentifier)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Test the algorithm is parallel or not
        /// </summary>
        private bool IsParallel
        {
            get
            {
                if (SelectedFunctionIdentifier == PIDContinuousParallelSingleChannelFunctionIdentifier ||
                    SelectedFunctionIdentifier == PIContinuousParallelSingleChannelFunctionIdentifier ||
                    SelectedFunctionIdentifier == PDContinuousParallelSingleChannelFunctionIdentifier)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Test the algorithm is in series or not
        /// </summary>
        private bool IsSeries
        {
            get
            {
                if (SelectedFunctionIdentifier == PIDContinuousSeriesSingleChannelFunctionIdentifier)
                {
                    return true;
                }
                return false;
            }
        }
        #endregion Test panel shared properties

        /// <summary>
        /// K proportional, a tunable parameter which corresponds to the strength of the immediate reponse to a change in the system error.
        /// </summary>
        public bool IsPIDGainsProportionalVisible
        {
            get
            {
                // True for every one of the eight variants; it is false only for an unknown
                // identifier.
                if (IsPIDMode || IsPIMode || IsPDMode || IsPMode)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// K integral, a tunable parameter which corresponds to the urgency with whicn the PID controller will attempt to eliminate
        /// the accumalated error over time.
        /// </summary>
        public bool IsPIDGainsIntegralVisible
        {
            get
            {
                if (IsPIDMode || IsPIMode)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// K derivative, a tunable parameter which corresponds to slope of the error becoming too large and creates a decrease in the
        /// control siganl output.
        /// </summary>
        public bool IsPIDGainsDerivativeVisible
        {
            get
            {
                if (IsPIDMode || IsPDMode)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Alpha is shown in exactly the modes that have a derivative term.
        /// </summary>
        public bool IsPIDGainsAlphaVisible
        {
            get
            {
                if (IsPIDMode || IsPDMode)
                {
                    return true;
                }
                return false;
            }
        }

        public bool IsPlantDelayVisible
        {
            get
            {
                // Only plant types 1 and 2 show the delay; for type 0, Invoke passes a delay of 0
                // regardless of PlantDelay.
                return SelectedPlantType == 1 || SelectedPlantType == 2;
            }
        }


        /// <summary>
        /// The [PIDGains] terminal name of different polymorhic instances
        /// </summary>
        public string PIDGainsTerminalName
        {
            get
            {
                // The gains terminal name depends on the mode group only, not on the academic,
                // parallel or series pattern; an unknown mode yields an empty string.
                if (IsPIDMode)
                {
                    return PIDContinuousAcademicSingleChannelPIDGainsTerminalName;
                }
                if (IsPIMode)
                {
                    return PIGainsTerminalName;
                }
                if (IsPDMode)
                {
                    return PDGainsTerminalName;
                }
                if (IsPMode)
                {
                    return ProportionalGainTerminalName;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Setpoint weighting terminal name is different for different PID algorithms
        /// </summary>
        private string SetpointWeightingTerminalName
        {
            get
            {
                // PID and PD variants use the two-element weighting cluster terminal; PI and P
                // variants use the scalar weighting terminal.
                if (IsPIDMode || IsPDMode)
                {
                    return PIDContinuousAcademicSingleChannelSetpointWeightingTerminalName;
                }
                if (IsPIMode || IsPMode)
                {
                    return ProportionalWeightingBetaTerminalName;
                }
                return string.Empty;
            }
        }
        #region DataTerminalInfo
        public IDataElement PIDProcessVariableGraphDataElement
        {
            get
            {
                // A new element is built on every read. Its lambda reads ProcessVariableSignal
                // when it is invoked, so it reflects whichever waveform the latest Invoke stored.
                return new NativeDataElement(() => ProcessVariableSignal,
                                               TPStrings.PID_ProcessVariableSignalElementName,
                                               TestPanelTitle, true,
                                               NationalInstruments.DataTypes.SolvaNia.DoubleAnalogWaveform);
            }
        }

        public IEnumerable<IDataElement> PIDOutputSignalsGraphDataElements
        {
            get
            {
                // Yields only the visible signals, in the same order as PIDOutputSignals, so the
                // number of elements varies from zero to five.
                if (IsManipulatedVariableSignalVisible)
                {
                    yield return new NativeDataElement(() => ManipulatedVariableSignal,
                                                       TPStrings.PID_ManipulatedVariableSignalElementName,
                                                       TestPanelTitle, true,
                                                       NationalInstruments.DataTypes.SolvaNia.DoubleAnalogWaveform);
                }
                if (IsErrorSignalVisible)
                {
                    yield return new NativeDataElement(() => ErrorSignal,
                                                       TPStrings.PID_ErrorSignalElementName,
                                                       TestPanelTitle, true,
                                                       NationalInstruments.DataTypes.SolvaNia.DoubleAnalogWaveform);
                }
                if (IsProportionalActionSignalVisible)
                {
                    yield return new NativeDataElement(() => ProportionalActionSignal,
                                                       TPStrings.PID_ProportionalActionSignalElementName,
                                                       TestPanelTitle, true,
                                                       NationalInstruments.DataTypes.SolvaNia.DoubleAnalogWaveform);
                }
                if (IsIntegralActionSignalVisible)
                {
                    yield return new NativeDataElement(() => IntegralActionSignal,
                                                       TPStrings.PID_IntegralActionSignalElementName,
                                                       TestPanelTitle, true,
                                                       NationalInstruments.DataTypes.SolvaNia.DoubleAnalogWaveform);
                }
                if (IsDerivativeActionSignalVisible)
                {
                    yield return new NativeDataElement(() => DerivativeActionSignal,
                                                       TPStrings.PID_DerivativeActionSignalElementName,
                                                       TestPanelTitle, true,
                                                       NationalInstruments.DataTypes.SolvaNia.DoubleAnalogWaveform);
                }
            }
        }
        #endregion DataTerminalInfo
        #endregion Properties

        #region Overriden functions
        /// <summary>
        /// Dispose timer when closing
        /// </summary>
        public override void DetachFromContainer()
        {
            // Disposes the throttle timer and drops the reference before the base class detaches.
            if (_pidGainsSliderTimer != null)
            {
                _pidGainsSliderTimer.Dispose();
                _pidGainsSliderTimer = null;
            }
            base.DetachFromContainer();
        }

        public override IEnumerable<IDataTerminalInfo> DataTerminalInfo
        {
            get
            {
                // Yields a single terminal entry titled with the panel title and an empty type
                // list.
                yield return new NationalInstruments.TestPanel.Design.DataTerminalInfo(TPStrings.PID_TestPanelTitle, Enumerable.Empty<NationalInstruments.DataTypes.ValriTor>(), null, null);
            }
        }

        public override string TestPanelTitle
        {
            get { return TPStrings.PID_TestPanelTitle; }
        }
        /// <summary>
        /// Preview source file of the current selected function identifier
        /// </summary>
        public override QualifiedName PreviewSourceFileName
        {
            // Resolves the preview file for the selected variant; an identifier outside the eight
            // throws KeyNotFoundException.
            get { return _functionIdentifierToQualifiedName[SelectedFunctionIdentifier]; }
        }
        /// <summary>
        /// Reacts to property changes of the view model and of the preview.
        /// </summary>
        protected override void HandlePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Reacts to notifications raised by this view model and by the preview, then always
            // passes them to the base handler.
            switch (e.PropertyName)
            {
                case "PreviewProvider":
                    // A new preview may hold different gains, so the cache is cleared and the
                    // getters reload from it.
                    ClearCachedPIDGains();
                    if (PreviewProvider != null)
                    {
                        //Notify view to do the initial rendering
                        NotifyPropertyChanged("IsPIDGainsProportionalVisible");
                        NotifyPropertyChanged("IsPIDGainsIntegralVisible");
                        NotifyPropertyChanged("IsPIDGainsDerivativeVisible");
                        NotifyPropertyChanged("IsPIDGainsAlphaVisible");
                        NotifyPropertyChanged("PIDTopologyImage");
                        NotifyPropertyChanged("PIDTopologyName");
                        NotifyPropertyChanged("ProportionalGainLabel");
                        NotifyPropertyChanged("IntegralGainLabel");
                        NotifyPropertyChanged("DerivativeGainLabel");

                        // Derives the final time from the point count and dt, for example 400
                        // points × 0.5 = 200. The FinalTime setter then recomputes the point count
                        // from it.
                        FinalTime = (OneShotPointsNumber)*TimeInterval;
                        //limit the max finaltime to 2147483647
                        if (FinalTime > Int32.MaxValue)
                        {
                            FinalTime = Int32.MaxValue;
                        }

                        // Places the setpoint step at one tenth of the run and the disturbance at
                        // half of it; with FinalTime 200 these become 20 and 100.
                        StepTiming = Convert.ToInt64(FinalTime / 10, CultureInfo.InvariantCulture);
                        DisturbanceTiming = Convert.ToInt64(FinalTime / 2, CultureInfo.InvariantCulture);

                        // Set only after the assignments above; the timing and plant cases below
                        // start output updates only once this is true.
                        _isBoundToPreview = true;
                    }
                    break;
                case "StepTiming":
                case "DisturbanceTiming":
                case "DisturbanceStep":
                case "InitialState":
                case "FinalTime":
                case "PlantStaticGain":
                case "PlantLag":
                case "PlantDelay":
                case "SelectedPlantType":
                    // Starts a fresh run without awaiting it; the property setters return before
                    // the outputs are recomputed.
                    if (_isBoundToPreview) AsyncHelpers.IgnoreAwait(UpdateOutputsAsync());
                    break;
                case DtTerminalName: //"dt"
                    // Keeps the final time fixed and changes the sample count instead; FinalTime
                    // 200 with a new dt of 0.25 gives 800 points.
                    _oneShotPointsNumber = Convert.ToInt64(FinalTime/TimeInterval, CultureInfo.InvariantCulture);
                    break;
                // An indexed terminal value of this view model has changed, so every property
                // derived from the preview terminals is re-raised.
                case ItemIndexerPropertyName:
                    if (sender == this)
                    {
                        // While dragging, the cache holds the slider's latest value, which may not
                        // have been written to the preview yet.
                        if (!_isPIDGainsThumbDragging)
                        {
                            ClearCachedPIDGains();
                        }
                        // The signal arrays and the setpoint step are re-raised alongside the
                        // gains and output limits because all of them read the terminals.
                        NotifyPropertyChanged("SetpointAndProcessVariableSignals");
                        NotifyPropertyChanged("PIDOutputSignals");
                        NotifyPropertyChanged("SetpointStep");

                        NotifyPropertyChanged("PIDGains_Proportional");
                        NotifyPropertyChanged("PIDGains_Integral");
                        NotifyPropertyChanged("PIDGains_Derivative");
                        NotifyPropertyChanged("PIDGains_Alpha");

                        NotifyPropertyChanged("OutputRange_High");
                        NotifyPropertyChanged("OutputRange_Low");

                        // No updates happen while the user is dragging to avoid unnecessary lagging.
                        if (!_isSetpointStepDragging && !_isPIDGainsThumbDragging)
                        {
                            UpdateGraphYAxis();
                        }
                    }
                    break;
            }

            base.HandlePropertyChanged(sender, e);
        }

        /// <summary>
        /// Checks the setpoint and dt terminals against their rules and returns true with a message
        /// and a suggested replacement when a value is invalid; every other constant, and any value
        /// that passes, is checked by the base.
        /// </summary>
        public override bool IsValueOutOfRange(string constantName, out string message, out object suggestedValue)
        {
            //setpoint must be finite
            if (constantName == SetpointTerminalName)
            {
                // A setpoint of NaN or ±Infinity is rejected and 0 is suggested.
                var value = Convert.ToDouble(PreviewProvider[SetpointTerminalName], CultureInfo.InvariantCulture);

                if (Double.IsNaN(value) || Double.IsInfinity(value))
                {
                    suggestedValue = 0;
                    message = ErrMsg.ErrMsg_TP_InfinityOrNanValueNotAllowed;
                    return true;
                }
            }
            //dt must be decimal and in the range of (0, Int32.Max]
            else if (constantName == DtTerminalName)
            {
                var value = Convert.ToDouble(PreviewProvider[DtTerminalName], CultureInfo.InvariantCulture);

                // The order of these checks matters: NaN fails the <= 0 test and is caught by the
                // next check, −Infinity is caught here, and +Infinity is caught by the
                // NaN-or-infinity check. Each failure suggests 0.5.
                if (value <= 0)
                {
                    suggestedValue = 0.5;
                    message = ErrMsg.ErrMsg_TP_TimeInterval_OutOfRange;
                    return true;
                }
                
                if (Double.IsNaN(value) || Double.IsInfinity(value))
                {
                    suggestedValue = 0.5;
                    message = ErrMsg.ErrMsg_TP_InfinityOrNanValueNotAllowed;
                    return true;
                }
                
                // A finite positive dt above Int32.MaxValue is rejected separately with its own
                // message.
                if (value > Int32.MaxValue)
                {
                    suggestedValue = 0.5;
                    message = ErrMsg.ErrMsg_TP_TimeInterval_ExceedInt32Max;
                    return true;
                }
            }

            // Reached for valid setpoint and dt values as well, so the base check still applies to
            // them.
            return base.IsValueOutOfRange(constantName, out message, out suggestedValue);
        }

        /// <summary>
        /// Simulates one run of OneShotPointsNumber samples. It builds the setpoint and disturbance
        /// profiles, steps the controller and the plant once per sample with the plant output fed
        /// back, and stores seven result waveforms. The caller's inputs dictionary is modified in
        /// place.
        /// </summary>
        public override void Invoke(string viName, Dictionary<string, object> inputs, Dictionary<string, object> outputs)
        {
            //OneShotPointsNumber is long type and may exceed int.MaxValue
            int count = OneShotPointsNumber > int.MaxValue ? int.MaxValue : Convert.ToInt32(OneShotPointsNumber, CultureInfo.InvariantCulture);

            var setpointArray = new double[count];
            var processVariableArray = new double[count];
            var manipulatedVariableArray = new double[count];
            var errorArray = new double[count];
            var actionArray1 = new double[count];
            var actionArray2 = new double[count];
            var actionArray3 = new double[count];

            // Uses dt from the inputs of this call rather than the preview terminal; the same
            // value sets the waveform interval below.
            var newDt = Convert.ToDouble(inputs[DtTerminalName], CultureInfo.InvariantCulture);

            //The first invokation
            _firstTimeInvoke = true;

            //Initialize the Process Variable
            _processVariable = 0.0;

            //Calculate setpoint timing
            var  setpointTimingCount = Convert.ToInt64(StepTiming / newDt, CultureInfo.InvariantCulture);
            // With StepTiming 20 and dt 0.5 the step index is 40. The initial-state fill below
            // stops at the smaller of that index and the point count.
            var newPointLimit = Math.Min(setpointTimingCount, OneShotPointsNumber);

            //Calculate disturbance input timing
            var disturbanceTimingCount = Convert.ToInt64(DisturbanceTiming / newDt, CultureInfo.InvariantCulture);

            // Returns before any waveform is replaced when an index does not fit in an int, so the
            // previous results remain on display.
            if (setpointTimingCount > Int32.MaxValue || newPointLimit > Int32.MaxValue || disturbanceTimingCount > Int32.MaxValue)
            {
                return;
            }

            var setpointTiming = Convert.ToInt32(setpointTimingCount, CultureInfo.InvariantCulture);
            var newPointLimitI32 = Convert.ToInt32(newPointLimit, CultureInfo.InvariantCulture);
            var disturbanceTimingI32 = Convert.ToInt32(disturbanceTimingCount, CultureInfo.InvariantCulture);

            //Initialize the graph of Setpoint
            for (var i = 0; i < newPointLimitI32; ++i)
            {
                // Samples before the step index hold the initial state.
                setpointArray[i] = InitialState;
            }
            // Samples from the step index to the end hold the preview setpoint; with index 40 and
            // 400 samples, samples 40 to 399 take the setpoint.
            for (var i = setpointTiming; i < count; ++i)
            {
                setpointArray[i] = Setpoint;
            }
            //Initialize the Disturbance
            for (var i = disturbanceTimingI32; i < count; ++i)
            {
                // The process variable array is first used as a disturbance profile: with
                // DisturbanceTiming 100 and dt 0.5, samples 200 onward hold DisturbanceStep, and
                // the loop overwrites each entry with the plant output after reading it.
                var disturbance = DisturbanceStep;
                processVariableArray[i] = disturbance;
            }

            //Loop for n points
            for (long i = 0; i < count; ++i)
            {
                // The controller reads the setpoint from the inputs dictionary, so each sample's
                // value is placed there before the step.
                inputs[SetpointTerminalName] = setpointArray[i];

                //Compute a single point result of PID algorithm
                CalculatePIDContinuousOneSinglePoint(inputs, outputs);

                //Calculate the current process variable
                var immediateResponse = _selectedPlantType.Equals(2);
                // Plant type 2 sets the immediate-response flag, and plant type 0 forces the delay
                // to 0; other types use PlantDelay.
                var delay = _selectedPlantType.Equals(0) ? 0 : _plantDelay;
                // The controller output of this sample drives the plant, and the same value is
                // stored as the manipulated-variable sample.
                var manipulatedVariable = Convert.ToDouble(outputs[OutputTerminalName], CultureInfo.InvariantCulture);
                errorArray[i] = Convert.ToDouble(outputs[ErrorTerminalName], CultureInfo.InvariantCulture);
                // Read before the plant call, because the same array slot is then overwritten with
                // the plant output.
                var disturbance = processVariableArray[i];   //disturbance is stored the array item
                // The plant routine returns the new process variable into _processVariable, which
                // CalculatePIDContinuousOneSinglePoint feeds back on the next sample.
                NationalInstruments.Analysis.Design.SafeNativeMethods.PIDPlant.Invoke(manipulatedVariable, ref _firstTimeInvoke, newDt, _plantStaticGain,
                                                   _plantLag, delay, disturbance, InitialState, ref immediateResponse,
                                                   out _processVariable);
                //Update the firstTimeInvoke flag
                _firstTimeInvoke = false;

                // Replaces the disturbance value in this slot with the simulated process variable.
                processVariableArray[i] = _processVariable;
                manipulatedVariableArray[i] = manipulatedVariable;

                //Actions result array length is variable depends on different algorithm options
                if (outputs[ActionsTerminalName] != null)
                {
                    // The actions cluster always has three elements, in the order proportional,
                    // integral, derivative, as built at the end of
                    // CalculatePIDContinuousOneSinglePoint.
                    var actions = (ICluster)outputs[ActionsTerminalName];
                    actionArray1[i] = Convert.ToDouble(actions[0], CultureInfo.InvariantCulture);
                    actionArray2[i] = Convert.ToDouble(actions[1], CultureInfo.InvariantCulture);
                    actionArray3[i] = Convert.ToDouble(actions[2], CultureInfo.InvariantCulture);
                }
            }

            // Each result array becomes a new waveform with a regular interval of dt seconds and a
            // start time built from zero arguments; the old waveform objects are discarded.
            _setpointSignal = AnalogWaveform<double>.FromArray1D(setpointArray);
            _setpointSignal.PrecisionTiming = PrecisionWaveformTiming.CreateWithRegularInterval(PrecisionTimeSpan.FromSeconds(newDt), PrecisionDateTime.FromLabViewTime(0, 0, DateTimeKind.Utc));

            _processVariableSignal = AnalogWaveform<double>.FromArray1D(processVariableArray);
            _processVariableSignal.PrecisionTiming = PrecisionWaveformTiming.CreateWithRegularInterval(PrecisionTimeSpan.FromSeconds(newDt), PrecisionDateTime.FromLabViewTime(0, 0, DateTimeKind.Utc));

            _manipulatedVariableSignal = AnalogWaveform<double>.FromArray1D(manipulatedVariableArray);
            _manipulatedVariableSignal.PrecisionTiming = PrecisionWaveformTiming.CreateWithRegularInterval(PrecisionTimeSpan.FromSeconds(newDt), PrecisionDateTime.FromLabViewTime(0, 0, DateTimeKind.Utc));

            _errorSignal = AnalogWaveform<double>.FromArray1D(errorArray);
            _errorSignal.PrecisionTiming = PrecisionWaveformTiming.CreateWithRegularInterval(PrecisionTimeSpan.FromSeconds(newDt), PrecisionDateTime.FromLabViewTime(0, 0, DateTimeKind.Utc));

            _actionSignal1 = AnalogWaveform<double>.FromArray1D(actionArray1);
            _actionSignal1.PrecisionTiming = PrecisionWaveformTiming.CreateWithRegularInterval(PrecisionTimeSpan.FromSeconds(newDt), PrecisionDateTime.FromLabViewTime(0, 0, DateTimeKind.Utc));

            _actionSignal2 = AnalogWaveform<double>.FromArray1D(actionArray2);
            _actionSignal2.PrecisionTiming = PrecisionWaveformTiming.CreateWithRegularInterval(PrecisionTimeSpan.FromSeconds(newDt), PrecisionDateTime.FromLabViewTime(0, 0, DateTimeKind.Utc));

            _actionSignal3 = AnalogWaveform<double>.FromArray1D(actionArray3);
            _actionSignal3.PrecisionTiming = PrecisionWaveformTiming.CreateWithRegularInterval(PrecisionTimeSpan.FromSeconds(newDt), PrecisionDateTime.FromLabViewTime(0, 0, DateTimeKind.Utc));
        }
        #endregion Overriden functions

        #region Functions
        /// <summary>
        /// On drag started of setpoint step control
        /// </summary>
        public void SetpointStepOnDragStarted()
        {
            // Suppresses Y-axis rescaling on terminal changes while the step is being dragged.
            _isSetpointStepDragging = true;
        }

        /// <summary>
        /// On drag completed of setpoint step control
        /// </summary>
        public void SetpointStepOnDragCompleted()
        {
            // Clears the drag flag before rescaling so later terminal changes rescale normally
            // again.
            _isSetpointStepDragging = false;
            // Update the process variable graph after dragging
            UpdateGraphYAxis();
        }

        /// <summary>
        /// This method is to reset the timer when drag PID gains sliders, otherwise PID gains will vibrate.
        /// </summary>
        public void PIDGainsTimerStart()
        {
            // From here on, gain sets only update the cache until the first timer tick allows one
            // write; each following tick allows one more.
            _isPIDGainsThumbDragging = true;
            _isSliderTimerFired = false;
            PIDGainsSliderTimer.Start();
        }

        public void PIDGainsTimerStop()
        {
            // Ends throttling and then writes all cached gains of the current mode in one cluster
            // assignment, so the last slider position reaches the preview even if it fell between
            // ticks.
            _isPIDGainsThumbDragging = false;
            _isSliderTimerFired = true;
            PIDGainsSliderTimer.Stop();

            if (IsPIDMode)
            {
                var origCluster = PreviewProvider[PIDGainsTerminalName] as ICluster;
                var newCluster = ((IDeepCopyData)origCluster).DeepCopy() as ICluster;
                newCluster[0] = Math.Round(_pidGains_Proportional, RoundDigit);
                newCluster[1] = Math.Round(_pidGains_Integral, RoundDigit);
                newCluster[2] = Math.Round(_pidGains_Derivative, RoundDigit);
                newCluster[3] = Math.Round(_pidGains_Alpha, RoundDigit);

                if (!Equals(origCluster, newCluster))
                {
                    PreviewProvider[PIDGainsTerminalName] = newCluster;
                }
            }
            else if (IsPIMode)
            {
                var origCluster = PreviewProvider[PIDGainsTerminalName] as ICluster;
                var newCluster = ((IDeepCopyData)origCluster).DeepCopy() as ICluster;
                newCluster[0] = Math.Round(_pidGains_Proportional, RoundDigit);
                newCluster[1] = Math.Round(_pidGains_Integral, RoundDigit);

                if (!Equals(origCluster, newCluster))
                {
                    PreviewProvider[PIDGainsTerminalName] = newCluster;
                }
            }
            else if (IsPDMode)
            {
                var origCluster = PreviewProvider[PIDGainsTerminalName] as ICluster;
                var newCluster = ((IDeepCopyData)origCluster).DeepCopy() as ICluster;
                newCluster[0] = Math.Round(_pidGains_Proportional, RoundDigit);
                newCluster[1] = Math.Round(_pidGains_Derivative, RoundDigit);
                newCluster[2] = Math.Round(_pidGains_Alpha, RoundDigit);

                if (!Equals(origCluster, newCluster))
                {
                    PreviewProvider[PIDGainsTerminalName] = newCluster;
                }
            }
            else if (IsPMode)
            {
                // P mode has a scalar terminal, so the cached proportional gain is written
                // directly when it differs from the preview.
                if (Convert.ToDouble(PreviewProvider[PIDGainsTerminalName], CultureInfo.InvariantCulture) != _pidGains_Proportional)
                {
                    PreviewProvider[PIDGainsTerminalName] = Math.Round(_pidGains_Proportional, RoundDigit);
                }
            }
        }

        private void PIDGainsSliderTimerHandler(object sender, EventArgs e)
        {
            // Runs on each tick and re-opens the throttle under the same lock the setters use.
            lock (_sliderMovingLock)
            {
                _isSliderTimerFired = true;
            }
        }

        /// <summary>
        /// Marks the cached gains as not yet read, so the getters reload them from the preview.
        /// </summary>
        private void ClearCachedPIDGains()
        {
            // NaN is the not-loaded marker tested by each gain getter.
            _pidGains_Proportional = Double.NaN;
            _pidGains_Integral = Double.NaN;
            _pidGains_Derivative = Double.NaN;
            _pidGains_Alpha = Double.NaN;
        }

        /// <summary>
        /// Reset sentinel flags that control other threads only when user is dragging PIDGains sliders.
        /// </summary>
        private void ResetTimerFlagIfDragging()
        {
            // Outside a drag the flag is left as it is, so each set is written to the preview at
            // once.
            if (_isPIDGainsThumbDragging)
            {
                _isSliderTimerFired = false;
           }
        }

        /// <summary>
        /// Compute the graph's min and max value and pad it so we get a nice looking graph.
        /// This setting of the Y axis only update as the panel is initialized and after data has been changed. 
        /// (i.e. change the setpoint, or invokes the function).
        /// Instead of change value whenever the graph refeshes.
        /// </summary>
        private void UpdateGraphYAxis()
        {
            // Rescales the process variable graph to the combined range of the setpoint and
            // process variable samples and does nothing until both hold data. A NaN minimum or
            // maximum leaves the range unchanged.
            if (SetpointSignal.SampleCount > 0 && ProcessVariableSignal.SampleCount > 0)
            {
                double minSetpoint, maxSetpoint, minProcessVariable, maxProcessVariable;
                SetpointSignal.GetBuffer(false).MinAndMax(out minSetpoint, out maxSetpoint);
                ProcessVariableSignal.GetBuffer(false).MinAndMax(out minProcessVariable, out maxProcessVariable);

                var minValue = Math.Min(minSetpoint, minProcessVariable);
                var maxValue = Math.Max(maxSetpoint, maxProcessVariable);
                if (!Double.IsNaN(minValue) && !Double.IsNaN(maxValue))
                {
                    // Pads each side by 20% of the span and rounds outward: min 0 and max 10 give
                    // −2 to 12. A zero span is treated as 1, so a flat signal at 5 gives 4 to 6.
                    var temp = (maxValue - minValue).Equals(0) ? 1 : maxValue - minValue;
                    ProcessVariableGraphVerticalRange = new Range<double>(Math.Floor(minValue - temp * 0.2), Math.Ceiling(maxValue + temp * 0.2));
                }
            }
        }

        /// <summary>
        ///  Get the index of a cluster element in PIDGains and Setpoint Weighting terminal.
        ///  Different from the other cluster, elements of PIDGains cluster are not assigned dynamically.
        ///  GainPattern affects clusters' element index.
        /// </summary>
        /// <param name="terminalName">Enum type</param>
        /// <param name="clusterElementName">PIDGains_Proportional, PIDGains_Integral, PIDGains_Derivative, PIDGains_Alpha,
        /// SetpointWeighting_Proportional, SetpointWeighting_Derivative</param>
        private int GetClusterElementIndex(PIDClusterName terminalName, string clusterElementName)
        {
            // Returns the position of a named element in the gains or weighting cluster of the
            // current mode, for example derivative at 2 in PID mode and at 1 in PD mode. It
            // returns −1 when the mode has no such element or the name is not recognized.
            int index = -1;
            if (terminalName == PIDClusterName.PIDGains)
            {
                if (clusterElementName.Equals("PIDGains_Proportional"))
                {
                    if (IsPIDMode || IsPIMode || IsPDMode)
                    {
                        index = 0;
                    }
                }
                else if (clusterElementName.Equals("PIDGains_Integral"))
                {
                    if (IsPIDMode || IsPIMode)
                    {
                        index = 1;
                    }
                }
                else if (clusterElementName.Equals("PIDGains_Derivative"))
                {
                    if (IsPIDMode)
                    {
                        index = 2;
                    }
                    else if (IsPDMode)
                    {
                        index = 1;
                    }
                }
                else if (clusterElementName.Equals("PIDGains_Alpha"))
                {
                    if (IsPIDMode)
                    {
                        index = 3;
                    }
                    else if (IsPDMode)
                    {
                        index = 2;
                    }
                }
            }
            else if (terminalName == PIDClusterName.SetpointWeighting)
            {
                if (clusterElementName.Equals("SetpointWeighting_Proportional"))
                {
                    if (IsPIDMode || IsPDMode)
                    {
                        index = 0;
                    }
                }
                else if (clusterElementName.Equals("SetpointWeighting_Derivative"))
                {
                    if (IsPIDMode || IsPDMode)
                    {
                        index = 1;
                    }
                }
            }
            // Callers index the cluster with this value without checking it, so they call it only
            // for elements their mode has.
            return index;
        }

        /// <summary>
        /// Compute the result of this algorithm via calling continuous PID dll, inputs and outputs are got from VI before calling this method
        /// </summary>
        /// <param name="inputs">VI inputs</param>
        /// <param name="outputs">Things the VI computed</param>
        private void CalculatePIDContinuousOneSinglePoint(Dictionary<string, object> inputs, Dictionary<string, object> outputs)
        {
            if (!inputs.ContainsKey(SetpointTerminalName) ||
                !inputs.ContainsKey(OutputRangeTerminalName) ||
                !inputs.ContainsKey(ManualControlTerminalName) ||
                !inputs.ContainsKey(DtTerminalName) ||
                !inputs.ContainsKey(FeedforwardInputTerminalName) ||
                !inputs.ContainsKey(SetpointWeightingTerminalName) ||
                !inputs.ContainsKey(PIDGainsTerminalName))
            {
                //Missing inputs
                outputs.Add(OutputTerminalName, 0.0);
                outputs.Add(ErrorTerminalName, 0.0);
                outputs.Add(ActionsTerminalName, null);
            }
            // The fed-back process variable is written into the inputs as well as passed directly
            // to the native routine.
            inputs[ProcessVariableTerminalName] = _processVariable;

            var setpoint = Convert.ToDouble(inputs[SetpointTerminalName], CultureInfo.InvariantCulture);
            var processVariable = _processVariable;

            //Initial with 0
            var proportionalGain = 0.0;
            var integralGain = 0.0;
            var derivativeGain = 0.0;
            var alpha = 0.0;

            //Get the cluster OutputRange
            var outputRange = (ICluster)inputs[OutputRangeTerminalName];
            // The output range cluster holds the upper limit at index 0 and the lower limit at
            // index 1, matching OutputRange_High and OutputRange_Low.
            var outputRange_High = Convert.ToDouble(outputRange[0], CultureInfo.InvariantCulture);
            var outputRange_Low = Convert.ToDouble(outputRange[1], CultureInfo.InvariantCulture);

            var setpointWeighting_Proportional = 0.0;
            var setpointWeighting_Derivative = 0.0;

            //Get cluster ManualControl
            var manualCtl = (ICluster)inputs[ManualControlTerminalName];
            // The manual control cluster holds an enable flag at index 0 and a
            // manipulated-variable value at index 1.
            var manualCtl_Enable = Convert.ToBoolean(manualCtl[0], CultureInfo.InvariantCulture);
            var manualCtl_ManipulatedVariable = Convert.ToDouble(manualCtl[1], CultureInfo.InvariantCulture);

            // Copied from _firstTimeInvoke, so only the first sample of a run initializes the
            // controller; the by-ref value returned by the routine is not stored back.
            var initialize = _firstTimeInvoke;
            var newDt = Convert.ToDouble(inputs[DtTerminalName], CultureInfo.InvariantCulture);
            var feedforward = Convert.ToDouble(inputs[FeedforwardInputTerminalName], CultureInfo.InvariantCulture);
            var manualOut = 0.0;
            var error = 0.0;
            var proportionalAction = 0.0;
            var integralAction = 0.0;
            var derivativeAction = 0.0;

            // The mode selects which native routine runs and how the gains are unpacked. The byte
            // value of GainsPattern (0 academic, 1 parallel, 2 series) selects the pattern inside
            // that routine.
            if (IsPIDMode)
            {
                //Get external input PIDGains
                var pidGains = (ICluster)inputs[PIDGainsTerminalName];
                proportionalGain = Convert.ToDouble(pidGains[0], CultureInfo.InvariantCulture);
                integralGain = Convert.ToDouble(pidGains[1], CultureInfo.InvariantCulture);
                derivativeGain = Convert.ToDouble(pidGains[2], CultureInfo.InvariantCulture);
                alpha = Convert.ToDouble(pidGains[3], CultureInfo.InvariantCulture);

                //Get external input SetpointWeighting
                var setpointWeighting = (ICluster)inputs[SetpointWeightingTerminalName];
                setpointWeighting_Proportional = Convert.ToDouble(setpointWeighting[0], CultureInfo.InvariantCulture);
                setpointWeighting_Derivative = Convert.ToDouble(setpointWeighting[1], CultureInfo.InvariantCulture);

                // Returns the controller output, the error and the three separate actions through
                // out parameters.
                NationalInstruments.Analysis.Design.SafeNativeMethods.PIDContinuous.Invoke((Byte)GainsPattern,
                                                       setpoint, processVariable,
                                                       proportionalGain, integralGain, derivativeGain, alpha,
                                                       outputRange_High, outputRange_Low,
                                                       ref initialize, ref manualCtl_Enable, manualCtl_ManipulatedVariable, feedforward, newDt,
                                                       setpointWeighting_Proportional, setpointWeighting_Derivative,
                                                       out manualOut, out error,
                                                       out proportionalAction, out integralAction, out derivativeAction);
            }
            else if (IsPIMode)
            {
                //Get external input PIDGains
                var pidGains = (ICluster)inputs[PIDGainsTerminalName];
                // The PI cluster has only proportional and integral gains; the weighting is the
                // scalar beta terminal, and no derivative weighting is passed.
                proportionalGain = Convert.ToDouble(pidGains[0], CultureInfo.InvariantCulture);
                integralGain = Convert.ToDouble(pidGains[1], CultureInfo.InvariantCulture);

                //Get external input SetpointWeighting
                setpointWeighting_Proportional = Convert.ToDouble(inputs[ProportionalWeightingBetaTerminalName], CultureInfo.InvariantCulture);

                NationalInstruments.Analysis.Design.SafeNativeMethods.PIContinuous.Invoke((Byte)GainsPattern,
                                                       setpoint, processVariable,
                                                       proportionalGain, integralGain,
                                                       outputRange_High, outputRange_Low,
                                                       ref initialize, ref manualCtl_Enable, manualCtl_ManipulatedVariable, feedforward, newDt,
                                                       setpointWeighting_Proportional,
                                                       out manualOut, out error,
                                                       out proportionalAction, out integralAction, out derivativeAction);

            }
            else if (IsPDMode)
            {
                //Get external input PIDGains
                var pidGains = (ICluster)inputs[PIDGainsTerminalName];
                // PD gains sit at shifted positions: proportional 0, derivative 1, alpha 2, with
                // no integral gain.
                proportionalGain = Convert.ToDouble(pidGains[0], CultureInfo.InvariantCulture);
                derivativeGain = Convert.ToDouble(pidGains[1], CultureInfo.InvariantCulture);
                alpha = Convert.ToDouble(pidGains[2], CultureInfo.InvariantCulture);

                //Get external input SetpointWeighting
                var setpointWeighting = (ICluster)inputs[SetpointWeightingTerminalName];
                setpointWeighting_Proportional = Convert.ToDouble(setpointWeighting[0], CultureInfo.InvariantCulture);
                setpointWeighting_Derivative = Convert.ToDouble(setpointWeighting[1], CultureInfo.InvariantCulture);

                NationalInstruments.Analysis.Design.SafeNativeMethods.PDContinuous.Invoke((Byte)GainsPattern,
                                                       setpoint, processVariable,
                                                       proportionalGain, derivativeGain, alpha,
                                                       outputRange_High, outputRange_Low,
                                                       ref initialize, ref manualCtl_Enable, manualCtl_ManipulatedVariable, feedforward, newDt,
                                                       setpointWeighting_Proportional, setpointWeighting_Derivative,
                                                       out manualOut, out error,
                                                       out proportionalAction, out integralAction, out derivativeAction);
            }
            else if (IsPMode)
            {
                //Get external input PIDGains
                proportionalGain = Convert.ToDouble(inputs[PIDGainsTerminalName], CultureInfo.InvariantCulture);

                //Get external input SetpointWeighting
                setpointWeighting_Proportional = Convert.ToDouble(inputs[ProportionalWeightingBetaTerminalName], CultureInfo.InvariantCulture);

                // P mode takes a scalar gain and a scalar weighting. Like the other routines it
                // still returns all three action values.
                NationalInstruments.Analysis.Design.SafeNativeMethods.PContinuous.Invoke((Byte)GainsPattern,
                                                       setpoint, processVariable,
                                                       proportionalGain,
                                                       outputRange_High, outputRange_Low,
                                                       ref initialize, ref manualCtl_Enable, manualCtl_ManipulatedVariable, feedforward, newDt,
                                                       setpointWeighting_Proportional,
                                                       out manualOut, out error,
                                                       out proportionalAction, out integralAction, out derivativeAction);
            }
            // The three actions are packed in a fixed order regardless of mode; Invoke reads them
            // back by index into the three action arrays.
            var actions = new DynamicCluster(new[] { "proportional", "integral", "derivative" },
                                             new object[] { proportionalAction, integralAction, derivativeAction });

            // Overwrites whatever the outputs dictionary held from the previous sample, so Invoke
            // always reads this sample's values.
            outputs[OutputTerminalName] = manualOut;
            outputs[ErrorTerminalName] = error;
            outputs[ActionsTerminalName] = actions;
        }
        #endregion Functions
    }
}
