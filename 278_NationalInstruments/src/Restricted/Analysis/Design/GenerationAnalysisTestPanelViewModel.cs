using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using NationalInstruments.Analysis.Design.TestPanel.Resources;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Analysis.Design
{
    /// <summary>
    /// Base for generation test panels: keeps the duration slider, the sample rate slider and the
    /// "samples" terminal in step with each other.
    /// </summary>
    internal abstract class GenerationAnalysisTestPanelViewModel : BaseAnalysisTestPanelViewModel
    {
        private DurationUnit _durationUnit;

        private Collection<RangeSliderOption> _durationRangeSliderOptions;

        private RangeSliderOption _selectedDurationRange;

        /// <summary>
        /// This is a reference to provide a list of ranges to users to help them set the time duration of the signal to be generated.
        /// Signals with durations greater than this number of samples can still be generated, however, this value would be used to provide ranges for seconds.
        /// </summary>
        private const double ReferenceMaxNumberOfSamples = 100000;

        private Collection<RangeSliderOption> _sampleRateRangeSliderOptions;

        public abstract bool IsWaveform { get; }

        public abstract string ModeFormTitle { get; }

        public abstract IDataElement OutputDataElement { get; }

        public abstract double SampleRate
        {
            get;
            set;
        }

        public abstract void EmptyOutputSignal();

        /// <summary>
        /// Starts at 1000 and is read in whichever unit DurationSliderUnit selects.
        /// </summary>
        private double _currentDuration = 1000;

        public GenerationAnalysisTestPanelViewModel(PlatformVisual view, ICompositionHost testPanelHost)
            : base(view, testPanelHost)
        {
        }

        public virtual bool HasSampleRateTerminal
        {
            get
            {
                return IsWaveform;
            }
        }

        public string GraphHorizontalAxisLabel
        {
            get
            {
                if (HasSampleRateTerminal)
                {
                    // There is a 'Time' tab on graph which means there is a CCS.
                    return string.Format(
                        CultureInfo.InvariantCulture, 
                        TPStrings.TP_DefinitionAndUnitsGraphAxisLabelFormat,
                        TPStrings.TP_TimeAxisLabel, 
                        TPStrings.TP_SecondsUnitLabel);
                }
                else
                {
                    // There is no 'Time' tab on graph which means there is no CCS.
                    return TPStrings.SIGNALGEN_SamplesLabel;
                }
            }
        }

        /// <summary>
        /// Lowest value offered on the sample rate slider.
        /// </summary>
        private const double MinValueOnSampleRateSlider = 1.0e-3;   // lowest acceptable frequency on LabVIEW's VI Wizard is 1e-3

        /// <summary>
        /// Constant name for sample rate terminal. Allows us to use a dictionary to quickly access specific terminals by name. 
        /// </summary>
        internal const string SampleRateTerminalName = "sample rate";

        /// <summary>
        /// Constant name for frequency terminal. Allows us to use a dictionary to quickly access specific terminals by name. 
        /// </summary>
        internal const string FrequencyTerminalName = "frequency";

        /// <summary>
        /// Constant name for # of samples terminal. Allows us to use a dictionary to quickly access specific terminals by name. 
        /// </summary>
        internal const string SamplesTerminalName = "samples";

        /// <summary>
        /// Constant name for dt terminal. Allows us to use a dictionary to quickly access specific terminals by name. 
        /// </summary>
        internal const string DtTerminalName = "dt";

        #region Duration Slider

        //
        // Duration represents # of samples (but can also represent seconds using the 'unit' property). The time span
        //  in seconds is (sampleCount / sampleRate). #sample count can scale from 1 to thousands. Duration allows
        //  users to quickly zoom out and in to apply their signal processing chain to different signal lengths
        //

        public int DurationSliderUnit
        {
            get
            {
                return (int)_durationUnit;
            }
            set
            {
                if ((int)_durationUnit != value)
                {
                    _durationUnit = (DurationUnit)value;
                    // Forces SelectedDuration to be set again so the value is re-expressed in the
                    // new unit.
                    UpdateDurationSlider(true);
                    NotifyPropertyChanged("DurationSliderUnit");
                }
            }
        }

        public double SelectedDuration
        {
            get
            {
                return _currentDuration;
            }
            set
            {
                // Exact equality guard; it also stops the loop when UpdateDurationSlider sets this
                // property again.
                if (_currentDuration.Equals(value))
                {
                    return;
                }
                _currentDuration = value;
                NotifyPropertyChanged("SelectedDuration");

                double currentSampleRate = SampleRate;
                int count = 0;
                switch ((DurationUnit)DurationSliderUnit)
                {
                    case DurationUnit.Samples:
                        count = (int)Math.Round(value);
                        break;
                    case DurationUnit.Seconds:
                        // Seconds become a sample count, e.g. 0.5 s at 1000 Hz gives 500 samples.
                        count = (int)Math.Round(value * currentSampleRate); 
                        break;
                }

                // The terminal is written only when the rounded count differs, so a change that
                // rounds to the same count raises no terminal change.
                if (count != Convert.ToInt32(this[SamplesTerminalName], CultureInfo.InvariantCulture))
                {
                    this[SamplesTerminalName] = count;
                }

                // Rebuilds the slider ranges so the new value and the selected range still fall
                // inside one of them.
                DurationRangeSliderOptions = GetDurationRangeSliderOptions(value, SelectedDurationRange);
            }
        }

        public RangeSliderOption SelectedDurationRange
        {
            get { return _selectedDurationRange; }
            set
            {
                if (!Equals(_selectedDurationRange, value))
                {
                    _selectedDurationRange = value;
                    NotifyPropertyChanged("SelectedDurationRange");
                }
            }
        }

        public Collection<RangeSliderOption> DurationRangeSliderOptions
        {
            get
            {
                return _durationRangeSliderOptions ?? (_durationRangeSliderOptions = GetDurationRangeSliderOptions(Convert.ToDouble(this[SamplesTerminalName], CultureInfo.InvariantCulture), null));
            }
            set
            {
                // Replaced only when the count or the first minimum differs; a list that matches
                // on both is kept and no notification is raised, even if a later range differs.
                if (_durationRangeSliderOptions == null ||
                        _durationRangeSliderOptions.Count != value.Count ||
                        !Equals(_durationRangeSliderOptions[0].Minimum, value[0].Minimum))
                {
                    _durationRangeSliderOptions = value;
                    NotifyPropertyChanged("DurationRangeSliderOptions");
                }
            }
        }

        /// <summary>
        /// The range of the slider representing duration is chosen dynamically. If the value changes beyond the range, this will adjust.
        /// </summary>
        /// <param name="durationValue"></param>
        /// <param name="selectedRange"></param>
        /// <returns></returns>
        private Collection<RangeSliderOption> GetDurationRangeSliderOptions(
            double durationValue, RangeSliderOption selectedRange)
        {
            // With no selected range, an empty placeholder with Maximum 0 adds no upper bound to
            // the loop.
            if (selectedRange == null)
            {
                selectedRange = new RangeSliderOption(string.Empty, 0, 0, 0);
            }

            // Set up the maximum by the number of samples, if sample count is changed, we are good; if sample rate is changed
            // we maintain the number of samples, keep the range, update the UI, so the duration in seconds would be changed
            // accordingly.
            double currentSampleRate = SampleRate;
            double maxValue = ReferenceMaxNumberOfSamples;

            double minValue = 1.0;
            double maxValueOnSlider = 10.0;

            switch ((DurationUnit)DurationSliderUnit)
            {
                case DurationUnit.Samples:
                    {
                        var frequency = Convert.ToDouble(this[FrequencyTerminalName] ?? currentSampleRate, CultureInfo.InvariantCulture);
                        // In samples the reference of 100000 samples is scaled by frequency /
                        // sample rate, e.g. rate 1000, frequency 10 gives 1000; never below 100,
                        // and a zero rate also gives 100.
                        maxValue = Math.Max(currentSampleRate.Equals(0) ? 0 : (maxValue / currentSampleRate * frequency), 100);
                    }
                    break;
                case DurationUnit.Seconds:
                    // In seconds, 100000 samples at 1000 Hz gives 100 s, again never below 100;
                    // ranges start at 0 and the first one ends at 1.
                    maxValue = Math.Max(currentSampleRate.Equals(0) ? 0 : maxValue / currentSampleRate, 100);
                    minValue = 0;
                    maxValueOnSlider = 1.0;
                    break;
            }

            var range = new Collection<RangeSliderOption>();
            // Decade ranges, e.g. 1-10, 10-100, 100-1000, added until the value, the computed
            // maximum and the selected range's maximum are all covered; the loop body runs at
            // least once.
            do
            {
                // we need minimum and maximum to be increasing and both integer, the nearest integers are inclusive.
                range.Add(new RangeSliderOption(string.Format(CultureInfo.InvariantCulture, "{0:N}", minValue) + " - " + string.Format(CultureInfo.InvariantCulture, "{0:N}", maxValueOnSlider),
                    minValue,
                    maxValueOnSlider,
                    minValue.Equals(0) ? 0.01 : Math.Max(minValue * 0.5, 1.0)));
                // Each range starts where the last ended, so the ranges join without gaps.
                minValue = maxValueOnSlider;
                maxValueOnSlider = 10.0 * minValue;
            }
            while (minValue < durationValue || (maxValueOnSlider <= maxValue || maxValueOnSlider <= selectedRange.Maximum));
            return range;
        }

        protected void UpdateDurationSlider(bool forceSet = false)
        {
            double currentSampleRate = SampleRate;
            int currentSampleCount = Convert.ToInt32(this[SamplesTerminalName], System.Globalization.CultureInfo.InvariantCulture);
            // A zero or negative sample rate gives a duration of 0 seconds instead of dividing by
            // zero.
            double currentDuration = currentSampleRate > 0 ? currentSampleCount / currentSampleRate : 0;
            double newValue = currentSampleCount;
            if (DurationSliderUnit == (int)DurationUnit.Seconds)
            {
                newValue = currentDuration;
            }

            DurationRangeSliderOptions = GetDurationRangeSliderOptions(newValue, SelectedDurationRange);

            // we don't use Equal operator, because double calculation is not perfect.
            double precision = currentSampleCount > 0 ? (newValue / currentSampleCount) : double.Epsilon;
            if (Math.Abs(SelectedDuration - newValue) >= precision || forceSet)
            {
                SelectedDuration = newValue;
            }
        }

        #endregion

        #region Sample Rate Slider

        //
        // Sample Rate sets the sampling frequency in samples/second, at values below 1 a (Samples per second) dropdown is shown instead of the (Hz) dropdown.
        //   sample rate allows users to quickly zoom out and in to view different signal frequencies, which greatly effects the behavior of filters and the noise
        //   they also can be more easily compared with respect to the sample rate rather than frequency alone
        //

        public Collection<RangeSliderOption> SampleRateRangeSliderOptions
        {
            get
            {
                return _sampleRateRangeSliderOptions ??
                       (_sampleRateRangeSliderOptions =
                           AnalysisTestPanelUtilities.GetPositiveDoubleRangeSliderOptions(
                               1.0, ReferenceMaxNumberOfSamples, MinValueOnSampleRateSlider,
                               AnalysisTestPanelUtilities.DefaultSliderPrecisionDigitNumber, true));
            }
            set
            {
                // A list with MinNumberOfSampleRateSliderRangeOptions entries or fewer is ignored
                // once a list exists, so the previous ranges stay.
                if (_sampleRateRangeSliderOptions == null || (value != null && value.Count > MinNumberOfSampleRateSliderRangeOptions))
                {
                    _sampleRateRangeSliderOptions = value;
                    NotifyPropertyChanged("SampleRateRangeSliderOptions");
                }
            }
        }

        protected const int MinNumberOfSampleRateSliderRangeOptions = 5;

        public Collection<SamplingRateElement> StandardSampleRateList
        {
            get
            {
                return AnalysisTestPanelUtilities.StandardSampleRateList;
            }
        }

        /// <summary>
        /// Starts on the first standard entry; SelectedSampleRateItem compares the presets checks
        /// below against it.
        /// </summary>
        private SamplingRateElement _currentSamplingRate = AnalysisTestPanelUtilities.StandardSampleRateList[0];

        public SamplingRateElement SelectedSampleRateItem
        {
            get
            {
                return _currentSamplingRate;
            }

            set
            {
                if (_currentSamplingRate != value)
                {
                    _currentSamplingRate = value;
                    NotifyPropertyChanged("SelectedSampleRateItem");
                    NotifyPropertyChanged("SelectedSampleRateDescription");
                 
                    // An entry with a zero rate only changes the selection and leaves SampleRate
                    // alone; an equal rate is not written back either.
                    if (!Equals(value.SampleRate, 0.0) && !Equals(SampleRate, value.SampleRate))
                    {
                        SampleRate = value.SampleRate;
                    }
                }
            }
        }

        private void UpdateSampleRateSliderAndSelectedSampleRateItem()
        {
            // distribute the slider items sensitively between min and max value
            var targetSampleRate = SampleRate;
            SampleRateRangeSliderOptions =
                AnalysisTestPanelUtilities.GetPositiveDoubleRangeSliderOptions(
                    targetSampleRate,
                    MaxValidSampleRate,
                    MinValueOnSampleRateSlider,
                    AnalysisTestPanelUtilities.DefaultSliderPrecisionDigitNumber,
                    false);

            // focus to the standard sample rate item which matches with value of sample rate in simulation
            var currentItem = StandardSampleRateList.FirstOrDefault(samplingRateElement =>
                                                                    Equals(samplingRateElement.SampleRate, targetSampleRate));

            if (currentItem != null)
            {
                SelectedSampleRateItem = currentItem;
            }
            else
            {
                // When no preset matches, the selection falls back to the first entry unless the
                // item named as the presets entry is already selected.
                if (!_currentSamplingRate.Text.Equals(TPStrings.SAMPRATE_Presets))
                {
                    SelectedSampleRateItem = StandardSampleRateList[0];
                }
            }
        }

        //
        // Upper bound of valid sample rate values
        //
        protected readonly double MaxValidSampleRate = 1.0 / PrecisionTimeSpan.SecondsPerFractionalTicks;

        public string SelectedSampleRateDescription
        {
            get
            {
                return AnalysisTestPanelUtilities.TrimDoubleValueString(SampleRate, " Hz");
            }
        }

        #endregion

        protected override void HandlePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // A different function can change the waveform mode, title, output and axis label,
                // so all are raised again.
                case "SelectedFunctionIdentifier": // This is a function/sub-vi dropdown.
                    NotifyPropertyChanged("IsWaveform");
                    NotifyPropertyChanged("ModeFormTitle");
                    NotifyPropertyChanged("OutputDataElement");
                    NotifyPropertyChanged("GraphHorizontalAxisLabel");
                    break;
                // A sample rate or dt change refreshes the rate slider first, then the duration
                // slider, which reads SampleRate and the current selection.
                case SampleRateTerminalName:
                case DtTerminalName:
                    NotifyPropertyChanged("SelectedSampleRateDescription");
                    UpdateSampleRateSliderAndSelectedSampleRateItem();
                    UpdateDurationSlider(false);
                    break;
            }

            // The base handler always runs after the cases above.
            base.HandlePropertyChanged(sender, e);
        }

        protected const int SampleCountLimit = 1000000;

        /// <summary>
        /// Output value out of range is supressed by PreviewWindow
        /// </summary>
        /// <param name="constantName"></param>
        /// <param name="message"></param>
        /// <param name="suggestedValue"></param>
        /// <returns></returns>
        public override bool IsValueOutOfRange(string constantName, out string message, out object suggestedValue)
        {
            if (constantName == SamplesTerminalName)
            {
                int count = Convert.ToInt32(PreviewProvider[constantName], CultureInfo.InvariantCulture);
                // Counts above one million are reported out of range and the output signal is
                // emptied.
                if (count > SampleCountLimit)
                {
                    suggestedValue = count;
                    message = ErrMsg.ErrMsg_Generation_InvalidSampleNum;
                    EmptyOutputSignal();
                    return true;
                }
            }

            return base.IsValueOutOfRange(constantName, out message, out suggestedValue);
        }
    }
}
