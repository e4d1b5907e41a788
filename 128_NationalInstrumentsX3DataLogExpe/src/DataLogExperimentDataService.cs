/*
 * Holds the model of a data-logging experiment: its duration, rate and axis settings, the datasets
 * and vertical axes it plots, and the cursors and annotations on its graph, all kept as children
 * so that typed collections over Children give DataSetDictionary, Axes and GraphChildDictionary.
 * Most persisted setters enlist a transaction item whose callback writes the passed value back to
 * the backing field, so undo and redo skip coercion. StartDataLogSession and StartOscilloscopeMode
 * register callbacks on the device model; incoming points are added to datasets, buffered, and
 * announced in batches through OnDatasetCollectionChanged. Formulas are parsed into an AST and
 * evaluated recursively into calculated datasets, and datalog files are read header-then-data into
 * acquired datasets. OnImportsSatisfied must run first, since it builds the collections, the
 * parser and the configuration manager the rest reads.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using MathNet.Numerics.Statistics;
using NationalInstruments.Composition;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.PBrick;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Modeling;
using VirtualMachine.TextCompiler;
using NationalInstruments.X3.Base;
using NationalInstruments.X3.BrickServerShared;
using NationalInstruments.X3.Localization;
using NationalInstruments.X3.Model;
using NationalInstruments.X3.Model.Block;

namespace NationalInstruments.X3.DataLogExperiment.DataServices
{
    /// <summary>
    /// The DataLogExperimentDataService is the activation point for the datalog
    /// experiment module.
    /// </summary>
	[Export (typeof(DataLogExperimentDataService))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class DataLogExperimentDataService : Content, IPartImportsSatisfiedNotification, IWeakEventListener, IProvideScriptingCompanion,
		IAsyncTransactionCreator
	{
		/// <summary>
		/// Default duration and x-axis maximum; it seeds _duration in the constructor and
		/// _xAxisRange in OnImportsSatisfied.
		/// </summary>
		private const double DefaultXAxisScale = 10.0;
        /// <summary>
        /// UpdateAxes never removes an axis with this ID, whatever its use.
        /// </summary>
        private const string XAxisID = "xAxis";
        private const string XAxisLabel = "Time";
	    /// <summary>
	    /// ID of the single shared generic vertical axis; CreateGenericVerticalAxis creates at most
	    /// one axis with it.
	    /// </summary>
	    private const string GenericAxisID = "GenericAxis";
        /// <summary>
        /// Sample period in seconds below which StartDataLogSession treats a session as high
        /// frequency and creates no acquired datasets; e.g. 1000 samples per second gives 0.001,
        /// which is below 0.01.
        /// </summary>
        private const double HighFrequencyPeriod = 0.01;
	    /// <summary>
	    /// AddDatalogGraphChild ignores requests once GraphChildDictionary holds this many cursors
	    /// and annotations.
	    /// </summary>
	    private const double MaxNumberOfGraphChildren = 10;
        /// <summary>
        /// StartOscilloscopeMode creates at most this many live datasets, numbering them 0 to 7 in
        /// creation order.
        /// </summary>
        public const int MaxNumberOscilloscopeDatasets = 8;
        /// <summary>
        /// Prefix of the second header line in a datalog file; ReadHeaderSection removes exactly
        /// this many characters before splitting the sensor columns.
        /// </summary>
        private const string SDataRDFHeader = "sData";
        /// <summary>
        /// Rate limits per runtime type: the NXT set applies when the device model reports "NXT",
        /// the EV3 set otherwise. The samples-per-second pair clamps both ways, while the
        /// seconds-between-samples value is only a floor. MaxSamplesPerSecondRateEV3 also divides
        /// datalog-file x values and durations.
        /// </summary>
        private const double MinSamplesPerSecondRateEV3 = 1;
        private const double MaxSamplesPerSecondRateEV3 = 1000;
        private const double MinSecondsBetweenSamplesRateEV3 = 0.001;
        private const double MinSamplesPerSecondRateNXT = 1;
        private const double MaxSamplesPerSecondRateNXT = 10;
        private const double MinSecondsBetweenSamplesRateNXT = 0.1;
        /// <summary>
        /// The Duration setter rejects anything below this and only re-notifies, so the view shows
        /// the old value again.
        /// </summary>
        private const double MinDuration = 0.01;
	    /// <summary>
	    /// ParseImportedDatalogFile reads at most this many experiment sections from one file and
	    /// ignores the rest.
	    /// </summary>
	    public const int MaxNumberImportedExperiments = 15;
        /// <summary>
        /// Fallback vertical range for the generic axis and for calculated axes whose values give
        /// no usable range.
        /// </summary>
        private const double DefaultAxisMin = 0;
        private const double DefaultAxisMax = 100;
        /// <summary>
        /// Default rate, read in whatever RateMode is current.
        /// </summary>
        private const double DefaultRate = 10;
        /// <summary>
        /// Upper bound on duration times samples per second;
        /// CoerceDurationOrRateToPreventTooManyDatasetPoints shrinks the property being set to stay
        /// within it.
        /// </summary>
        private const double MaxNumberOfDatasetPoints = 1000000;
        
        /// <summary>
        /// Time of the last flush of buffered points; DataLogSessionUpdate measures against it to
        /// decide when to flush again.
        /// </summary>
        private DateTime _sessionUpdateStartTime = DateTime.Now;
        /// <summary>
        /// Flush interval in milliseconds, compared with the elapsed TotalMilliseconds since
        /// _sessionUpdateStartTime.
        /// </summary>
        private double _sessionTimeout = 30;
        /// <summary>
        /// Pending points per dataset as (dataset ID, X values, Y values). One list serves datalog
        /// sessions and the other oscilloscope mode; IsOscilloscopeMode picks between them both
        /// when points arrive and when they are flushed.
        /// </summary>
        private List<Tuple<String, List<double>, List<double>>> _bufferedDatalogPoints = new List<Tuple<String, List<double>, List<double>>>();
        private List<Tuple<String, List<double>, List<double>>> _bufferedOscilloscopePoints = new List<Tuple<String, List<double>, List<double>>>();
        /// <summary>
        /// Sample period in seconds for the current session, derived from Rate and RateMode in
        /// StartDataLogSession.
        /// </summary>
        private double _dataLogPeriod_s;
        /// <summary>
        /// Formula parser set up in OnImportsSatisfied with the function names and argument counts
        /// that Evaluate handles.
        /// </summary>
        private Parser _datasetCalculationParser;
        /// <summary>
        /// IDs of the acquired datasets created by the current session; emptied at every session
        /// start.
        /// </summary>
        private List<string> _currentDatalogSessionDatasets = new List<string>();
        
        #region Public Properties and Constants

        /// <summary>
        /// Names raised through OnPropertyChanged and recorded with transaction items; changing one
        /// changes the name listeners receive for that property.
        /// </summary>
        public const string XAxisRangePropertyName = "XAxisRange";
        public const string RateModePropertyName = "RateMode";
        public const string XAxisUnitsPropertyName = "XAxisUnits";
        public const string DurationUnitsPropertyName = "DurationUnits";
        public const string AxesPropertyName = "Axes";
        public const string DatalogGraphChildDictionaryPropertyName = "GraphChildDictionary";
        public const string DataSetDictionaryPropertyName = "DataSetDictionary";
        public const string OscilloscopeDatasetsPropertyName = "OscilloscopeDatasets";
        public const string DurationPropertyName = "Duration";
        public const string RatePropertyName = "Rate";
        public const string IsHighFrequencyRatePropertyName = "IsHighFrequencyRate";
        public const string IsOscilloscopeModePropertyName = "IsOscilloscopeMode";
        public const string IsExperimentConfiguredPropertyName = "IsExperimentConfigured";
        public const string CalculatedDatasetFormulaPropertyName = "CalculatedDatasetFormula";
        public const string IsCalculatedDatasetFormulaValidPropertyName = "IsCalculatedDatasetFormulaValid";
        public const string CalculatedDatasetNamePropertyName = "CalculatedDatasetName";
        public const string CalculatedDatasetUnitPropertyName = "CalculatedDatasetUnit";
        public const string ShowEnabledZonesPropertyName = "ShowEnabledZones";
        public const string ExperimentRunningPropertyName = "ExperimentRunning";
	    public const string ConnectedDeviceRuntimeTypePropertyName = "ConnectedDeviceRuntimeType";
        public const string ClearOscilloscopeDataPropertyName = "ClearOscilloscopeData";
        public const string EditPencilPredictionModePropertyName = "EditPencilPredictionMode";

        /// <summary>
        /// While true, a DurationUnits change only stores the field (no transaction, no rescale),
        /// SetDuration leaves XAxisRange untouched, and UpdateAxes returns at once.
        /// OnImportsSatisfied resets it to false.
        /// </summary>
        public bool ImportExperimentMode { get; set; }

        [Import]
        public ModeSelectorModel ModeSelectorModel { get; set; }

        [Import]
        public PortClaimerModel PortClaimerModel { get; set; }

        [Import]
        public DeviceModel TheDeviceModel { get; set; }

        /// <summary>
        /// Mode-selector category named "Datalogger", or null when none exists; port-claim and
        /// file-import code reads its Categories and needs it present.
        /// </summary>
        public ModeSelectorCategory RootCategory
        {
            get
            {
                return ModeSelectorModel.ModeSelectorCategories.Where(t => t.Name == "Datalogger").FirstOrDefault();
            }
        }

        private Tuple<double, double> _xAxisRange;
        /// <summary>
        /// Visible x range as (min, max). Both accessors use _xAxisRange directly, so the initial
        /// value assigned in OnImportsSatisfied must exist before the setter is used.
        /// </summary>
        public Tuple<double, double> XAxisRange
        {
            get
            {
                return _xAxisRange;
            }
            set
            {
                // Coerce x-axis min to be >= 0
                var coerced = false;
                // A negative minimum is clamped to 0. If the clamped range equals the current one
                // no transaction is recorded, but a notification still goes out so the view drops
                // the rejected entry; e.g. current (0, 10) and input (-5, 10) only notifies.
                if (value.Item1 < 0)
                {
                    value = new Tuple<double, double>(0, value.Item2);
                    coerced = true;
                }

                if (value.Item1 != _xAxisRange.Item1 || value.Item2 != _xAxisRange.Item2)
                {
                    var oldVal = _xAxisRange;
                    _xAxisRange = value;

                    // The callback writes whichever value it is handed straight to the field, so
                    // undo and redo bypass the clamp above.
                    TransactionRecruiter.EnlistPropertyItem(this, XAxisRangePropertyName, oldVal, _xAxisRange,
                        delegate(Tuple<double, double> val, TransactionItemCallbackReason _)
                    {
                        _xAxisRange = val;
                    });
                }
                else if(coerced)
                    this.OnPropertyChanged(XAxisRangePropertyName);
            }
        }

        private DatalogRateMode _rateMode;
        /// <summary>
        /// Chooses whether Rate counts samples per second or seconds between samples.
        /// </summary>
        public DatalogRateMode RateMode
        {
            get
            {
                return _rateMode;
            }
            set
            {
                // A mode change reruns the Rate setter with the stored value so it is checked
                // against the new mode; e.g. 0.5 seconds between samples becomes 1 sample per
                // second after switching to SamplesPerSecond, because 0.5 is under the minimum of
                // 1 and rounding keeps 1.
                if (value != _rateMode)
                {
                    var oldVal = _rateMode;
                    _rateMode = value;

                    TransactionRecruiter.EnlistPropertyItem(this, RateModePropertyName, oldVal, _rateMode,
                        delegate(DatalogRateMode val, TransactionItemCallbackReason _)
                    {
                        _rateMode = val;
                    });

                    // Coerce rate if needed
                    Rate = _rate;
                }
            }
        }

        private DatalogDurationUnit _xAxisUnits;
        /// <summary>
        /// Display unit for the x axis; only notifies and is not recorded in transactions.
        /// </summary>
        public DatalogDurationUnit XAxisUnits
        {
            get
            {
                return _xAxisUnits;
            }
            set
            {
                if (value != _xAxisUnits)
                {
                    _xAxisUnits = value;
                    this.OnPropertyChanged(XAxisUnitsPropertyName);
                }
            }
        }

        private DatalogDurationUnit _durationUnits;
        /// <summary>
        /// A change records a transaction item and rescales the stored duration through SetDuration
        /// with isUnitChange true; in import mode only the field is written.
        /// </summary>
        public DatalogDurationUnit DurationUnits
        {
            get
            {
                return _durationUnits;
            }
            set
            {
                if (value != _durationUnits)
                {
                    if (ImportExperimentMode)
                    {
                        _durationUnits = value;
                        return;
                    }

                    var oldVal = _durationUnits;
                    _durationUnits = value;

                    TransactionRecruiter.EnlistPropertyItem(this, DurationUnitsPropertyName, oldVal, _durationUnits,
                        delegate(DatalogDurationUnit val, TransactionItemCallbackReason _)
                    {
                        _durationUnits = val;
                    });

                    SetDuration(Duration, true);
                }
            }
        }

        private DatalogExperimentConfigurationManager _configurationManager;
        /// <summary>
        /// Created once in OnImportsSatisfied; the private setter keeps other code from swapping
        /// it.
        /// </summary>
        public DatalogExperimentConfigurationManager ConfigurationManager 
        {
            get { return _configurationManager; }
            private set
            {
                if (value != _configurationManager)
                {
                    _configurationManager = value;
                }
            }
        }

        /// <summary>
        /// All three collections are built over the same Children list in OnImportsSatisfied and
        /// are null before then.
        /// </summary>
        public TypeFilteredCollection<DatalogVerticalAxisModel, Element> Axes { get; private set; }
        public TypeFilteredCollection<DatalogGraphChild, Element> GraphChildDictionary { get; private set; }
        public TypeFilteredCollection<DatalogDataSet, Element> DataSetDictionary { get; private set; }
        /// <summary>
        /// Oscilloscope datasets as (ID, dataset) pairs, held apart from DataSetDictionary;
        /// GetDatasetByID falls back to this list.
        /// </summary>
        public ObservableCollection<Tuple<String, DatalogDataSet>> OscilloscopeDatasets { get; set; }
        
        private double _duration = DefaultXAxisScale;
        /// <summary>
        /// Values under MinDuration are refused: the field keeps its value and a notification makes
        /// the view show it again. Accepted values pass through SetDuration for unit scaling and
        /// point-count coercion.
        /// </summary>
        public double Duration
        {
            get
            {
                return _duration;
            }
            set
            {
                if (value >= MinDuration)
                {
                    SetDuration(value, false);
                }
                else
                {
                    this.OnPropertyChanged(DurationPropertyName);
                }
            }
        }

        /// <summary>
        /// In Seconds a unit change divides the value by 60; in Minutes the value is multiplied by
        /// 60 whether or not the unit changed. E.g. Duration 10 switched to Minutes stores 600, and
        /// switching back to Seconds turns 600 into 10.
        /// </summary>
        private void SetDuration(double newDuration, bool isUnitChange)
        {
            if (DurationUnits == DatalogDurationUnit.Seconds)
            {
                if (isUnitChange)
                    newDuration = newDuration / 60;
            }
            else 
            {
                newDuration = newDuration * 60;
            }

            // Coerce limit on number of datapoints (plot points + curve fit datasets)
            // Duration (minimum of 0.1 seconds) * Rate (1/(100 ms) = 10 Hz max) <= Y datapoints/record
            newDuration = CoerceDurationOrRateToPreventTooManyDatasetPoints(DurationPropertyName, newDuration, Rate);
                
            // When the stored value changes, the x-axis maximum is set to the new duration
            // whenever the range minimum lies below it, which can raise or lower the maximum;
            // import mode skips this. An unchanged result still notifies so the view drops any
            // edited text.
            if (newDuration != _duration)
            {
                var oldVal = _duration;
                _duration = newDuration;

                // The graph doesn't redraw if XAxisRange not refreshed after Duration is changed
                if (!ImportExperimentMode)
                {
                    if (XAxisRange.Item1 < _duration)
                    {
                        XAxisRange = new Tuple<double, double>(XAxisRange.Item1, _duration);
                    }
                }

                TransactionRecruiter.EnlistPropertyItem(this, DurationPropertyName, oldVal, _duration,
                    delegate(double val, TransactionItemCallbackReason _)
                {
                    _duration = val;
                });
            }
            else
            {
                this.OnPropertyChanged(DurationPropertyName);
            }
        }

        /// <summary>
        /// Returns the coerced value of the property named by propertyToCoerce so that duration
        /// times samples per second stays within MaxNumberOfDatasetPoints while the other property
        /// is held. E.g. rate 1000 per second with duration 2000 coerces the duration to 1e6 / 1000
        /// = 1000; with duration 10 a rate of 200000 per second becomes 1e5. A zero rate returns 0
        /// for either property.
        /// </summary>
        private double CoerceDurationOrRateToPreventTooManyDatasetPoints(string propertyToCoerce, double duration, double rate)
        {
            if (rate == 0)
                return 0;

            // In SecondsBetweenSamples the rate is inverted to samples per second for the check,
            // e.g. 0.001 becomes 1000.
            if (this.RateMode == DatalogRateMode.SecondsBetweenSamples)
                rate = 1 / rate;

            double primaryProperty; // property to keep constant
            double secondaryProperty; // propery to coerce
            // Any name other than the duration's falls to the default and coerces the rate.
            switch (propertyToCoerce)
            {
                case RatePropertyName:
                default:
                    primaryProperty = duration;
                    secondaryProperty = rate;
                    break;
                case DurationPropertyName:
                    primaryProperty = rate;
                    secondaryProperty = duration;
                    break;
            }
            var newCoercedSecondaryProperty = secondaryProperty;
            if (duration * rate > MaxNumberOfDatasetPoints)
            {
                newCoercedSecondaryProperty = MaxNumberOfDatasetPoints / primaryProperty;
            }

            // A coerced rate is inverted back to the caller's mode; a coerced duration needs no
            // inversion.
            if (propertyToCoerce == RatePropertyName && this.RateMode == DatalogRateMode.SecondsBetweenSamples)
                newCoercedSecondaryProperty = 1 / newCoercedSecondaryProperty;

            return newCoercedSecondaryProperty;
        }
        
        private double _rate = DefaultRate;
        /// <summary>
        /// Coerces in stages: the point-count limit against the current Duration, then the limits
        /// for the runtime type, then rounding to whole samples per second. E.g. on a non-NXT
        /// device in SamplesPerSecond, 12.6 becomes 13 and 5000 becomes 1000; on NXT 50 becomes 10.
        /// In SecondsBetweenSamples only the floor applies, so 0.0005 becomes 0.001 and larger gaps
        /// pass unchanged.
        /// </summary>
        public double Rate
        {
            get
            {
                return _rate;
            }
            set
            {
                var newValue = CoerceDurationOrRateToPreventTooManyDatasetPoints(RatePropertyName, Duration, value);
                var coercedValue = newValue;
                double minSampleRate, maxSampleRate, minSecondsBetweenSamples;

                // TheDeviceModel is read here, so Rate can only be assigned after imports are
                // satisfied; the constructor writes _rate directly for that reason.
                if (TheDeviceModel.RuntimeType == "NXT")
                {
                    minSampleRate = MinSamplesPerSecondRateNXT;
                    maxSampleRate = MaxSamplesPerSecondRateNXT;
                    minSecondsBetweenSamples = MinSecondsBetweenSamplesRateNXT;
                }
                else
                {
                    minSampleRate = MinSamplesPerSecondRateEV3;
                    maxSampleRate = MaxSamplesPerSecondRateEV3;
                    minSecondsBetweenSamples = MinSecondsBetweenSamplesRateEV3;
                }

                if (RateMode == DatalogRateMode.SamplesPerSecond)
                {
                    if (newValue < minSampleRate)
                    {
                        coercedValue = minSampleRate;
                    }
                    else if (newValue > maxSampleRate)
                    {
                        coercedValue = maxSampleRate;
                    }
                    //Round because whole number samples per second only allowed
                    coercedValue = Math.Round(coercedValue);
                }
                else
                {
                    if (newValue < minSecondsBetweenSamples)
                    {
                        coercedValue = minSecondsBetweenSamples;
                    }
                }

                // The field and transaction change only when the coerced value differs from the
                // stored one; separately, any gap between the input and the coerced value raises a
                // notification so the view replaces the typed text.
                if (coercedValue != _rate)
                {
                    var oldVal = _rate;
                    _rate = coercedValue;

                    TransactionRecruiter.EnlistPropertyItem(this, RatePropertyName, oldVal, _rate,
                        delegate(double val, TransactionItemCallbackReason _)
                    {
                        _rate = val;
                    });
                }
                // If they're not equal, we need to coerce the input value in the view
                if (value != coercedValue)
                    this.OnPropertyChanged(RatePropertyName);
            }
        }

        private bool _isHighFrequencyRate;
        /// <summary>
        /// Set from the device model's HighRateDatalogSessionRunning; notifies on every set,
        /// changed or not.
        /// </summary>
        public bool IsHighFrequencyRate
        {
            get
            {
                return _isHighFrequencyRate;
            }
            set
            {
                _isHighFrequencyRate = value;
                this.OnPropertyChanged(IsHighFrequencyRatePropertyName);
            }
        }

        private bool _isOscilloscopeMode;
        /// <summary>
        /// Changed only by OnImportsSatisfied and the oscilloscope start and stop methods. It also
        /// selects the point buffer used by BufferPoints and AppendBufferedPoints and whether
        /// calculated axes are added to Axes.
        /// </summary>
        public bool IsOscilloscopeMode
        {
            get
            {
                return _isOscilloscopeMode;
            }
            private set
            {
                if (value != _isOscilloscopeMode)
                {
                    _isOscilloscopeMode = value;
                    this.OnPropertyChanged(IsOscilloscopeModePropertyName);
                }
            }
        }

        private bool _isExperimentConfigured;

        /// <summary>
        /// Recomputed by RefreshIsExperimentConfigured; the setter notifies on every set.
        /// </summary>
        public bool IsExperimentConfigured
        {
            get { return _isExperimentConfigured; }
            private set
            {
                // Set this property directly on the private member because it's not persisted directly in the .9X3DL file
                _isExperimentConfigured = value;
                this.OnPropertyChanged(IsExperimentConfiguredPropertyName);
            }
        }
        
        private string _calculatedDatasetFormula;
        /// <summary>
        /// Formula text being edited; its validity is tracked separately by
        /// UpdateIsDatasetCalculationFormulaValid in IsCalculatedDatasetFormulaValid.
        /// </summary>
        public string CalculatedDatasetFormula
        {
            get
            {
                return _calculatedDatasetFormula;
            }
            set
            {
                if (value != _calculatedDatasetFormula)
                {
                    var oldVal = _calculatedDatasetFormula;
                    _calculatedDatasetFormula = value;

                    TransactionRecruiter.EnlistPropertyItem(this, CalculatedDatasetFormulaPropertyName, oldVal, _calculatedDatasetFormula,
                        delegate(string val, TransactionItemCallbackReason _)
                    {
                        _calculatedDatasetFormula = val;
                    });
                }
            }
        }

        private bool _isCalculatedDatasetFormulaValid;

        public bool IsCalculatedDatasetFormulaValid
        {
            get
            {
                return _isCalculatedDatasetFormulaValid;
            }
            set
            {
                if (value != _isCalculatedDatasetFormulaValid)
                {
                    // Not recorded in the transaction manager
                    _isCalculatedDatasetFormulaValid = value;
                    this.OnPropertyChanged(IsCalculatedDatasetFormulaValidPropertyName);
                }
            }
        }

        private string _calculatedDatasetName;
        /// <summary>
        /// The stored name is sanitized: spaces become underscores and a numeric suffix is added
        /// when a dataset already has that name, e.g. "my calc" becomes "my_calc", or "my_calc_01"
        /// when "my_calc" is taken.
        /// </summary>
        public string CalculatedDatasetName
        {
            get
            {
                return _calculatedDatasetName;
            }
            set
            {
                if (value != _calculatedDatasetName)
                {
                    var oldVal = _calculatedDatasetName;
                    _calculatedDatasetName = SanitizeDatasetName(value, false);

                    TransactionRecruiter.EnlistPropertyItem(this, CalculatedDatasetNamePropertyName, oldVal, _calculatedDatasetName,
                        delegate(string val, TransactionItemCallbackReason _)
                    {
                        _calculatedDatasetName = val;
                    });
                }
            }
        }

        private string _calculatedDatasetUnit;
        
        public string CalculatedDatasetUnit
        {
            get
            {
                return _calculatedDatasetUnit;
            }
            set
            {
                if (value != _calculatedDatasetUnit)
                {
                    var oldVal = _calculatedDatasetUnit;
                    _calculatedDatasetUnit = value;

                    TransactionRecruiter.EnlistPropertyItem(this, CalculatedDatasetUnitPropertyName, oldVal, _calculatedDatasetUnit,
                        delegate(string val, TransactionItemCallbackReason _)
                    {
                        _calculatedDatasetUnit = val;
                    });
                }
            }
        }

        /// <summary>
        /// Placeholder texts for the calculated-dataset name and unit inputs, read from the
        /// localization resources.
        /// </summary>
        public string CalculatedDatasetNameWatermark
        {
            get { return Datalogging.CalculatedDatasetBaseName; }
        }

        public string CalculatedDatasetUnitWatermark
        {
            get { return Datalogging.CalculatedDatasetUnitsDefaultText; }
        }

        private bool _showEnabledZones;
        public bool ShowEnabledZones
        {
            get
            {
                return _showEnabledZones;
            }
            set
            {
                if (value != _showEnabledZones)
                {
                    var oldVal = _showEnabledZones;
                    _showEnabledZones = value;
                    
                    TransactionRecruiter.EnlistPropertyItem(this, ShowEnabledZonesPropertyName, oldVal, _showEnabledZones,
                        delegate(bool val, TransactionItemCallbackReason _)
                    {
                        _showEnabledZones = val;
                    });
                }
            }
        }

        private bool _experimentRunning;
        /// <summary>
        /// Mirrors the device model's LockUI flag; while true, StopDataLogSession and
        /// StartOscilloscopeMode do nothing and port-claim changes are ignored.
        /// </summary>
        public bool ExperimentRunning
        {
            get
            {
                return _experimentRunning;
            }
            set
            {
                _experimentRunning = value;
                this.OnPropertyChanged(ExperimentRunningPropertyName);
            }
        }

        private string _connectedDeviceRuntimeType;
        /// <summary>
        /// Copy of the device model's RuntimeType; StartDataLogSession compares it with "NXT" to
        /// pick the sensor ID it sends.
        /// </summary>
        public string ConnectedDeviceRuntimeType
        {
            get
            {
                return _connectedDeviceRuntimeType;
            }
            set
            {
                _connectedDeviceRuntimeType = value;
                this.OnPropertyChanged(ConnectedDeviceRuntimeTypePropertyName);
            }
        }

        /// <summary>
        /// True as soon as any dataset in DataSetDictionary has a point; oscilloscope datasets are
        /// not counted.
        /// </summary>
        public bool HasData
        {
            get
            {
                bool hasData = false;
                foreach (var dataset in DataSetDictionary)
                {
                    if (dataset.DataPoints.Count > 0)
                    {
                        hasData = true;
                        break;
                    }
                }

                return hasData;
            }
        }

        private bool _editPencilPredictionMode;

        /// <summary>
        /// Persisted setting recorded in transactions so undo and redo restore it.
        /// </summary>
        public bool EditPencilPredictionMode
        {
            get { return _editPencilPredictionMode; }
            set
            {
                if (value != _editPencilPredictionMode)
                {
                    var oldVal = _editPencilPredictionMode;
                    _editPencilPredictionMode = value;

                    TransactionRecruiter.EnlistPropertyItem(this, EditPencilPredictionModePropertyName, oldVal, _editPencilPredictionMode,
                        delegate(bool val, TransactionItemCallbackReason _)
                    {
                        _editPencilPredictionMode = val;
                    });
                }
            }
        }
        #endregion

	    /// <summary>
	    /// RequiresAncestorChanged is set so ancestor changes reach OnEveryAncestorChanged, which
	    /// handles file open and close below. Duration and rate are written to their fields so no
	    /// transaction or device-dependent coercion runs before imports exist.
	    /// </summary>
	    public DataLogExperimentDataService()
	    {
			RequiresAncestorChanged = true;
            _duration = DefaultXAxisScale;
            _rate = DefaultRate;
	    }

		/// <summary>
		/// The parent cast to DataLogExperiment; null without a parent or when the parent is
		/// another type.
		/// </summary>
		public DataLogExperiment DataLogExperiment
		{
			get
			{
				return Parent as DataLogExperiment;
			}
		}

        /// <summary>
        /// Runs once imports are injected and does the setup everything else needs: the typed
        /// collections over Children, the oscilloscope list, defaults routed through setters, the
        /// formula parser and the configuration manager. _xAxisRange is assigned directly because
        /// the XAxisRange setter reads the current range, and RateMode goes through its setter,
        /// which reads TheDeviceModel, so it must come after injection.
        /// </summary>
        public void OnImportsSatisfied()
        {
            ImportExperimentMode = false;

            DataSetDictionary = new TypeFilteredCollection<DatalogDataSet, Element>(Children);
            OscilloscopeDatasets = new ObservableCollection<Tuple<String, DatalogDataSet>>();
            Axes = new TypeFilteredCollection<DatalogVerticalAxisModel, Element>(Children);
            GraphChildDictionary = new TypeFilteredCollection<DatalogGraphChild, Element>(Children);
            _xAxisRange = new Tuple<double, double>(0.0, DefaultXAxisScale);
            XAxisUnits = DatalogDurationUnit.Seconds;
            IsOscilloscopeMode = false;
            DurationUnits = DatalogDurationUnit.Seconds;
            RateMode = DatalogRateMode.SamplesPerSecond;
            ShowEnabledZones = true;
            IsCalculatedDatasetFormulaValid = false;
            CalculatedDatasetName = Datalogging.CalculatedDatasetBaseName;

            //Set up the dataset calculation parser
            _datasetCalculationParser = new Parser();
            // Function names and argument counts the parser accepts; -1 lets Avg, Min and Max take
            // any number of arguments. Each name needs a matching case in Evaluate, or formulas
            // using it evaluate to null.
            _datasetCalculationParser.FunctionDefinitions.Add("Abs", 1);
            _datasetCalculationParser.FunctionDefinitions.Add("Ceil", 1);
            _datasetCalculationParser.FunctionDefinitions.Add("Cos", 1);
            _datasetCalculationParser.FunctionDefinitions.Add("Floor", 1);
            _datasetCalculationParser.FunctionDefinitions.Add("Ln", 1);
            _datasetCalculationParser.FunctionDefinitions.Add("Log", 1);
            _datasetCalculationParser.FunctionDefinitions.Add("Round", 1);
            _datasetCalculationParser.FunctionDefinitions.Add("Sin", 1);
            _datasetCalculationParser.FunctionDefinitions.Add("Sqrt", 1);
            _datasetCalculationParser.FunctionDefinitions.Add("Tan", 1);
            _datasetCalculationParser.FunctionDefinitions.Add("Avg", -1);
            _datasetCalculationParser.FunctionDefinitions.Add("Min", -1);
            _datasetCalculationParser.FunctionDefinitions.Add("Max", -1);
            _datasetCalculationParser.FunctionDefinitions.Add("Atan2", 2);
            _datasetCalculationParser.FunctionDefinitions.Add("Slope", 1);

            // The manager is added as a child and watched two ways: its property changes arrive
            // weakly through ReceiveWeakEvent, and changes to its children go to
            // ConfigurationManager_CollectionChanged.
            ConfigurationManager = new DatalogExperimentConfigurationManager(this, RootCategory, PortClaimerModel);

            PropertyChangedEventManager.AddListener(ConfigurationManager, this, String.Empty);
            Children.Add(ConfigurationManager);
            ConfigurationManager.Children.CollectionChanged += ConfigurationManager_CollectionChanged;

            // Port-claimer and device-model changes also arrive through ReceiveWeakEvent; the next
            // two lines seed the mirrored device state once.
            PropertyChangedEventManager.AddListener(PortClaimerModel, this, String.Empty);
            PropertyChangedEventManager.AddListener(TheDeviceModel, this, String.Empty);

            ExperimentRunning = TheDeviceModel.LockUI;
            ConnectedDeviceRuntimeType = TheDeviceModel.RuntimeType;
        }

        /// <summary>
        /// Handles two cases. When the file has a parent and the experiment has neither
        /// configuration nor datasets, a configuration is built from the current port claims and
        /// axes are created. When the file has no parent and the old ancestor is a RootScope, a
        /// session fed to this object's callback is stopped and the callbacks removed.
        /// </summary>
        protected override void OnEveryAncestorChanged(Element newAncestor, Element oldAncestor, ParentChangeReason reason)
        {
            base.OnEveryAncestorChanged(newAncestor, oldAncestor, reason);
            if (File == null)
                return;
			
            if (File.Parent != null)
            {
                if (!ConfigurationManager.IsConfigured && DataSetDictionary.Count == 0)  // Open case new config
                {
                    // A transaction is begun only when the manager reports ShouldBegin; otherwise
                    // tm is null.
                    using (var tm = TransactionManager != null && TransactionManager.ShouldBeginTransaction() == BeginTransactionState.ShouldBegin ? TransactionManager.BeginTransaction("AutoID update experiment port configuration", TransactionPurpose.ModelTracking) : null)
                    {
                        foreach (var portClaim in PortClaimerModel.PortClaims)
                        {
                            UpdateConfigurationFromPortClaimer(portClaim.Port);
                        }
                        UpdateAxes();
                        tm.CheckNullCommit();
                    }
                }
            }
            if (File.Parent == null && oldAncestor is RootScope)  // File close or doc switch
            {
                // Stops only a session whose data callback is this object's DataLogSessionUpdate,
                // so a session registered by another instance keeps running.
                if (TheDeviceModel.CurrentlyHasGivenDataLogDelegate(DataLogSessionUpdate))
                {
                    TheDeviceModel.StopDataLogSession();
                    UnregisterDatalogDelegates();   
                }
            }
        }

        /// <summary>
        /// Any change to the manager's children restarts oscilloscope mode so the live datasets
        /// follow the new port list, then refreshes IsExperimentConfigured and notifies
        /// ConfigInfoList.
        /// </summary>
        private void ConfigurationManager_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsOscilloscopeMode)
            {
                // Oscilloscope should use this list of running dss if any of these change.
                StartOscilloscopeMode();
            }
            RefreshIsExperimentConfigured();
            this.OnPropertyChanged("ConfigInfoList");
        }

        #region Graphs
        /// <summary>
        /// Instantiates and adds a datalog graph child to the 
        /// dataset dictionary given the graph child type. If 
        /// a graphChild is provided, it adds that specifically.
        /// </summary>
        /// <param name="graphChildType"> Defines the datalog graph child type. 
        /// The argument defines which datalog graph child will be added. </param>
        /// <param name="graphChild"> Instantiated graph child to add to the dictionary. </param>
        public void AddDatalogGraphChild(DatalogGraphChildType graphChildType, DatalogGraphChild graphChild = null)
        {
            // Requests past MaxNumberOfGraphChildren are ignored. A supplied graphChild is added
            // as given; otherwise one of the three known kinds is created, and None adds nothing.
            if (GraphChildDictionary.Count < MaxNumberOfGraphChildren)
            {
                if (graphChild == null)
                {
                    switch (graphChildType)
                    {
                        case DatalogGraphChildType.MultiPlotCursor:
                            graphChild = new DatalogMultiPlotCursor();
                            break;
                        case DatalogGraphChildType.RangeCursor:
                            graphChild = new DatalogRangeCursor();
                            break;
                        case DatalogGraphChildType.Annotation:
                            graphChild = new DatalogAnnotation();
                            break;
                    }
                }

                if (graphChildType != DatalogGraphChildType.None)
                    GraphChildDictionary.Add(graphChild);
            }
        }

	    /// <summary>
	    /// Returns the curve-fit dataset for this parent and graph child, creating it only when no
	    /// dataset has the derived ID. A new one copies the parent's settings without its points
	    /// and uses the ID as its name.
	    /// </summary>
	    private DatalogDataSet CreateCurveFitDataSet(DatalogDataSet dataset, string graphChildID)
	    {
	        var curveFitID = DatalogDataSet.CreateCurveFitID(dataset.ID, graphChildID);

            var existingCurveFitDataSet = GetDatasetByID(curveFitID);

            if (existingCurveFitDataSet != null)
                return existingCurveFitDataSet;

		    var newCurveFitDS = new DatalogDataSet(dataset, copyDataPoints: false)
		    {
		        Source = DataSetSource.CurveFit,
                CurveFit = DatalogCurveFit.None,
                ID = curveFitID,
                Name = curveFitID,          // This is just the artifcial thing used for unique identification.
		        PlotPointShape = DatalogPointShape.NoStyle
		    };
		    
            DataSetDictionary.Add(newCurveFitDS);

		    return newCurveFitDS;
	    }

        /// <summary>
        /// Builds an acquired dataset from a port configuration, optionally filled with parsed file
        /// points, adds it to DataSetDictionary and refreshes IsExperimentConfigured.
        /// VerticalAxisID is set to the configuration's ID, the key CreateVerticalAxis and
        /// DoesVerticalAxisExist look the axis up by.
        /// </summary>
        private DatalogDataSet CreateAcquiredDataSet(DatalogExpPortConfigInfo configInfo, DateTime startTime, double duration, double rate, ParsedDatalogFileDataset parsedDataPoints)
        {
            var newDataSet = new DatalogDataSet
            {
                Source = DataSetSource.Acquired,
                Sensor = configInfo.SelectedHardware.Name,
                HardwareIconPath = configInfo.SelectedMode.BlockDefinition.PolyGroup.GetDiagramIconPath(),
                SensorMode = (byte)configInfo.SelectedMode.BlockDefinition.HardwareModeInfo.ID,
                Port = PortClaimerModel.GetPorts(configInfo.SelectedPort),
                BaseColor = configInfo.SelectedPlotColor,
                StartTime = String.Format(CultureInfo.InvariantCulture, "{0:h:mm:ss tt M/d/yyyy}", startTime),
                Duration = duration,
                Rate = rate,
                Unit = configInfo.SelectedMode.BlockDefinition.HardwareModeInfo.Unit,
                Units = configInfo.SelectedMode.BlockDefinition.PolyGroup.Hardware.Units,
                SelectedUnit = configInfo.SelectedMode.BlockDefinition.HardwareModeInfo.Unit,
                PlotVisibility = true,
                ToolTipDisplayName = configInfo.SelectedMode.BlockDefinition.PolyGroup.DisplayName,
            };

            if (parsedDataPoints != null)
            {
                var pointsList = new List<Point>(parsedDataPoints.Size);
                // Points are paired index by index from the parsed X and Y arrays up to Size; a
                // single point is given the filled-circle shape.
                for (int i = 0; i < parsedDataPoints.Size; i++)
			    {
			        pointsList.Add(new Point(parsedDataPoints.XValues[i], parsedDataPoints.YValues[i]));
			    }
                newDataSet.ReplaceAllPoints(pointsList);

                if(parsedDataPoints.Size == 1)
                    newDataSet.PlotPointShape = DatalogPointShape.FilledCircle;
            }

            // The name joins prefix, short mode name and port, e.g. prefix "abc", mode "def" and
            // port "1" give "abc_def_p1"; a short name containing "MISSING" is left out, giving
            // "abc_p1". Sanitizing with an initial index then yields "abc_def_p1_01" or the next
            // free suffix.
            String name;
            if (configInfo.SelectedMode.BlockDefinition.ShortDisplayName.Contains("MISSING"))
            {
                name = String.Format(CultureInfo.InvariantCulture, "{0}_p{1}",
                                     configInfo.SelectedMode.BlockDefinition.PolyGroup.DisplayNamePrefix,
                                     PortClaimerModel.GetPorts(configInfo.SelectedPort));
            }
            else 
            {
                name = String.Format(CultureInfo.InvariantCulture, "{0}_{1}_p{2}",
                                    configInfo.SelectedMode.BlockDefinition.PolyGroup.DisplayNamePrefix,
                                    configInfo.SelectedMode.BlockDefinition.ShortDisplayName,
                                    PortClaimerModel.GetPorts(configInfo.SelectedPort));           
            }
            newDataSet.Name = SanitizeDatasetName(name, true);
            newDataSet.VerticalAxisID = configInfo.ID;
            DataSetDictionary.Add(newDataSet);

            RefreshIsExperimentConfigured();

            return newDataSet;
        }

        /// <summary>
        /// Oscilloscope datasets go only into OscilloscopeDatasets, so HasData,
        /// IsExperimentConfigured and name lookups ignore them, while GetDatasetByID still finds
        /// them by ID.
        /// </summary>
        private DatalogDataSet CreateOscilloscopeDataSet(int index, DatalogExpPortConfigInfo configInfo)
        {
            var newDataSet = new DatalogDataSet
            {
                Sensor = configInfo.SelectedHardware.Name,
                HardwareIconPath = configInfo.SelectedMode.BlockDefinition.PolyGroup.GetDiagramIconPath(),
                SensorMode = (byte)configInfo.SelectedMode.BlockDefinition.HardwareModeInfo.ID,
                Port = PortClaimerModel.GetPorts(configInfo.SelectedPort),
                BaseColor = configInfo.SelectedPlotColor,
                StartTime = String.Format(CultureInfo.InvariantCulture, "{0:h:mm:ss tt M/d/yyyy}", DateTime.Now),
                Unit = configInfo.SelectedMode.BlockDefinition.HardwareModeInfo.Unit,
                Units = configInfo.SelectedMode.BlockDefinition.PolyGroup.Hardware.Units,
                SelectedUnit = configInfo.SelectedMode.BlockDefinition.HardwareModeInfo.Unit,
                PlotVisibility = true,
                OscilloscopeIndex = index,
            };

            newDataSet.VerticalAxisID = configInfo.ID;
            newDataSet.Source = DataSetSource.Oscilloscope;

            OscilloscopeDatasets.Add(new Tuple<String, DatalogDataSet>(newDataSet.ID, newDataSet));
            return newDataSet;
        }

        public void AddDataSet(DatalogDataSet dataSet)
        {
            DataSetDictionary.Add(dataSet);
        }

        //Checks if the formula is valid and doesn't include datasets of different rates
        public void UpdateIsDatasetCalculationFormulaValid(string calculatedDatasetName, string formula)
        {
            if (!String.IsNullOrEmpty(calculatedDatasetName) && !String.IsNullOrEmpty(formula))
            {
                var datasetCalculationNode = _datasetCalculationParser.BuildAst(formula);
                bool isFormulaParsable = false;

                var datasetRates = new List<Double>();

                // ErrorPosition is -1 when the whole text parsed.
                isFormulaParsable = _datasetCalculationParser.ErrorPosition == -1 ? true : false;

                bool doesFormulaIncludeValidSetNames = CheckForValidDatasetNames(datasetCalculationNode, datasetRates);

                bool doesFormulaIncudeAtLeastOneDataset = CheckIfFormulaContainsDatasets(datasetCalculationNode);

                bool isFormulaNodeASingleDataset = CheckIfNodeIsSingleDataset(datasetCalculationNode);

                bool doesFormulaIncludeSameRateDatasets = true;
                // Rates collected during the name check are compared with the first; repeated
                // names add equal entries and change nothing.
                if (datasetRates.Count > 0)
                {
                    doesFormulaIncludeSameRateDatasets = datasetRates.Any(x => x != datasetRates[0]) ? false : true;
                }

                if (isFormulaParsable && doesFormulaIncludeValidSetNames && doesFormulaIncudeAtLeastOneDataset 
                    && !isFormulaNodeASingleDataset && doesFormulaIncludeSameRateDatasets)
                {
                    IsCalculatedDatasetFormulaValid = true;
                }
                else
                {
                    IsCalculatedDatasetFormulaValid = false;
                }
            }
            else
            {
                IsCalculatedDatasetFormulaValid = false;
            }
        }

        //Checks if the AST representation of the formula contains valid dataset names by checking for leaf nodes and their tokentype
        private bool CheckForValidDatasetNames(AstNode node, List<Double> rates)
        {
            if (node != null)
            {
                if (node.Children.Count == 0)
                {
                    // Leaf Name tokens are dataset names, numbers are constants, and a
                    // function with no arguments makes the formula invalid.
                    if (node.Op.TokenType == TokenType.Name)
                    {
                        var nodeDataset = GetDatasetByName(node.Op.Value);
                        if (nodeDataset != null)
                            rates.Add(nodeDataset.Rate);

                        return nodeDataset != null ? true : false;
                    }
                    else if (node.Op.TokenType == TokenType.Number)
                        return true;
                    else if (node.Op.TokenType == TokenType.Op)
                        return false;
                }
                else if (node.Op.TokenType == TokenType.Op || node.Op.TokenType == TokenType.Name)
                {
                    bool hasValidNames = true;
                    for (int i = 0; i < node.Children.Count; i++)
                    {
                        hasValidNames = hasValidNames && CheckForValidDatasetNames(node.Children[i], rates);
                    }
                    return hasValidNames;
                }
            }
            return false;
        }

        //Checks if the Ast has at least one leaf node, if the node is a valid dataset
        private bool CheckIfFormulaContainsDatasets(AstNode node)
        {
            if (node != null)
            {
                if (node.Children.Count == 0)
                {
                    if (node.Op.TokenType == TokenType.Name)
                    {
                        return GetDatasetByName(node.Op.Value) != null ;
                    }
                    else if (node.Op.TokenType == TokenType.Number)
                        return false;
                    else if (node.Op.TokenType == TokenType.Op)
                        return false;
                }
                else if (node.Op.TokenType == TokenType.Op || node.Op.TokenType == TokenType.Name)
                {
                    bool containsDataset = false;
                    for (int i = 0; i < node.Children.Count; i++)
                    {
                        containsDataset = containsDataset || CheckIfFormulaContainsDatasets(node.Children[i]);
                    }
                    return containsDataset;
                }
            }
            return false;
        }

        //If the node is just a dataset with no operators
        private bool CheckIfNodeIsSingleDataset(AstNode node)
        {
            if (node != null && node.Children.Count == 0 && node.Op.TokenType == TokenType.Name)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Evaluates a formula into a new dataset and adds it, returning null on a parse error or
        /// when the result's Source is not Calculated. The name comes from CalculatedDatasetName,
        /// the unit keeps at most three characters, e.g. "abcd" becomes "abc", and a vertical axis
        /// named after the dataset is built from the datasets the formula references.
        /// </summary>
        public DatalogDataSet CreateCalculatedDataSet(string formula, string unit)
        {
            var datasetCalculationNode = _datasetCalculationParser.BuildAst(formula);
            if (_datasetCalculationParser.ErrorPosition == -1)
            {
                var calculatedDataset = Evaluate(datasetCalculationNode);

                if (calculatedDataset != null && calculatedDataset.Source == DataSetSource.Calculated)
                {
                    calculatedDataset.Name = SanitizeDatasetName(CalculatedDatasetName, false);
                    if (unit.Length <= 3)
                        calculatedDataset.Unit = unit;
                    else
                        calculatedDataset.Unit = unit.Substring(0,3);
                    calculatedDataset.Units = new List<String>();
                    calculatedDataset.Formula = formula;
                    calculatedDataset.VerticalAxisID = CreateCalculatedVerticalAxis(calculatedDataset, GetParentDatasetsfromParsedFormula(datasetCalculationNode));
                    calculatedDataset.BaseColor = "#FF000000";
                    calculatedDataset.PlotPointShape = DatalogPointShape.NoStyle;
                    DataSetDictionary.Add(calculatedDataset);
                    UpdatePlots();

                    return calculatedDataset;
                }
            }

            return null;
        }

        /// <summary>
        /// Collects the datasets named by the formula's leaves from left to right, repeats
        /// included, so "A * A" yields A twice; unknown names are skipped, and a formula naming
        /// none yields null. CreateCalculatedVerticalAxis reads the first entry as the parent axis
        /// source.
        /// </summary>
        private List<DatalogDataSet> GetParentDatasetsfromParsedFormula(AstNode node)
        {
            if (node != null)
            {
                if (node.Children.Count == 0 && node.Op.TokenType == TokenType.Name)
                {
                    DatalogDataSet dataset = GetDatasetByName(node.Op.Value);
                    List<DatalogDataSet> tmpList = new List<DatalogDataSet>();
                    if (dataset != null)
                    {
                        tmpList.Add(dataset);
                        return tmpList;
                    }
                    else
                        return null;
                }
                else if (node.Op.TokenType == TokenType.Op || node.Op.TokenType == TokenType.Name)
                {
                    List<DatalogDataSet> validDatasets = new List<DatalogDataSet>();
                    for (int i = 0; i < node.Children.Count; i++)
                    {
                        List<DatalogDataSet> childNodeDatasets = GetParentDatasetsfromParsedFormula(node.Children[i]);
                        if (childNodeDatasets != null)
                        {
                            foreach (var dataset in childNodeDatasets)
                            {
                                if (dataset != null)
                                    validDatasets.Add(dataset);
                            }
                        }
                    }
                    if (validDatasets.Count > 0)
                        return validDatasets;
                    else
                        return null;
                }
            }
            return null;
        }

        /// <summary>
        /// A leaf name returns the existing dataset itself, or null if unknown; a number becomes a
        /// constant dataset parsed with the invariant culture. An operator with one child applies a
        /// one-argument function. Other operator or function nodes evaluate every child and need at
        /// least two: arithmetic operators and Atan2 use the first two, Avg, Min and Max use all. A
        /// null child, an unknown operator, or a one-child node outside the first list gives null.
        /// </summary>
        public DatalogDataSet Evaluate(AstNode node)
        {
            if (node.Op.TokenType == TokenType.Name && node.Children.Count == 0)
            {
                return GetDatasetByName(node.Op.Value);
            }
            else if (node.Op.TokenType == TokenType.Number)
            {
                return new DatalogDataSet
                       {
                           Source = DataSetSource.Constant,
                           ConstantValue = Double.Parse(node.Op.Value, CultureInfo.InvariantCulture),
                       };
            }
            
            if (node.Op.TokenType == TokenType.Op && node.Children.Count == 1)
            {
                var inputDataset = Evaluate(node.Children[0]);

                if (inputDataset != null)
                {
                    switch (node.Op.Value)
                    {
                        case "Abs":
                            return DatalogCalculator.AbsDataset(inputDataset);
                        case "Ceil":
                            return DatalogCalculator.CeilingDataset(inputDataset);
                        case "Cos":
                            return DatalogCalculator.CosineDataset(inputDataset);
                        case "Floor":
                            return DatalogCalculator.FloorDataset(inputDataset);
                        case "Ln":
                            // Ln and Log share one calculator method, with base e and base 10.
                            return DatalogCalculator.LogDataset(inputDataset, Math.E);
                        case "Log":
                            return DatalogCalculator.LogDataset(inputDataset, 10);
                        case "Round":
                            return DatalogCalculator.RoundDataset(inputDataset);
                        case "Sin":
                            return DatalogCalculator.SineDataset(inputDataset);
                        case "Sqrt":
                            return DatalogCalculator.SqrtDataset(inputDataset);
                        case "Tan":
                            return DatalogCalculator.TangentDataset(inputDataset);
                        case "Slope":
                            return DatalogCalculator.DerivativeDataset(inputDataset);
                        default:
                            break;
                    }
                }
            }
            else if (node.Op.TokenType == TokenType.Op || node.Op.TokenType == TokenType.Name)
            {
                // Evaluation stops at the first child that yields null, and the node then gives
                // null.
                var inputDatasetArray = new DatalogDataSet[node.Children.Count];

                bool datasetsAreValid = true;
                for (int i = 0; i < node.Children.Count; i++)
			    {
			         inputDatasetArray[i] = Evaluate(node.Children[i]);
                     if (inputDatasetArray[i] == null)
                     {
                         datasetsAreValid = false;
                         break;
                     }
			    }

                if (datasetsAreValid && node.Children.Count >= 2)
                {
                    switch (node.Op.Value)
                    {
                        case "+":
                            return DatalogCalculator.AddDatasets(inputDatasetArray[0], inputDatasetArray[1]);
                        case "-":
                            return DatalogCalculator.SubtractDatasets(inputDatasetArray[0], inputDatasetArray[1]);
                        case "*":
                            return DatalogCalculator.MultiplyDatasets(inputDatasetArray[0], inputDatasetArray[1]);
                        case "/":
                            return DatalogCalculator.DivideDatasets(inputDatasetArray[0], inputDatasetArray[1]);
                        case "^":
                            return DatalogCalculator.PowerDatasets(inputDatasetArray[0], inputDatasetArray[1]);
                        case "Atan2":
                            return DatalogCalculator.Atan2Datasets(inputDatasetArray[0], inputDatasetArray[1]);
                        case "Avg":
                            return DatalogCalculator.AverageDatasets(inputDatasetArray);
                        case "Min":
                            return DatalogCalculator.MinDatasets(inputDatasetArray);
                        case "Max":
                            return DatalogCalculator.MaxDatasets(inputDatasetArray);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// First dataset in DataSetDictionary with exactly this name, or null; oscilloscope
        /// datasets are not searched.
        /// </summary>
        private DatalogDataSet GetDatasetByName(string name)
        {
            foreach (var dataset in DataSetDictionary)
            {
                if (dataset.Name == name)
                {
                    return dataset;
                }
            }
            return null;
        }

        /// <summary>
        /// Creates or updates a dataset from a formula type and arguments over the current
        /// Duration. The calculator gets the sample period in seconds, e.g. 10 samples per second
        /// gives 0.1. An existing dataset with the name keeps its identity and receives new formula
        /// text and points; otherwise a new one is made under a sanitized name, marked as manually
        /// coloured, added and announced. An empty unmatched name or a null calculator result
        /// returns null.
        /// </summary>
        public DatalogDataSet CreateFormulaPredictionDataSet(string name, DatalogVerticalAxisModel axisModel, FormulaPredictionType formulaType, string formulaArgs, bool isEditPredictionMode)
        {
            var existingDataset =
                DataSetDictionary.Where(x => x.Name == name).SingleOrDefault();
            double rateInSeconds;
            switch (RateMode)
            {
                case DatalogRateMode.SecondsBetweenSamples:
                    rateInSeconds = Rate;
                    break;
                case DatalogRateMode.SamplesPerSecond:
                default:
                    rateInSeconds = 1 / Rate;
                    break;
            }

            if (existingDataset == null)
            {
                // Default x-min is x-max - duration and default duration is 10s
                if (!String.IsNullOrEmpty(name)) // Block if editText is empty
                {
                    var newDataset = DatalogCalculator.CalculateFromFormula(SanitizeDatasetName(name, false), axisModel,
                                                                            formulaType, formulaArgs, Duration,
                                                                            rateInSeconds);
                    if (newDataset != null)
                    {
                        newDataset.IsColorManuallyConfigured = true;
                        DataSetDictionary.Add(newDataset);
                        UpdatePlots();

                        return newDataset;
                    }
                }
            }
            else
            {
                // The formula text stores the type and arguments joined by a colon.
                existingDataset.Formula = formulaType + ":" + formulaArgs;
                existingDataset.ReplaceAllPoints(DatalogCalculator.CalculateFormulaPredictionPoints(axisModel,
                                                                                                    formulaType,
                                                                                                    formulaArgs, Duration,
                                                                                                    rateInSeconds));

                return existingDataset;
            }
            
            return null;
        }

        /// <summary>
        /// Keeps one curve-fit dataset per parent dataset and graph child. None with an existing
        /// fit deletes it and returns null; otherwise the fit is created or reused, its points
        /// replaced by the calculator's points for the x range, and the calculator's number array
        /// returned. An unknown dataset name returns null.
        /// </summary>
        public double[] CalculateCurveFitDataSet(string graphChildID, DatalogCurveFit curveFitType, string dataSetName, double rangeMinXValue, double rangeMaxXValue)
        {
            var parentDS = GetDatasetByName(dataSetName);
            if (parentDS != null)
            {
                var curveFitDS = GetDatasetByID(DatalogDataSet.CreateCurveFitID(parentDS.ID, graphChildID));
                if (curveFitDS != null && curveFitType == DatalogCurveFit.None)
                {
                    RemoveDataSet(curveFitDS.ID, false);
                    return null;
                }
                
                if (curveFitDS == null)
                    curveFitDS = CreateCurveFitDataSet(parentDS, graphChildID); // Generates dataset with curvefit id

                curveFitDS.CurveFit = curveFitType;

                var results = DatalogCalculator.CalculateCurveFit(curveFitType, rangeMinXValue, rangeMaxXValue, parentDS);
                curveFitDS.ReplaceAllPoints(results.Item2);
                return results.Item1;
            }

            return null;
        }

		/// <summary>
		/// Removes every dataset whose ID contains the graph child's ID through RemoveDataSet,
		/// which also drops any axis left unused.
		/// </summary>
		private void ClearCurveFitDataSets(string graphChildID)
		{
            var datasetsToDelete = new List<string>();
            foreach (var dataset in DataSetDictionary)
            {
                if (dataset.ID.Contains(graphChildID))
                    datasetsToDelete.Add(dataset.ID);
            }

            foreach (var id in datasetsToDelete)
            {
                RemoveDataSet(id, false);
            }
		}
        #endregion Graphs

        #region Predictions

        /// <summary>
        /// Either creates a new prediction or modifies an existing prediction.
        /// </summary>
        /// <param name="predictionInfo">Info about the prediction you're trying to modify or create.</param>
        /// <param name="dataPoints"> The points used to build the dataset associated with the pencil prediction.</param>
        /// <param name="index">Marks the index of this prediction out of all predictions on an axis.  Only used when creating a prediction.</param>
        /// <returns></returns>
        public DatalogDataSet CreatePencilPredictionDataSet(PencilPredictionInfo predictionInfo, List<Point> dataPoints, int index)
        {
            // An empty dataset name returns null and changes nothing.
            if (!String.IsNullOrEmpty(predictionInfo.DatasetName))
            {
                //If the dataset already exists, the points are replaced.
                var existingDataset = DataSetDictionary.Where(x => x.Name == predictionInfo.DatasetName).SingleOrDefault();
                if (existingDataset != null)
                {
                    existingDataset.ReplaceAllPoints(dataPoints);
                }
                else
                {
                    // New predictions sit on input port one and take duration and rate from the
                    // experiment; units come from the axis's block definition when it has one,
                    // otherwise from the axis itself.
                    var port = PortId.InputOne;
                    var axis = GetAxis(predictionInfo.VerticalAxisID);

                    var newPredictionDataset = new DatalogDataSet
                    {
                        Name = SanitizeDatasetName(predictionInfo.DatasetName, false),
                        Sensor = predictionInfo.SensorName,
                        ToolTipDisplayName = predictionInfo.ToolTipDisplayName,
                        Port = port.ToString(),
                        BaseColor = predictionInfo.Color,
                        StartTime = String.Format(CultureInfo.InvariantCulture, "{0:h:mm:ss tt M/d/yyyy}", DateTime.Now),
                        Duration = Duration,
                        Rate = Rate,
                        IsColorManuallyConfigured = true,
                        PlotVisibility = true,
                        VerticalAxisID = predictionInfo.VerticalAxisID,
                        Source = DataSetSource.PencilPrediction
                    };

                    if (axis.BlockDefinition != null)
                    {
                        newPredictionDataset.Units = axis.BlockDefinition.PolyGroup.Hardware.Units;
                        newPredictionDataset.SelectedUnit = newPredictionDataset.Unit = axis.BlockDefinition.HardwareModeInfo.Unit;
                    }
                    else
                    {
                        newPredictionDataset.Units = axis.Units;
                        newPredictionDataset.SelectedUnit = axis.Unit;
                    }
                    newPredictionDataset.PencilPredictionIndex = index;

                    //All the points have to be cloned before being added to the dataset model,
                    //Otherwise the reference to the points in the dataset will update whenever the user moves them around.
                    var calcedPoints = new List<Point>();
                    foreach (Point p in dataPoints)
                    {
                        calcedPoints.Add(new Point() { X = p.X, Y = p.Y });
                    }

                    newPredictionDataset.ReplaceAllPoints(calcedPoints);
                    DataSetDictionary.Add(newPredictionDataset);
                    UpdatePlots();

                    return newPredictionDataset;
                }
            }
            return null;
        }

        /// <summary>
        /// Moves the point at timeIndex to newValue; an x value with no point, reported as -1, is
        /// ignored.
        /// </summary>
        public void ModifyPencilPredictionDataset(DatalogDataSet dataset, double timeIndex, double newValue)
        {
            int pointIndex = dataset.GetDataPointIndexFromXValue(timeIndex);

            if (pointIndex != -1)
            {
                dataset.ReplaceSinglePoint(pointIndex, new System.Windows.Point(timeIndex, newValue));
            }
        }

        /// <summary>
        /// Remove a dataset. If the vertical axis is used only by this removed dataset, remove it too.
        /// </summary>
        /// <param name="datasetID">Id of dataset.</param>
        public void RemoveDataSet(string datasetID, bool isReplacement)
        {
            var theDataset = GetDatasetByID(datasetID);
            // An unknown ID yields null, which Contains rejects, so nothing happens.
            if (DataSetDictionary.Contains(theDataset))
            {
                var axisID = theDataset.VerticalAxisID;
                // Selects each dataset whose ID contains the removed ID, the removed one included,
                // so datasets with derived IDs go with it; Distinct drops the repeats the
                // SelectMany produces.
                var datasetsToDelete =
                    DataSetDictionary.SelectMany(x => DataSetDictionary.Where(y => y.ID.Contains(theDataset.ID))).Distinct().ToList();

                foreach (var dataset in datasetsToDelete)
                {
                    dataset.IsSelected = false;
                    DataSetDictionary.Remove(dataset);
                }

                // A replacement keeps the axis for the dataset taking its place; otherwise the
                // axis is removed once no configuration or dataset refers to it.
                if (!isReplacement)
                {
                    var axis = GetAxis(axisID);
                    if (axis != null && !IsVerticalAxisUsed(axis))
                    {
                        Axes.Remove(axis);
                    }
                }

                UpdatePencilPredictionIDsOnDatasetRemoval(theDataset);

                // The saved formula is rechecked because it may name the removed dataset; the name
                // argument only has to be non-empty.
                if (!String.IsNullOrEmpty(CalculatedDatasetFormula))
                    UpdateIsDatasetCalculationFormulaValid("NotUsed", CalculatedDatasetFormula);

                RefreshIsExperimentConfigured();
            }
        }
		
        /// <summary>
        /// Closes the gap left by a removed pencil prediction: each pencil prediction with a higher
        /// index drops by one, e.g. 0, 1, 2 with 1 removed become 0, 1.
        /// </summary>
        public void UpdatePencilPredictionIDsOnDatasetRemoval(DatalogDataSet removedDataset)
        {
            if (removedDataset.Source == DataSetSource.PencilPrediction)
            {
                foreach(var dataset in DataSetDictionary)
                {
                    if (dataset.Source == DataSetSource.PencilPrediction && 
                        dataset.PencilPredictionIndex > removedDataset.PencilPredictionIndex)
                    {
                        dataset.PencilPredictionIndex -= 1;
                    }
                }
            }
        }
		#endregion

        #region View Helpers
        //Helper methods used by the views.
        private DatalogVerticalAxisModel GetAxis(string axisID)
        {
            // First axis with this ID, or null.
            return Axes.Where(t => t.ID == axisID).FirstOrDefault();
        }

        private DatalogGraphChild GetGraphChild(string id)
        {
            return GraphChildDictionary.Where(t => t.ID == id).SingleOrDefault();
        }

        /// <summary>
        /// Searches DataSetDictionary first, then the oscilloscope pairs by their stored ID;
        /// SingleOrDefault throws if one list holds the ID twice.
        /// </summary>
        public DatalogDataSet GetDatasetByID(string datasetID)
        {
            DatalogDataSet dataset = null;

            // Look through normal datasets
            dataset = DataSetDictionary.Where(t => t.ID == datasetID).SingleOrDefault();

            // if unsuccessful, look through oscilloscopedatasets
            if (dataset == null)
            {
                var oscilloscopeDataset = OscilloscopeDatasets.Where(t => t.Item1 == datasetID).SingleOrDefault();
                if(oscilloscopeDataset != null)
                    dataset = oscilloscopeDataset.Item2;
            }

            return dataset;
        }
        #endregion

        #region Device Handling and Datalogging
        /// <summary>
        /// Maps letters A to D to the output ports and digits 1 to 4 to the input ports; anything
        /// else is None. ConvertPortIDToString is the inverse and returns an empty string for any
        /// other port.
        /// </summary>
        private static PortId ConvertStringToPortID(string portString)
        {
            switch (portString)
            {
                case "A":
                    return PortId.OutputA;
                case "B":
                    return PortId.OutputB;
                case "C":
                    return PortId.OutputC;
                case "D":
                    return PortId.OutputD;
                case "1":
                    return PortId.InputOne;
                case "2":
                    return PortId.InputTwo;
                case "3":
                    return PortId.InputThree;
                case "4":
                    return PortId.InputFour;
                default:
                    return PortId.None;
            }
        }

        private string ConvertPortIDToString(PortId portID)
        {
            switch (portID)
            {
                case PortId.OutputA:
                    return "A";
                case PortId.OutputB:
                    return "B";
                case PortId.OutputC:
                    return "C";
                case PortId.OutputD:
                    return "D";
                case PortId.InputOne:
                    return "1";
                case PortId.InputTwo:
                    return "2";
                case PortId.InputThree:
                    return "3";
                case PortId.InputFour:
                    return "4";
                default:
                    return String.Empty;
            }
        }

        /// Goes through all datasets a datalog session and collects the data points per dataset.
        /// 
        /// If a chunk of data points is delayed from the brick, the data points are buffered and then
        /// released after a timeout or if a complete datapoint ienumerable is received.
        private void DataLogSessionUpdate(IList<DataLogDataPoint> dataPoints)
        {
            // A null list marks the end of the session: the buffer is flushed and the session's
            // async transaction ends without cancelling.
            if (dataPoints == null)
            {
                AppendBufferedPoints();
                EndDatalogSessionAsyncTransaction(false);
            }
            else
            {
                BufferPoints(dataPoints);
                
                // Points are flushed once more than _sessionTimeout milliseconds have passed since
                // the last flush, checked only when a batch arrives; e.g. batches every 10 ms
                // flush on about every fourth call, and a final short batch waits for the null end
                // marker.
                _delta = (DateTime.Now - _sessionUpdateStartTime).TotalMilliseconds;
                if (_delta > _sessionTimeout)
                {
                    AppendBufferedPoints();
                }
            }
        }

        /// <summary>
        /// Elapsed milliseconds since the last flush, written and read only in
        /// DataLogSessionUpdate.
        /// </summary>
        private double _delta;

        /// <summary>
        /// Raises OnDatasetCollectionChanged once per buffered dataset, with the dataset as sender
        /// and the buffered X and Y lists, then empties the buffer and restarts the flush timer.
        /// The buffer is chosen from IsOscilloscopeMode at flush time, so points buffered under the
        /// other mode wait until that mode is active again.
        /// </summary>
        private void AppendBufferedPoints()
        {
            List<Tuple<String, List<double>, List<double>>> bufferToUse;
            
            if(IsOscilloscopeMode)
                bufferToUse = _bufferedOscilloscopePoints;
            else
                bufferToUse = _bufferedDatalogPoints;
            
            // Give batched points to each dataset
            foreach (var buffer in bufferToUse)
            {
                var dataset = GetDatasetByID(buffer.Item1);
                if (dataset != null)
                {
                    // Fire event which is eventually listened to in the View where the user can append points to the UI
                    NotifyModelCollectionChangedEvent(dataset, new DatalogModelCollectionChangedEventArgs(DatalogModelCollectionChangedAction.AddDataPoints, buffer.Item1)
                    {
                        DataPointIndices = buffer.Item2,
                        DataPointValues = buffer.Item3
                    });
                }
            }
            bufferToUse.Clear();

            _sessionUpdateStartTime = DateTime.Now;
        }

        // Create or add to an existing buffer
        private void BufferPoints(System.Collections.Generic.IList<DataLogDataPoint> dataPoints)
        {
            List<Tuple<String, List<double>, List<double>>> bufferToUse;

            if (IsOscilloscopeMode)
                bufferToUse = _bufferedOscilloscopePoints;
            else
                bufferToUse = _bufferedDatalogPoints;

            Tuple<String, List<double>, List<double>> buffer;
			foreach (var dataLogDataPoint in dataPoints)
			{
				var dataset = GetDatasetByID(dataLogDataPoint.DataSetId);
				if (dataset != null)
				{
				    buffer = bufferToUse.Where(x => x.Item1 == dataset.ID).SingleOrDefault();
				    if (buffer == null)
				    {
                        buffer = new Tuple<string, List<double>, List<double>>( dataset.ID, new List<double>(), new List<double>() );
                        bufferToUse.Add(buffer);
				    }

					var datalogDataPoint = new Point { X = dataLogDataPoint.X, Y = dataLogDataPoint.Y };
					dataset.AddDataPoint(datalogDataPoint);
					
				    buffer.Item2.Add(datalogDataPoint.X);
                    buffer.Item3.Add(datalogDataPoint.Y);
				}
			}
        }

        #endregion

        #region Creation/Deletion of Datasets, Axis

        /// <summary>
        /// Reuses an axis already keyed by the configuration's ID, only updating its color to the
        /// configuration's plot color. Otherwise an axis is created through the composition host,
        /// initialized from the configuration and added to Axes, and its graph programs are created
        /// after it is added.
        /// </summary>
        private string CreateVerticalAxis(DatalogExpPortConfigInfo configInfo)
        {
            if (DoesVerticalAxisExist(configInfo))
            {
                var verticalAxisModel = GetAxis(configInfo.ID);
                verticalAxisModel.Color = configInfo.SelectedPlotColor;
                return verticalAxisModel.ID;
            }

            var newAxis = Host.CreateInstance<DatalogVerticalAxisModel>();
            newAxis.Initialize(configInfo);
            Axes.Add(newAxis);
            newAxis.CreateGraphPrograms();
            
            return newAxis.ID;
        }

        /// <summary>
        /// Creates the axis for a calculated dataset, with ID, label and name equal to the
        /// dataset's name. It reuses the parent axis's range and scale limits when every referenced
        /// dataset's axis has the first one's range and the values fit the first axis's
        /// fit-to-scale limits. Otherwise the range is widened by the data span on each side, e.g.
        /// values -20 to 50 span 70 and give -90 to 120. At least one referenced dataset is
        /// required.
        /// </summary>
        private string CreateCalculatedVerticalAxis(DatalogDataSet calculatedDataset, List<DatalogDataSet> datasets)
        {
            var calculatedAxisID = calculatedDataset.Name;
            var newAxis = Host.CreateInstance<DatalogVerticalAxisModel>();
            newAxis.ID = calculatedAxisID;
            newAxis.Unit = calculatedDataset.Unit;
            newAxis.IsCalculatedAxis = true;

            bool canShareRangeOfParentDatasets = true;
            
            var parentAxis = GetAxis(datasets[0].VerticalAxisID);
            if (datasets != null && datasets.Count > 1)
            {
                double rangeMin = parentAxis.Range.Item1;
                double rangeMax = parentAxis.Range.Item2;
                foreach (var dataset in datasets)
                {
                    var axis = GetAxis(dataset.VerticalAxisID);
                    if (rangeMin != axis.Range.Item1 || rangeMax != axis.Range.Item2)
                    {
                        canShareRangeOfParentDatasets = false;
                        break;
                    }
                }
            }

            double minVal = calculatedDataset.GetMinValue();
            double maxVal = calculatedDataset.GetMaxValue();
            // Check if calculated dataset values fit the parents' range
            bool valuesWithinTheAxisRange = true;
            // Only the first parent axis's fit-to-scale limits are checked.
            if (minVal < parentAxis.FitToScaleMin || maxVal > parentAxis.FitToScaleMax)
            {
                valuesWithinTheAxisRange = false;
            }

            // Create the axis range of the calculated axis
            if (canShareRangeOfParentDatasets && valuesWithinTheAxisRange == true)
            {
                newAxis.Range = parentAxis.Range;
                newAxis.FitToScaleMin = parentAxis.FitToScaleMin;
                newAxis.FitToScaleMax = parentAxis.FitToScaleMax;
            }
            else
            {
                bool hasConvertedValueOverflowed = false;
                // When both values are NAN use the defaulted axis range
                if(double.IsNaN(minVal) && double.IsNaN(maxVal))
                {
                    minVal = DefaultAxisMin;
                    maxVal = DefaultAxisMax;                    
                }
                else
                {
                    double minMaxDifference = 1.0;
                    try
                    {
                        minMaxDifference = maxVal - minVal;
                    }
                    catch(OverflowException)
                    {
                        hasConvertedValueOverflowed = true;
                    }
                    if(hasConvertedValueOverflowed)
                    {
                        maxVal = double.MaxValue;
                    }
                    else
                    {
                        minVal = minVal - minMaxDifference;
                        maxVal = maxVal + minMaxDifference;
                    }
                    // The maximum axis fit when using a calc dataset is +-1e14
                    // The following check ensures we stay within that range to avoid axis problems in the graph
                    double maxExpectedValue = 1e14;
                    // Limits past 1e14 in magnitude become the full double range; otherwise an
                    // empty or inverted range, such as a constant 5 giving 5 to 5, or a NaN limit
                    // falls back to DefaultAxisMin to DefaultAxisMax.
                    if (Math.Abs(minVal) > maxExpectedValue || Math.Abs(maxVal) > maxExpectedValue)
                    {
                        minVal = double.MinValue;
                        maxVal = double.MaxValue;
                    }
                    else if (minVal >= maxVal ||
                             double.IsNaN(minVal) ||
                             double.IsNaN(maxVal))
                    {
                        minVal = DefaultAxisMin;
                        maxVal = DefaultAxisMax; 
                    }
                }   
                
                newAxis.FitToScaleMin = minVal;
                newAxis.FitToScaleMax = maxVal;
                newAxis.Range = new Tuple<double, double>(minVal, maxVal);
            }

            newAxis.Orientation = Orientation.Horizontal;
            newAxis.Label = calculatedAxisID;
            newAxis.Name = calculatedDataset.Name;
            newAxis.Color = "#FF000000";
            // In oscilloscope mode the axis is built and its ID returned, but it is not added to
            // Axes.
            if (!IsOscilloscopeMode)
            {
                Axes.Add(newAxis);
            }

            return calculatedAxisID;

        }

        /// <summary>
        /// Copies an axis under an ID and label made of the part before the first underscore plus a
        /// free two-digit suffix, e.g. ID "abc_x" with "abc_00" taken becomes "abc_01". Range,
        /// scale limits, appearance, units, mode and block definition are copied; the copy is added
        /// and its graph programs created. A null axis returns null.
        /// </summary>
        private string CreateVerticalAxisCopy(DatalogVerticalAxisModel originalAxis)
        {
            if (originalAxis != null)
            {
                string[] originalAxisIdTokens = originalAxis.ID.Split('_');
                string[] originalAxisLabelTokens = originalAxis.Label.Split('_');
                string uniqueSuffix = CreateUniqueAxisNumber(originalAxisIdTokens[0]);
                var newAxis = Host.CreateInstance<DatalogVerticalAxisModel>();

                newAxis.ID = originalAxisIdTokens[0] + "_" + uniqueSuffix;
                newAxis.Range = originalAxis.Range;
                newAxis.FitToScaleMin = originalAxis.FitToScaleMin;
                newAxis.FitToScaleMax = originalAxis.FitToScaleMax;
                newAxis.Orientation = Orientation.Horizontal;
                newAxis.Label = originalAxisLabelTokens[0] + "_" + uniqueSuffix;
                newAxis.Name = originalAxis.Name;
                newAxis.Color = originalAxis.Color;
                newAxis.HardwareIconPath = originalAxis.HardwareIconPath;
                newAxis.Port = originalAxis.Port;
                newAxis.Unit = originalAxis.Unit;
                newAxis.Units = originalAxis.Units;
                newAxis.Mode = originalAxis.Mode;
                newAxis.ToolTipDisplayName = newAxis.Label;
                newAxis.BlockDefinition = originalAxis.BlockDefinition;
                
                Axes.Add(newAxis);

                newAxis.CreateGraphPrograms();
                return newAxis.ID;
            }

            return null;
        }

        /// <summary>
        /// Returns GenericAxisID, creating the generic axis with the default range and placeholder
        /// port and unit only when none exists; SingleOrDefault throws if two generic axes are
        /// present.
        /// </summary>
        private string CreateGenericVerticalAxis()
        {
            var genericAxis = Axes.Where(x => x.IsGenericAxis).SingleOrDefault();

            if (genericAxis == null)
            {
                var newAxis = Host.CreateInstance<DatalogVerticalAxisModel>();

                newAxis.ID = GenericAxisID;
                newAxis.Port = "-";
                newAxis.Unit = "---";
                newAxis.Range = new Tuple<double, double>(DefaultAxisMin, DefaultAxisMax);
                newAxis.FitToScaleMin = DefaultAxisMin;
                newAxis.FitToScaleMax = DefaultAxisMax;
                newAxis.Orientation = Orientation.Horizontal;
                newAxis.Label = newAxis.ID;
                newAxis.Name = newAxis.ID;
                newAxis.Color = "#FF000000";
                newAxis.IsGenericAxis = true;

                Axes.Add(newAxis);
            }
            return GenericAxisID;
        }

        public bool IsAxisIDUnique(string axisID)
        {
            foreach (var axis in Axes)
            {
                if (axisID == axis.ID)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns only the suffix, not the full ID: tries originalAxisID_00, _01 and onward until
        /// IsAxisIDUnique accepts one. From 100 on the suffix has three digits, since PadLeft only
        /// pads up to two.
        /// </summary>
        public string CreateUniqueAxisNumber(string originalAxisID)
        {
            int index = 0;
            string newAxisID = originalAxisID + "_" + index.ToString(CultureInfo.InvariantCulture).PadLeft(2, '0');
            while(!IsAxisIDUnique(newAxisID))
            {
                index++;
                newAxisID = originalAxisID + "_" + index.ToString(CultureInfo.InvariantCulture).PadLeft(2, '0');
            }
            return index.ToString(CultureInfo.InvariantCulture).PadLeft(2, '0');
        }

        public void AddVerticalAxis(DatalogVerticalAxisModel axis)
        {
            if (!Axes.Contains(axis))
            {
                Axes.Add(axis);
            }
        }

        #endregion

        #region Scripting

        [Import]
        public IX3VIDependencyCreator X3VIDependencyCreator { get; set; }

        /// <summary>
        /// Creates the scripting companion VI once and stores its name; later calls do nothing
        /// while a name is set.
        /// </summary>
        public void EnsureScriptingCompanionExists()
        {
            if (String.IsNullOrEmpty(ScriptingCompanionName))
            {
                ScriptingCompanionName = X3VIDependencyCreator.CreateNewX3VI(this, DatalogScriptingCompanionPrefix, false);
            }
        }

        public string ScriptingCompanionName { get; private set; }

        private const string DatalogScriptingCompanionPrefix = "__ScriptingCompanion_";

        /// <summary>
        /// Null when no reference carries the companion's name, its file is not loaded, or its main
        /// definition is not a VirtualInstrument.
        /// </summary>
        public VirtualInstrument ScriptingCompanion
        {
            get
            {
                var reference = ScriptingCompanionEnvoy;
                var virtualInstrument = (reference != null && reference.ReferencedFileLoaded) ? reference.ReferencedFile.MainDefinition as VirtualInstrument : null;
                return virtualInstrument;
            }
        }

        /// <summary>
        /// Finds the file envoy's source-file reference whose name matches ScriptingCompanionName
        /// exactly (ordinal); File must be set.
        /// </summary>
        public SourceFileReference ScriptingCompanionEnvoy
        {
            get
            {
                var reference = File.Envoy.Children.OfType<SourceFileReference>().Where(t => t.Name.ToString().Equals(ScriptingCompanionName, StringComparison.Ordinal)).FirstOrDefault();
                return reference;
            }
        }

        [Import]
        public ICompositionHost Host { get; set; }

        [Import]
        public X3ScriptingSupport X3ScriptingSupport { get; set; }
        
        [Import]
        public BlockCollectionModel BlockCollectionModel { get; set; }
        
		/// <summary>
		/// Finds a child VIDependency by exact name and returns its VirtualInstrument, or null.
		/// </summary>
		public VirtualInstrument GetGraphProgrammingVI(string name)
        {
            var vi = Children.OfType<VIDependency>().Where(t => t.Name.ToString().Equals(name, StringComparison.Ordinal)).FirstOrDefault();
            if (vi != null)
            {
                return vi.VirtualInstrument;
            }
            return null;
        }

        /// <summary>
        /// Removes the axis's graph programs before the axis itself; an unknown ID gives null,
        /// which Contains rejects.
        /// </summary>
        private void RemoveVerticalAxis(string axisID)
        {
            var axis = GetAxis(axisID);
            if (Axes.Contains(axis))
            {
                axis.RemoveGraphPrograms();
                Axes.Remove(axis);
            }
        }

        [Import]
        public GPScriptHelper GPScriptHelper { get; set; }

        private bool DoesVerticalAxisExist(DatalogExpPortConfigInfo configInfo)
        {
            var verticalAxisModel = GetAxis(configInfo.ID);
            return Axes.Contains(verticalAxisModel);
        }

        /// <summary>
        /// An axis is in use while the configuration manager has a configuration with its ID or any
        /// dataset in DataSetDictionary points to it; oscilloscope datasets are not checked.
        /// </summary>
        private bool IsVerticalAxisUsed(DatalogVerticalAxisModel axis)
        {
            if (ConfigurationManager.DoesConfigurationExist(axis.ID))
                return true;

            foreach (var dataSet in this.DataSetDictionary)
            {
                if (dataSet.VerticalAxisID == axis.ID)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Largest dataset Duration, or 0 when there are no datasets or none is positive.
        /// </summary>
        private double FindLargestXAxisMaxValue()
        {
            double max = 0;
            foreach (var dataset in DataSetDictionary)
            {
                if (dataset.Duration > max)
                {
                    max = dataset.Duration;
                }
            }

            return max;
        }

        /// <summary>
        /// Rewrites the companion VI's block diagram as a datalog program from the current settings
        /// within one operational transaction on that VI. In Minutes the stored Duration is divided
        /// by 60 before being passed. The companion VI must be loaded.
        /// </summary>
        public void ScriptCompanionVI()
        {
            double durationInSeconds = Duration;
            if (DurationUnits == DatalogDurationUnit.Minutes)
            {
                durationInSeconds = durationInSeconds / 60;
            }

            var vi = ScriptingCompanion;
            using (var scope = vi.TransactionManager.BeginTransaction("Setup datalog program", TransactionPurpose.Operational))
            {
                GPScriptHelper.ScriptDatalogProgram(vi.BlockDiagram, durationInSeconds, DurationUnits, 
                                                    Rate, RateMode, ConfigurationManager.SortedUniqueConfiguredEntries, Axes, 
                                                    this.GetSelfAndDescendantsBreadthFirst().OfType<VIDependency>());
                scope.Commit();
            }
        }

        /// <summary>
        /// Removing a range cursor also removes the curve-fit datasets tied to it; other kinds are
        /// simply removed, and an unknown ID does nothing.
        /// </summary>
        public void RemoveDatalogGraphChild(string graphChildID)
        {
            var graphChild = GetGraphChild(graphChildID);
            if (graphChild != null)
            {
                if (graphChild.GetType() == typeof(DatalogRangeCursor))
                    ClearCurveFitDataSets(graphChildID);
    
                GraphChildDictionary.Remove(graphChild);
            }
        }

        /// <summary>
        /// Selection is exclusive: every dataset and its axis are deselected, then the chosen
        /// dataset and its axis selected; an unknown ID leaves all deselected. Each dataset's
        /// VerticalAxisID must name an axis in Axes.
        /// </summary>
        public void SetDataSetSelection(string dataSetID)
        {
            var selectedDataSet = DataSetDictionary.Where(x => x.ID == dataSetID).SingleOrDefault();

            if (selectedDataSet != null)
            {
                foreach (var dataSet in this.DataSetDictionary)
                {
                    dataSet.IsSelected = false;
                    GetAxis(dataSet.VerticalAxisID).IsSelected = false;
                }

                selectedDataSet.IsSelected = true;
                GetAxis(selectedDataSet.VerticalAxisID).IsSelected = true;
            }
            else
            {
                foreach (var dataSet in this.DataSetDictionary)
                {
                    dataSet.IsSelected = false;
                    GetAxis(dataSet.VerticalAxisID).IsSelected = false;
                }
            }
        }

        /// <summary>
        /// Selects only the axis with this ID, deselecting the rest, and notifies PlotSets.
        /// </summary>
        public void SetAxisSelection(string axisID)
        {
            foreach (var axis in this.Axes)
            {
                if (axis.ID == axisID)
                {
                    axis.IsSelected = true;
                }
                else
                {
                    axis.IsSelected = false;
                }
            }
            OnPropertyChanged("PlotSets");
        }

        #endregion

        #region Datalogging

        /// <summary>
        /// Reads the configured value of the "Name" terminal on the companion VI's datalog block
        /// call; Single requires exactly one such call and throws otherwise.
        /// </summary>
        public string GetDatalogFileNameFromScriptingCompanionVI()
        {
            var message = ScriptingCompanion.BlockDiagram.Nodes.Where(t =>
                          {
                              var blockCall = t as ConfigurableMethodCall;
                              if (blockCall != null && blockCall.IsDatalog)
                              {
                                  return true;
                              }
                              return false;
                          }).Single();

            var terminal = message.Terminals.Where(t => t.Name == "Name").SingleOrDefault();
            var name = ((ConfigurableMethodTerminal)terminal).ConfiguredValue;

            return name;
        }

        /// <summary>
        /// Routes points, failure and imported-file parsing from the device model to this instance;
        /// unregistering clears all three.
        /// </summary>
        public void RegisterDatalogDelegates()
        {
            TheDeviceModel.SetDataLogDelegate(DataLogSessionUpdate);
            TheDeviceModel.SetFailedDatalogSessionDelegate(FailedDatalogSessionCleanUp);
            TheDeviceModel.SetParseImportedDatalFileDelegate(ParseImportedDatalogFile);
        }

        public void UnregisterDatalogDelegates()
        {
            TheDeviceModel.SetDataLogDelegate(null);
            TheDeviceModel.SetFailedDatalogSessionDelegate(null);
            TheDeviceModel.SetParseImportedDatalFileDelegate(null);
        }
        
        /// <summary>
        /// Begins an async transaction owned by this object, ended when the session reports its end
        /// (a null update) or a failure. Any previous session is stopped and callbacks
        /// re-registered; then each sorted unique configured port gets a dataset, except in a
        /// high-frequency session, and the per-port settings go to the device with the duration and
        /// period.
        /// </summary>
        public void StartDataLogSession(Action action)
        {
            this.TransactionManager.BeginAsyncTransaction("Start Datalog Session", this);
            this.TransactionManager.SetActiveTransactionContainedItems(ContainedItemCategory.DatabaseData);

            var datalogFileBaseName = GPScriptHelper.DatalogFileBaseName;

            StopDataLogSession();

            RegisterDatalogDelegates();

            _currentDatalogSessionDatasets.Clear();

            // Period in seconds: 10 samples per second gives 0.1, while in SecondsBetweenSamples
            // Rate already is the period. A period under HighFrequencyPeriod, e.g. 0.001 from 1000
            // per second, marks the session as high frequency.
            switch (RateMode)
            {
                case DatalogRateMode.SecondsBetweenSamples:
                    _dataLogPeriod_s = Rate;
                    break;
                case DatalogRateMode.SamplesPerSecond:
                default:
                    _dataLogPeriod_s = 1 / Rate;
                    break;
            }
            // Datasets store rate in samples per second whatever the mode.
            double rateInHertz = 1 / _dataLogPeriod_s; // used for graphing datasets only
            bool isHighFrequencySession = _dataLogPeriod_s < HighFrequencyPeriod;

            // Fade all plot colors so the interface doesn't become saturated.
            FadePlotColors();

            var portConfigInfoList = new List<DataLogPortConfigInfo>();

            // One start time is shared by every dataset the session creates.
            var startTime = DateTime.Now;
            using (var tm = TransactionManager.BeginTransaction("Adding Datasets", TransactionPurpose.Operational))
            {
                foreach (var configInfo in ConfigurationManager.SortedUniqueConfiguredEntries)
                {
                    var hardwareName = configInfo.SelectedHardware.Name;
                    var modeId = (byte)configInfo.SelectedMode.BlockDefinition.HardwareModeInfo.ID;
                    var readSI = true;
                    // Ports whose mode unit is "%" are sent with ReadSI false.
                    if (configInfo.SelectedMode.BlockDefinition.HardwareModeInfo.Unit == "%")
                    {
                        readSI = false;
                    }

                    var datasetId = String.Empty;

                    // High-frequency sessions create no datasets here and send an empty dataset ID
                    // for the port.
                    if (!isHighFrequencySession)
                    {
                        var newDataSet = CreateAcquiredDataSet(configInfo, startTime, Duration, rateInHertz, null);
                        _currentDatalogSessionDatasets.Add(newDataSet.ID);
                        datasetId = newDataSet.ID;
                    }

                    // The sensor ID is the hardware's EV3AutoID parsed as an integer; on an NXT
                    // connection the first of OtherAutoIDs replaces it when the list is not empty.
                    byte sensorId = (byte)int.Parse(configInfo.SelectedMode.BlockDefinition.PolyGroup.Hardware.EV3AutoID);
                    if (ConnectedDeviceRuntimeType == "NXT" && configInfo.SelectedMode.BlockDefinition.PolyGroup.Hardware.OtherAutoIDs.Count > 0)
                    {
                        sensorId = (byte)int.Parse(configInfo.SelectedMode.BlockDefinition.PolyGroup.Hardware.OtherAutoIDs[0]);
                    }
                    portConfigInfoList.Add(new DataLogPortConfigInfo
                    {
                        Port = configInfo.SelectedPort,
                        SensorID = sensorId,
                        ModeID = modeId,
                        DataSetId = datasetId,
                        ReadSI = readSI,
                    });
                }
                tm.CheckNullCommit();
            }
            UpdatePlots();

            TheDeviceModel.StartDataLogSession(portConfigInfoList, Duration, _dataLogPeriod_s, isHighFrequencySession, datalogFileBaseName, action);
        }

        /// <summary>
        /// Ends the session's async transaction with cancel set.
        /// </summary>
        private void FailedDatalogSessionCleanUp()
        {
            EndDatalogSessionAsyncTransaction(true);
        }

        /// <summary>
        /// Ends the async transaction only while this object still owns it, so one already handed
        /// off or ended is left alone.
        /// </summary>
        private void EndDatalogSessionAsyncTransaction(bool cancel)
        {
            if (this.TransactionManager.ActiveTransactionOwner == this)
            {
                this.TransactionManager.EndAsyncTransaction(this, cancel);
            }
        }

        /// <summary>
        /// Does nothing while an experiment is running.
        /// </summary>
        public void StopDataLogSession()
        {
            if (!ExperimentRunning)
            {
                TheDeviceModel.StopDataLogSession();
                UnregisterDatalogDelegates();
            }
        }

        /// <summary>
        /// Restarts oscilloscope mode: stops any session, registers callbacks, empties the list and
        /// notifies the clear, then creates datasets for valid, unique, non-conflicting configured
        /// ports in order, up to MaxNumberOscilloscopeDatasets. The device mode starts only when at
        /// least one port qualifies; with none, IsOscilloscopeMode stays true with no device mode
        /// running.
        /// </summary>
        public void StartOscilloscopeMode()
        {
            // Do nothing if device is running
            if (ExperimentRunning)
                return;

            StopDataLogSession();
            StopOscilloscopeMode();
            IsOscilloscopeMode = true;
            RegisterDatalogDelegates();

            // Make oscilloscope datasets
            OscilloscopeDatasets.Clear();
            OnPropertyChanged(ClearOscilloscopeDataPropertyName);
            var portConfigInfoList = new List<OscilloscopePortConfigInfo>();
            int createdDatasetCount = 0;

            foreach (var configInfo in ConfigurationManager.ConfiguredEntries)
            {
                // createdDatasetCount both caps the count and becomes each dataset's oscilloscope
                // index.
                if (configInfo.IsValid && configInfo.IsUnique && configInfo.IsConflicting == false && createdDatasetCount < MaxNumberOscilloscopeDatasets)
                {
                    var oscilloscopeDataSet = CreateOscilloscopeDataSet(createdDatasetCount, configInfo);
                    var readSI = true;
                    if (configInfo.SelectedMode.BlockDefinition.HardwareModeInfo.Unit == "%")
                    {
                        readSI = false;
                    }

                    portConfigInfoList.Add(new OscilloscopePortConfigInfo
                    {
                        Port = configInfo.SelectedPort,
                        BlockDefinition = configInfo.SelectedMode.BlockDefinition,
                        DataSetId = oscilloscopeDataSet.ID,
                        ReadSI = readSI,
                    });
                    createdDatasetCount++;
                }
            }

            if (portConfigInfoList.Count > 0)
            {
                OnPropertyChanged(OscilloscopeDatasetsPropertyName);
                TheDeviceModel.StartOscilloscopeMode(portConfigInfoList);                
            }
        }

        /// <summary>
        /// Clears the flag and stops the device's oscilloscope mode only while this object's data
        /// callback is registered.
        /// </summary>
        public void StopOscilloscopeMode()
        {
            if (IsOscilloscopeMode)
            {
                IsOscilloscopeMode = false;
                if (TheDeviceModel.CurrentlyHasGivenDataLogDelegate(DataLogSessionUpdate))
                {
                    TheDeviceModel.StopOscilloscopeMode();
                }
            }
        }

        public void ToggleOscilloscopeMode()
        {
            if (IsOscilloscopeMode)
            {
                StopOscilloscopeMode();
            }
            else
            {
                StartOscilloscopeMode();
            }
        }

        /// <summary>
        /// Fades the plot color of every dataset on an axis that belongs to a configured port with
        /// hardware selected.
        /// </summary>
        private void FadePlotColors()
        {
            foreach (var configInfo in ConfigurationManager.ConfiguredEntries)
            {
                if (configInfo.SelectedHardware != null && DoesVerticalAxisExist(configInfo))
                {
                    var verticalAxisModel = GetAxis(configInfo.ID);
                    foreach (var dataset in DataSetDictionary)
                    {
                        if (dataset.VerticalAxisID == verticalAxisModel.ID)
                        {
                            dataset.FadePlotColor();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Raises the DataSetDictionary notification so listeners re-read the datasets.
        /// </summary>
        public void UpdatePlots()
        {
            this.OnPropertyChanged(DataSetDictionaryPropertyName);			
        }

        /// <summary>
        /// Re-raises notifications for datasets, zones, x range, rate and rate mode without
        /// changing any value.
        /// </summary>
        public void RefreshModel()
        {
            UpdatePlots();
            this.OnPropertyChanged(ShowEnabledZonesPropertyName);
            this.OnPropertyChanged(XAxisRangePropertyName);
            this.OnPropertyChanged(RatePropertyName);
            this.OnPropertyChanged(RateModePropertyName);
        }
        #endregion

        #region Config Manager Update Methods

        /// <summary>
        /// Skipped in import mode. Removes each axis other than XAxisID that no configuration or
        /// dataset uses, ensures an axis for each unique configured entry, and refreshes
        /// IsExperimentConfigured. IDs are gathered before removal so Axes is not changed while it
        /// is enumerated.
        /// </summary>
        public void UpdateAxes()
        {
            if (ImportExperimentMode)
                return;
            
            var axesToDelete = new List<string>();
            foreach (var axis in Axes)
            {
                if (axis.ID != XAxisID && !IsVerticalAxisUsed(axis))
                {
                    axesToDelete.Add(axis.ID);
                }
            }
            
            foreach (var axisID in axesToDelete)
            {
                RemoveVerticalAxis(axisID);
            }

            foreach (var configInfo in ConfigurationManager.ConfiguredEntries)
            {
                if (configInfo.IsUnique)
                {
                    CreateVerticalAxis(configInfo);
                }
            }

            RefreshIsExperimentConfigured();
        }

        /// <summary>
        /// Fills the manager's unconfigured entry from a port claim. Nothing happens when the port
        /// is not configured, its daisy-chain value is not "1", the claim has no block, or an entry
        /// on the port already uses the claimed hardware by name or by an alternative poly-group
        /// name.
        /// </summary>
        private void UpdateConfigurationFromPortClaimer(string portIndex)
        {
            var configInfo = new List<DatalogExpPortConfigInfo>();

            var portClaim = PortClaimerModel.GetPortClaim(portIndex);

            if (portClaim.PortStatus == PortClaimerPortStatus.NotConfigured || PortClaimerModel.GetDaisyChain(portClaim.Port) != "1")
            {
                return;
            }

            foreach (var c in ConfigurationManager.ConfiguredEntries)
            {
                if (c.SelectedPort == portIndex)
                {
                    configInfo.Add(c);
                }
            }

            if (portClaim.Block != null)
            {
                foreach (var c in configInfo)
                {
                    if (c != null)
                    {
                        if (c.SelectedHardware != null)
                        {
                            if (portClaim.Block.PolyGroupName == c.SelectedHardware.Name)
                            {
                                return;
                            }
                            if (c.SelectedHardware.PolyGroup != null)
                            {
                                foreach (var altPolyGroupName in c.SelectedHardware.PolyGroup.Hardware.AlternativePolyGroupNames)
                                {
                                    if (portClaim.Block.PolyGroupName == altPolyGroupName)
                                    {
                                        return;
                                    }
                                }
                            }
                        }
                    }
                }
                // The hardware category is found by name first, then by a matching poly group; the
                // mode by display name. Hardware, mode and port are then set in that order on the
                // unconfigured entry.
                var blockDefinition = RootCategory.Categories.Where(t => t.Name == portClaim.Block.PolyGroupName).FirstOrDefault();
                if (blockDefinition == null)
                {

                    foreach (var category in RootCategory.Categories)
                    {
                        if (category.PolyGroup != null && category.PolyGroup.IsMatchingPolyGroup(portClaim.Block.PolyGroup))
                        {
                            blockDefinition = RootCategory.Categories.Where(t => t.Name == category.PolyGroup.Name).FirstOrDefault();
                            break;
                        }
                    }
                }

                if (blockDefinition != null)
                {
                    var mode = blockDefinition.AllBlocks.Where(t => t.DisplayName == portClaim.Block.DisplayName).FirstOrDefault();
                    if (mode != null)
                    {
                        // Open File Code
                        var emptyInfo = ConfigurationManager.UnconfiguredEntry;
                        if (emptyInfo != null)
                        {
                            ConfigurationManager.ModifyConfiguration(emptyInfo, "SelectedHardware", blockDefinition);
                            ConfigurationManager.ModifyConfiguration(emptyInfo, "SelectedMode", mode);
                            ConfigurationManager.ModifyConfiguration(emptyInfo, "SelectedPort", portIndex);
                        }
                    }
                }
            }

            RefreshIsExperimentConfigured();
        }

        #endregion 

        #region General Validation

        /// <summary>
        /// Valid names are unused and made only of letters, digits, '-' and '_'; e.g. "a b" fails
        /// on the space. An empty name passes the character check.
        /// </summary>
        public bool IsDatasetNameValid(string datasetName)
        {
            return IsDatasetNameUnique(datasetName) && DoesDatasetNameContainOnlyAllowedCharacters(datasetName);
        }

        public bool IsDatasetNameUnique(string datasetName)
        {
            foreach (var dataSet in this.DataSetDictionary)
            {
                if (datasetName == dataSet.Name)
                {
                    return false;
                }
            }
            return true;
        }

        public bool DoesDatasetNameContainOnlyAllowedCharacters(string datasetName)
        {
            foreach (var character in datasetName)
            {
                if (!Char.IsLetter(character) && !Char.IsNumber(character) && character != '-' && character != '_')
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Spaces become underscores, then two-digit suffixes are tried until no dataset has the
        /// name. With addInitialIndex false "abc" is kept if free, else "abc_01", "abc_02" and so
        /// on; with true the first candidate is "abc_01", and if taken the loop tries "abc_01" once
        /// more before "abc_02".
        /// </summary>
        public string CreateUniqueDatasetName(string originalDatasetName, bool addInitialIndex)
        {
            originalDatasetName = originalDatasetName.Replace(" ", "_");

            var originalSuffix = 1;
            string index;
            if (addInitialIndex)
                index = originalDatasetName + "_" + originalSuffix.ToString(CultureInfo.InvariantCulture).PadLeft(2, '0');
            else
                index = originalDatasetName;

            while (!IsDatasetNameUnique(index))
            {
                index = originalDatasetName + "_" + originalSuffix.ToString(CultureInfo.InvariantCulture).PadLeft(2, '0');
                originalSuffix++;
            }

            return index;
        }

        public string SanitizeDatasetName(string originalDatasetName, bool addInitialIndex)
        {
            return CreateUniqueDatasetName(originalDatasetName.Replace(' ', '_'), addInitialIndex);
        }
        #endregion

        #region Dlog Files

        /// <summary>
        /// Returns list of parsed datalog file only if the input configs match with configs from the dlog file.
        /// </summary>
        /// <param name="importedFile"> Binary array representing files to be converted to streams. </param>
        public void ParseImportedDatalogFile(byte[] importedFile)
        {
            var counter = 0;
            var forceExit = false;

            var matchingConfigExists = IsExperimentConfigured;

            // All datasets and axes from one file are created inside a single ModelTracking
            // transaction.
            using (var scope = TransactionManager.BeginTransaction("Import datalog file", TransactionPurpose.ModelTracking))
            {
                using (var memoryStream = new MemoryStream(importedFile))
                {
                    using (var datalogFileReader = new DatalogFileReader(memoryStream, 1024))
                    {
                        // Sections are read header then data until the stream ends; after
                        // MaxNumberImportedExperiments sections the loop exits and the rest of the
                        // file is ignored.
                        while (datalogFileReader.PeekChar() != -1 && !forceExit)
                        {
                            if (counter < MaxNumberImportedExperiments)
                            {
                                ParsedDatalogFileHeaderSection datalogFileHeaderSection = ReadHeaderSection(datalogFileReader);
                                ParsedDatalogFileDataSection datalogFileDataSection = ReadDataSection(datalogFileReader, datalogFileHeaderSection);
                                CreateImportedDatasets(datalogFileHeaderSection, datalogFileDataSection);
                                counter++;
                            }
                            else
                            {
                                forceExit = true;
                            }
                        }
                    }
                }

                scope.Commit();
            }
        }
        
        /// <summary>
        /// Parses a section's two header lines. The first is tab separated: fields 1 to 3 are
        /// integers, fields 4 and 5 the start time and duration. The second line loses its
        /// SDataRDFHeader prefix and is trimmed and split on tabs into one configuration string per
        /// sensor column.
        /// </summary>
        public static ParsedDatalogFileHeaderSection ReadHeaderSection(DatalogFileReader datalogFileReader)
        {
            var header = datalogFileReader.ReadHeaderLine();
            var headerTokens = header.Split('\t');

            var eventCounter = int.Parse(headerTokens[1], CultureInfo.InvariantCulture);
            var usToLastSample = int.Parse(headerTokens[2], CultureInfo.InvariantCulture);
            var packetStart = int.Parse(headerTokens[3], CultureInfo.InvariantCulture);
            
            var startTime = double.Parse(headerTokens[4], CultureInfo.InvariantCulture);
            var duration = double.Parse(headerTokens[5], CultureInfo.InvariantCulture);
            
            // Integer division drops fractions, e.g. packetStart 5,000,000 and usToLastSample
            // 2,000,000 give 3; the timestamp is that plus eventCounter seconds after the fixed
            // base date.
            var secondsToLastSample = (packetStart - usToLastSample) / 1000000;
            var timeStamp = new DateTime(1970, 1, 1).AddSeconds(secondsToLastSample + eventCounter);

            var rdfHeader = datalogFileReader.ReadHeaderLine(); // data header line
            rdfHeader = rdfHeader.Remove(0, SDataRDFHeader.Length);
            rdfHeader = rdfHeader.Trim();
            var sensorConfig = rdfHeader.Split('\t');
            
            return new ParsedDatalogFileHeaderSection(startTime, duration, sensorConfig, timeStamp);
        }

        /// <summary>
        /// Reads rows of sensor count plus one numbers until ReadDataSample returns null. Column 0
        /// divided by MaxSamplesPerSecondRateEV3 is each point's x and column i + 1 is sensor i's
        /// y; e.g. two sensors and the row 500, 20, 30 give (0.5, 20) and (0.5, 30). A null header
        /// returns null.
        /// </summary>
        public static ParsedDatalogFileDataSection ReadDataSection(DatalogFileReader datalogFileReader, ParsedDatalogFileHeaderSection parsedDatalogFileHeader)
        {
            if (parsedDatalogFileHeader != null)
            {
                const int columnOffset = 1; // offset needed to skip timestamp token
                var fields = parsedDatalogFileHeader.Sensors.Length + columnOffset;
                var endOfFile = false;
                var parsedDataset = new List<ParsedDatalogFileDataset>();
                double[] rawValues;
                foreach (string _ in parsedDatalogFileHeader.Sensors)
                {
                    parsedDataset.Add(new ParsedDatalogFileDataset());
                }

                while (!endOfFile)
                {
                    rawValues = datalogFileReader.ReadDataSample(fields);
                    if (rawValues == null)
                    {
                        endOfFile = true;
                        break;
                    }

                    // calculate x values for each point
                    for (int i = 0; i < parsedDataset.Count(); i++)
                    {
                        // x-axis is normalized to EV3 max # of samples to correctly emulate the datapoints received from brick.
                        parsedDataset[i].AddPoint(rawValues[0] / MaxSamplesPerSecondRateEV3, rawValues[i + columnOffset]);
                    }
                }

                return new ParsedDatalogFileDataSection(parsedDataset);
            }
            return null;
        }

        // Given headers and data, create the datasets and add them to the current datalog experiment
        private void CreateImportedDatasets(ParsedDatalogFileHeaderSection parsedDatalogFileHeader, ParsedDatalogFileDataSection parsedDatalogFileDataSection)
        {
            if(parsedDatalogFileHeader != null)
            {
                if (parsedDatalogFileDataSection.Datasets != null)
                {
                    for (int i = 0; i < parsedDatalogFileHeader.Sensors.Length; i++)
                    {
                        // Create config info to work with existing code
                        DatalogExpPortConfigInfo datalogExpConfigInfo = CreateConfigInfoFromSensorConfigurationTokens(parsedDatalogFileHeader.Sensors[i]);
                        if (datalogExpConfigInfo != null)
                        {
                            CreateVerticalAxis(datalogExpConfigInfo);

                            double rate = 0;
                            // Rate is the inverse of the first x step, e.g. x values 0 and 0.1
                            // give 10. With fewer than two points rate stays 0, 1/rate is infinite
                            // and the guessed duration below becomes NaN, so the range check is
                            // false.
                            if (parsedDatalogFileDataSection.Datasets[i].Size >= 2)
                            {
                                rate = 1 / (parsedDatalogFileDataSection.Datasets[i].XValues[1] - parsedDatalogFileDataSection.Datasets[i].XValues[0]);
                            }

                            // If experiment duration is 0, guess duration using 1/rate*datasetSize-1/rate
                            // The x val of the last dataset point plus 1/rate is the duration because
                            // each new experiment started at nth dataset row + 1/rate (falling edge)
                            //
                            // _1 (last) new exp
                            // |
                            // _3
                            // _2
                            // _1 (first) exp
                            double datasetDuration;
                            // A header duration is divided by MaxSamplesPerSecondRateEV3; without
                            // one the duration is guessed from the point count, e.g. 50 points at
                            // rate 10 give 5 - 0.1 = 4.9. The dataset itself gets the header value
                            // scaled the same way, which is 0 when the header had none.
                            if (parsedDatalogFileHeader.DurationMS != 0)
                            {
                                datasetDuration = parsedDatalogFileHeader.DurationMS / MaxSamplesPerSecondRateEV3;
                            }
                            else
                            {
                                datasetDuration = ((1 / rate) * parsedDatalogFileDataSection.Datasets[i].Size) - (1 / rate);
                            }

                            // The x-axis maximum only grows here; a shorter dataset leaves it as
                            // it is.
                            if (datasetDuration > XAxisRange.Item2)
                            {
                                XAxisRange = new Tuple<double, double>(XAxisRange.Item1, datasetDuration);
                            }

                            CreateAcquiredDataSet(datalogExpConfigInfo, parsedDatalogFileHeader.TimeStamp, 
                                                  parsedDatalogFileHeader.DurationMS / MaxSamplesPerSecondRateEV3,
                                                  rate, 
                                                  parsedDatalogFileDataSection.Datasets[i]);
                        }
                    }
                }
            }
        }

        // converts rdf sensor config naming convention to config manager classes
        private DatalogExpPortConfigInfo CreateConfigInfoFromSensorConfigurationTokens(string sensorHeader)
        {
            String portName;

            string[] sensorConfig = sensorHeader.Split('_');
            if (sensorConfig.Count() == 3)
            {
                portName = sensorConfig[0];
                String hardwareName = sensorConfig[1];
                String modeName = sensorConfig[2];

                ModeSelectorBlock modeSelectorBlock = RootCategory.Categories.SelectMany(t => t.AllBlocks.Where(block =>
                    {
                        if (block.BlockDefinition.HardwareModeInfo != null)
                        {
                            if (block.BlockDefinition.HardwareModeInfo.Name == hardwareName || block.BlockDefinition.HardwareModeInfo.AlternativeName == hardwareName)
                                return true;
                        }
                        
                        return false;
                    })).FirstOrDefault();

                ModeSelectorCategory modeSelectorCategory = modeSelectorBlock == null ? null :
                    RootCategory.Categories.Where(t => t.Name == modeSelectorBlock.BlockDefinition.PolyGroupName).FirstOrDefault();                

                if (modeSelectorCategory != null && modeSelectorBlock != null)
                {
                    DatalogExpPortConfigInfo configInfo = new DatalogExpPortConfigInfo(this, RootCategory, PortClaimerModel);
                    configInfo.InitializeSelection(modeSelectorCategory);
                    configInfo.SelectedMode = modeSelectorBlock;
                    configInfo.SelectedPort = portName;

                    var existingConfigInfo = ConfigurationManager.UniqueConfiguredEntries.Where(x => x.ID == configInfo.ID).SingleOrDefault();
                    if (existingConfigInfo != null)
                    {
                        return existingConfigInfo;
                    }

                    return configInfo;
                }
            }
            
            return null;
        }

        /// <summary>
        /// First unique configured entry whose selected mode's block definition has the same
        /// UniqueID, or null.
        /// </summary>
        public DatalogExpPortConfigInfo GetConfigInfofromBlockDefinition(BlockDefinition blockDefinition)
        {
            var existingConfigInfo = ConfigurationManager.UniqueConfiguredEntries
                .Where(x => x.SelectedMode.BlockDefinition.UniqueID == blockDefinition.UniqueID).ToList();

            if (existingConfigInfo.Count > 0)
            {
                return existingConfigInfo[0];
            }

            return null;
        }

        /// <summary>
        /// The device model does the file access, with ParseImportedDatalogFile as the parse
        /// callback and successAction passed on.
        /// </summary>
        public void ImportDatalogFile(FileStorageLocation storageLocation, string fileName, ImportSuccessAction successAction)
        {
            TheDeviceModel.ImportDatalogFile(storageLocation, fileName, ParseImportedDatalogFile, successAction);
        }

        #endregion // Dlog Files Import/Export

        #region Dataset Actions

        /// <summary>
        /// Replaces each point whose Y lies within [startValue, endValue] with a value taken from
        /// its neighbours, keeping the X values and the point count. E.g. Y values 1, 5, 6, 3 with
        /// range 5 to 6 become 1, 2, 2, 3, the mean of 1 and 3.
        /// </summary>
        public void RemoveValuesFromDataset(string datasetID, double startValue, double endValue)
        {
            var datasetToEdit = DataSetDictionary.Where(x => x.ID == datasetID).SingleOrDefault();

            if (datasetToEdit != null)
            {
                List<Tuple<int,int>> indexRangesToRemove = FindPointRangesToRemove(startValue, endValue, datasetToEdit.DataPoints);

                List<Point> newPoints = new List<Point>(datasetToEdit.DataPoints);

                foreach (var removalIndexTuple in indexRangesToRemove)
                {
                    // Replacement values are read from the original points and each range keeps
                    // its length, so the indices of later ranges still line up in newPoints.
                    double replacementValue = GetRangeNeighborsAverage(removalIndexTuple, datasetToEdit.DataPoints);

                    //If there's only one index to replace, this is detected and removal/insert is handled with a single data point
                    if (removalIndexTuple.Item1 == removalIndexTuple.Item2)
                    {
                        newPoints.RemoveAt(removalIndexTuple.Item1);
                        newPoints.Insert(removalIndexTuple.Item1, 
                            new Point(datasetToEdit.DataPoints[removalIndexTuple.Item1].X, replacementValue));
                    }
                    else //Remove range and insert new range
                    {
                        int totalIndexCount = removalIndexTuple.Item2 - removalIndexTuple.Item1 + 1;
                        List<Point> replacementList = new List<Point>(totalIndexCount);

                        for (int i = removalIndexTuple.Item1; i <= removalIndexTuple.Item2; i++)
			            {
			                replacementList.Add(new Point(datasetToEdit.DataPoints[i].X, replacementValue));
			            }
                        newPoints.RemoveRange(removalIndexTuple.Item1, totalIndexCount);
                        newPoints.InsertRange(removalIndexTuple.Item1, replacementList);
                    }
                }

                datasetToEdit.ReplaceAllPoints(newPoints);
            }
        }

        /// <summary>
        /// Finds indices whose Y is inside the inclusive range, then groups consecutive indices
        /// into (first, last) pairs. E.g. indices 2, 3, 4, 7, 8 give (2, 4) and (7, 8), a lone 5
        /// gives (5, 5), and 2 with 5 gives (2, 2) and (5, 5).
        /// </summary>
        private List<Tuple<int, int>> FindPointRangesToRemove(double startValue, double endValue, IList<Point> points)
        {
            //Iterate and find all individual points that are within the specified range.
            List<int> indicesToRemove = new List<int>();
            for (int i = 0; i < points.Count; i++)
            {
                if (points[i].Y >= startValue)
                {
                    if (points[i].Y <= endValue)
                    {
                        indicesToRemove.Add(i);
                    }
                }
            }

            var removalRangeTuples = new List<Tuple<int, int>>();

            //Iterate the list, finding continuous ranges and adding those to the result.
            if (indicesToRemove.Count > 0)
            {
                int start = indicesToRemove[0];
                int end = indicesToRemove[0];

                for (int i = 0; i < indicesToRemove.Count; i++)
                {
                    if (i > 0 && i < indicesToRemove.Count - 1)
                    {
                        if (indicesToRemove[i - 1] != indicesToRemove[i] - 1)
                        {
                            end = indicesToRemove[i - 1];
                            removalRangeTuples.Add(new Tuple<int, int>(start, end));
                            start = indicesToRemove[i];
                        }
                    }
                    else if (i == indicesToRemove.Count - 1)
                    {
                        if (i > 0 && indicesToRemove[i - 1] != indicesToRemove[i] - 1)
                        {
                            removalRangeTuples.Add(new Tuple<int, int>(start, indicesToRemove[i - 1]));
                            start = indicesToRemove[i];
                        }
                        end = indicesToRemove[i];
                        removalRangeTuples.Add(new Tuple<int, int>(start, end));
                    }
                }
            }
            return removalRangeTuples;
        }

        /// <summary>
        /// Picks the replacement Y for a range: the mean of both neighbours for an inner range, the
        /// one neighbour for a range touching either end, and 0 when the range covers every point.
        /// </summary>
        private double GetRangeNeighborsAverage(Tuple<int, int> indexRange, IList<Point> points)
        {
            if (indexRange.Item1 > 0 && indexRange.Item2 < points.Count - 1)
            {
                Point leftNeighbor = points[indexRange.Item1 - 1];
                return (leftNeighbor.Y + points[indexRange.Item2 + 1].Y) / 2;
            }
            else if (indexRange.Item1 == 0 && indexRange.Item2 == points.Count - 1)
            {
                return 0;
            }
            else if (indexRange.Item1 == 0)
            {
                Point rightNeighbor = points[indexRange.Item2 + 1];
                return rightNeighbor.Y;
            }
            else
            {
                return points[indexRange.Item1 - 1].Y;
            }
        }

        #endregion // Dataset Actions

        #region Compiled Logging Program

        /// <summary>
        /// Scripts a data logging program into the given diagram from the current settings within
        /// one transaction; in Minutes the stored Duration is divided by 60 first. Unlike
        /// ScriptCompanionVI it passes all configured entries rather than the sorted unique ones.
        /// </summary>
        public void CreateDataLoggingProgram(BlockDiagram blockDiagram)
        {
            double durationInSeconds = Duration;
            if (DurationUnits == DatalogDurationUnit.Minutes)
            {
                durationInSeconds = durationInSeconds / 60;
            }
                        
            using (var scope = blockDiagram.TransactionManager.BeginTransaction("Create data logging program", TransactionPurpose.Operational))
            {
                GPScriptHelper.ScriptCreateDataLoggingProgram(blockDiagram, durationInSeconds, DurationUnits, Rate, RateMode, ConfigurationManager.ConfiguredEntries);
                scope.Commit();
            }
        }

        #endregion Compiled Logging Program

        #region Dataset Conversions

        /// <summary>
        /// Converts a dataset's points and unit when a converter exists for the pair; other pairs
        /// and unknown IDs change nothing.
        /// </summary>
        public void ConvertDatasetUnits(string datasetID, string oldUnit, string newUnit)
        {
            var datasetToConvert = GetDatasetByID(datasetID);
            if (DataSetDictionary.Contains(datasetToConvert))
            {
                // -- update unit of dataset
                var converter = CreateDatasetUnitConverter(oldUnit, newUnit);
                if (converter != null)
                {
                    datasetToConvert.SelectedUnit = datasetToConvert.Unit = newUnit;

                    // -- update yvalues of points
                    datasetToConvert.ReplaceAllPoints(converter.Convert(datasetToConvert.DataPoints));

                    // -- Update axis unit
                    var axis = GetAxis(datasetToConvert.VerticalAxisID);

                    var commonDatasets = from dataset in DataSetDictionary where (dataset.VerticalAxisID == datasetToConvert.VerticalAxisID) select dataset;
                    var commonUnits = true;

                    foreach (var dataset in commonDatasets)
                    {
                        if (dataset.SelectedUnit != datasetToConvert.SelectedUnit)
                        {
                            commonUnits = false;
                            break;
                        }
                    }

                    // The axis shows the new unit only when every dataset on it now has that unit,
                    // else "---"; the autoscale flag is then switched off and on to force the axis
                    // to refresh.
                    if (commonUnits)
                        axis.Unit = datasetToConvert.SelectedUnit;
                    else
                        axis.Unit = "---";

                    // force autoscale to update axis views
                    axis.IsAutoScale = false;
                    axis.IsAutoScale = true;
                }
            }
        }

        /// <summary>
        /// Only six directions are supported, °C to and from °F, rot to and from deg, cm to and
        /// from in; any other pair, including a unit to itself, returns null.
        /// </summary>
        private DatasetUnitConverter CreateDatasetUnitConverter(string oldUnit, string newUnit)
        {
            DatasetUnitConverter converter = null;
            switch (oldUnit)
            {
                case "°C": // °C -> °F
                    if (newUnit == "°F")
                    {
                        converter = new CToFUnitConverter();
                    }
                    break;

                case "°F": // °F -> °C
                    if (newUnit == "°C")
                    {
                        converter = new FToCUnitConverter();
                    }
                    break;

                case "rot": // rot -> deg
                    if (newUnit == "deg")
                    {
                        converter = new RotToDegUnitConverter();
                    }
                    break;

                case "deg": // deg -> rot
                    if (newUnit == "rot")
                    {
                        converter = new DegToRotUnitConverter();
                    }
                    break;

                case "cm": // cm -> in
                    if (newUnit == "in")
                    {
                        converter = new CmToInUnitConverter();
                    }
                    break;

                case "in": // in -> cm
                    if (newUnit == "cm")
                    {
                        converter = new InToCmUnitConverter();
                    }
                    break;
            }
            return converter;
        }

        #endregion // Dataset Conversions

        #region Axis Moving

        /// <summary>
        /// With isNewAxis, axisID names the axis to copy, or GenericAxisID for the shared generic
        /// axis, and is replaced by the resulting ID before the dataset moves. The old axis stays
        /// in Axes; the dataset ID must exist.
        /// </summary>
        public void MoveDatasetToDifferentAxis(string datasetID, string axisID, bool isNewAxis)
        {
            var dataset = GetDatasetByID(datasetID);

            if (isNewAxis)
            {
                if (axisID == GenericAxisID)
                {
                    axisID = CreateGenericVerticalAxis();
                }
                else
                {
                    axisID = CreateVerticalAxisCopy(GetAxis(axisID));
                }
            }

            dataset.VerticalAxisID = axisID;
        }

        #endregion Axis Moving

        #region Strongly Typed Model Changed Event

        /// <summary>
        /// Raised from AppendBufferedPoints with each batch of new points per dataset.
        /// </summary>
        public event EventHandler<DatalogModelCollectionChangedEventArgs> OnDatasetCollectionChanged;

        private void NotifyModelCollectionChangedEvent(object sender, DatalogModelCollectionChangedEventArgs e)
        {
            if (OnDatasetCollectionChanged != null) OnDatasetCollectionChanged(sender, e);
        }
        #endregion Strongly Typed Model Changed Event

        /// <summary>
        /// The experiment counts as configured when the manager is configured, any dataset exists,
        /// or any axis has a zone enabled.
        /// </summary>
        public void RefreshIsExperimentConfigured()
        {
            // Short circuit if true
            if (ConfigurationManager.IsConfigured)
            {
                IsExperimentConfigured = true;
            }
            else if (DataSetDictionary.Count > 0)
            {
                IsExperimentConfigured = true;
            }
            else
            {
                // Iterate through axes and see if any of the zones are enabled
                foreach (var currentAxis in Axes)
                {
                    if (currentAxis.IsZone0Enabled || currentAxis.IsZone1Enabled || currentAxis.IsZone2Enabled)
                    {
                        IsExperimentConfigured = true;
                        return;
                    }
                }
                IsExperimentConfigured = false;
            }
        }

        #region IWeakEventListener Implementation

        /// <summary>
        /// Handles events only while InOpenFile and only from PropertyChangedEventManager,
        /// dispatching on the sender's type; returns true in every case.
        /// </summary>
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            if (InOpenFile && (managerType == typeof(PropertyChangedEventManager)))
            {
                if (sender is PortClaimerModel)
                {
                    this.PortClaimerModelPropertyChanged(sender, e as PropertyChangedEventArgs);
                }
                else if (sender is DeviceModel)
                {
                    this.DeviceModelPropertyChanged(sender, e as PropertyChangedEventArgs);
                }
                else if (sender is DatalogExperimentConfigurationManager)
                {
                    this.ConfigurationManagerPropertyChanged(sender, e as PropertyChangedEventArgs);
                }
            }

            return true;
        }

        /// <summary>
        /// Ignored while an experiment runs. Only property names containing "ClaimManager" matter,
        /// and the port index is the three characters starting at index 4 of that name; the update
        /// runs in its own transaction when the manager says one should begin.
        /// </summary>
        private void PortClaimerModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Ignore this event while an experiment is running
            if (!this.ExperimentRunning)
            {
                if (e.PropertyName.Contains("ClaimManager"))
                {
                    String portIndex = e.PropertyName.Substring(4, 3);
                    using (var scope = TransactionManager != null && TransactionManager.ShouldBeginTransaction() == BeginTransactionState.ShouldBegin ? TransactionManager.BeginTransaction("AutoID update experiment port configuration", TransactionPurpose.ModelTracking) : null)
                    {
                        UpdateConfigurationFromPortClaimer(portIndex);
                        scope.CheckNullCommit();
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors device state into local properties. A switch to NXT assigns Rate = 10 through
        /// its setter, so the NXT limits and the point-count coercion still apply, inside a
        /// transaction when one should begin.
        /// </summary>
        private void DeviceModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "HighRateDatalogSessionRunning":
                    IsHighFrequencyRate = TheDeviceModel.HighRateDatalogSessionRunning;
                    break;
                case "LockUI":
                    ExperimentRunning = TheDeviceModel.LockUI;
                    break;
                case "RuntimeType":
                    if (TheDeviceModel.RuntimeType == "NXT")
                    {
                        using (var scope = TransactionManager != null && TransactionManager.ShouldBeginTransaction() == BeginTransactionState.ShouldBegin ? TransactionManager.BeginTransaction("Coerce Rate for NXT", TransactionPurpose.Operational) : null)
                        {
                            Rate = 10;
                            scope.CheckNullCommit();
                        }
                    }
                    ConnectedDeviceRuntimeType = TheDeviceModel.RuntimeType;
                    break;
                case "DatalogIsActiveDocument":
                    OnPropertyChanged("IsGraphProgrammingDisabled");
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// IsConfigured is pushed to the device model and re-announced as IsExperimentConfigured
        /// without recomputing it; ConfigInfoList is forwarded as is.
        /// </summary>
        private void ConfigurationManagerPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "Parent":
                    break;
                case "ConfigInfoList":
                    OnPropertyChanged("ConfigInfoList");
                    break;
                case "IsConfigured":
                    TheDeviceModel.IsDataloggerConfigured = ConfigurationManager.IsConfigured;
                    this.OnPropertyChanged(IsExperimentConfiguredPropertyName);
                    break;
                default:
                    break;
            }
        }
        #endregion IWeakEventListener Implementation

        /// <summary>
        /// Shows or hides a dataset and every dataset whose ID contains its ID; hiding a curve fit
        /// also resets its type to None and clears its points.
        /// </summary>
        public void SetPlotVisibility(DatalogDataSet dataset, bool visibility)
        {
            if (DataSetDictionary.Contains(dataset))
            {
                var datasetsToUpdate = (from x in DataSetDictionary
                                        where x.ID.Contains(dataset.ID)
                                        select x).Distinct().ToList();

                foreach (var ds in datasetsToUpdate)
                {
                    ds.PlotVisibility = visibility;

                    // Get rid of curve fit if hidden
                    if (ds.Source == DataSetSource.CurveFit && visibility == false)
                    {
                        ds.CurveFit = DatalogCurveFit.None;
                        ds.ReplaceAllPoints(null);
                    }
                }
            }
        }

        /// <summary>
        /// Pushes the manager's IsConfigured to the device model.
        /// </summary>
        public void RefreshIsDataloggerConfigured()
        {
            TheDeviceModel.IsDataloggerConfigured = ConfigurationManager.IsConfigured;
        }

        #region Transactions

        /// <summary>
        /// Empty; no cleanup runs here when the async transaction finishes.
        /// </summary>
        public void CompleteTransaction(bool cancel)
        {            
        }

        /// <summary>
        /// Any new async transaction takes over from this one.
        /// </summary>
        public TransactionTransferPolicy NewTransactionStarting(IAsyncTransactionCreator newTransaction)
        {
            return TransactionTransferPolicy.Handoff;
        }
        
        #endregion
    }
}
