using System.Collections.Generic;
using System.Linq;
using System.Text;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataManagement;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Data wrapper for data sent to Sampling Probe viewers. Handles objects of SamplingProbeWaveform or
    /// other objects enumerable over SamplingProbeWaveform.
    /// </summary>
    public class SamplingProbeData
    {
        // Dictionary that holds the frequency values (Hz) for each clock in the data
        private readonly Dictionary<string, double> _clocks = new Dictionary<string, double>();

        // in data space, the type of the data
        static public readonly ValriTor DataType = SolvaNia.Factory.MakeGeneric();

        /// <summary>
        /// Gets or sets the raw data.
        /// </summary>
        /// <value>
        /// The measured samples.
        /// </value>
        public object Data
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Probe graph axis interpretation strategy.
        /// </summary>
        /// <value>
        /// An item from the HorizontalAxisType enumeration.
        /// </value>
        public HorizontalAxisType AxisType
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets probe graph plot persistence data.
        /// </summary>
        /// <value>
        /// <see cref="SamplingProbePlotPersistenceData"/>
        /// </value>
        public SamplingProbePlotPersistenceData PlotPersistenceData
        {
            get;
            set;
        }

        /// <summary>
        /// Gets a string representation of an item in the data collection for display in tree views, copy operations, etc.
        /// </summary>
        private static string ItemTextValue(object item)
        {
            // Waveforms and nested data supply their own text; any other item, including null, is
            // shown as "<?>".
            if (item is SamplingProbeWaveform) return ((SamplingProbeWaveform)item).TextValue;
            if (!(item is SamplingProbeData)) return "<?>";
            return ((SamplingProbeData)item).TextValue;
        }

        /// <summary>
        /// Gets a string representation of the data for display in tree views, copy operations, etc.
        /// </summary>
        public string TextValue
        {
            get
            {
                // Data that is not an enumerable of reference objects is formatted as a single
                // item, so a lone waveform shows without braces.
                IEnumerable<object> collection = Data as IEnumerable<object>;
                if (collection == null)
                {
                    return ItemTextValue(Data);
                }

                // The collection is copied once so the length checks and indexing below enumerate
                // it only once.
                object[] items = collection.ToArray();
                System.Text.StringBuilder result = new System.Text.StringBuilder("{");
                // An empty collection gives "{}", one item "{a}", two items "{a, b}", and three or
                // more "{a, …}" with only the first shown.
                if (items.Length >= 1)
                {
                    result.Append(ItemTextValue(items[0]));
                }

                if (items.Length == 2)
                {
                    result.Append(", ");
                    result.Append(ItemTextValue(items[1]));
                }
                else if (items.Length > 2)
                {
                    result.Append(", …");
                }

                result.Append("}");
                return result.ToString();
            }
        }

        /// <summary>
        /// Gets the frequencies of the clocks in the data
        /// </summary>
        /// <returns>An IEnumerable<double> containing the frequencies of the clocks in the data</returns>
        public IEnumerable<double> Clocks()
        {
            // The order of frequencies follows the dictionary's enumeration order, and clock names
            // are dropped.
            return _clocks.Select((KeyValuePair<string, double> clock) => clock.Value);
        }

        /// <summary>
        /// Gets the frequency value for a particular clock.
        /// </summary>
        /// <param name="name">The name of the clock</param>
        /// <returns> The frequency of the clock </returns>
        public double Clock(string name)
        {
            // An unknown name gives the default pair, so the result is 0 rather than an exception;
            // a real clock at 0 Hz looks the same.
            return _clocks.FirstOrDefault((KeyValuePair<string, double> clock) => clock.Key == name).Value;
        }

        /// <summary>
        /// Adds a named clock's frequency value to the dictionary.
        /// </summary>
        /// <param name="name"> The name of the clock </param>
        /// <param name="frequency"> The frequency of the clock </param>
        public void AddClock(string name, double frequency)
        {
            // The indexer overwrites an existing entry, so adding a name twice keeps only the last
            // frequency.
            _clocks[name] = frequency;
        }

        /// <summary>
        /// Convert Data into a form that can be dumped but still look like a collection.
        /// </summary>
        /// <returns>A collection of SamplingProbeWaveform objects</returns>
        public IEnumerable<SamplingProbeWaveform> WaveformCollection()
        {
            // A single waveform is wrapped as a one-element sequence so callers always get a
            // collection.
            if (Data is SamplingProbeWaveform)
            {
                return ((SamplingProbeWaveform)Data).ToEnumerable();
            }
            else if (Data is IEnumerable<object>)
            {
                return ConvertToWaveforms((IEnumerable<object>)Data);
            }

            // Any other Data, including null, asserts and then returns an empty sequence so
            // callers can still enumerate.
            Log.Assert(1369639186u, false, "SamplingProbeData.Data should either be SamplingProbeWaveform or enumerable of SamplingProbeData or SamplingProbeWaveform");
            return new SamplingProbeWaveform[0];
        }

        /// <summary>
        /// Convert the data into a collection of SamplingProbeWaveform objects
        /// </summary>
        /// <param name="data">The IEnumerable<object> to be converted into SamplingProbeWaveform Objects.</param>
        /// <returns>An IEnumerable<SamplingProbeWaveform> of the data </returns>
        public static IEnumerable<SamplingProbeWaveform> ConvertToWaveforms(IEnumerable<object> data)
        {
            // Evaluation is lazy: items are visited only when the result is enumerated, so changes
            // to the source before then are seen.
            foreach (object item in data)
            {
                IEnumerable<SamplingProbeWaveform> waveforms;
                if (item is SamplingProbeWaveform)
                {
                    waveforms = ((SamplingProbeWaveform)item).ToEnumerable();
                }
                else if (item is SamplingProbeData)
                {
                    // Nested SamplingProbeData is flattened through its own Data; a nested value
                    // of an unexpected kind hits that assertion and adds nothing.
                    waveforms = ((SamplingProbeData)item).WaveformCollection();
                }
                else if (item is IEnumerable<object>)
                {
                    // Nested enumerables are flattened recursively in order; an enumerable that
                    // contains itself would recurse without end.
                    waveforms = ConvertToWaveforms((IEnumerable<object>)item);
                }
                else
                {
                    // Items of any other type, including null, are skipped silently instead of
                    // failing the whole conversion.
                    waveforms = EnumerableExtensions.EmptyArray<SamplingProbeWaveform>();
                }

                foreach (SamplingProbeWaveform waveform in waveforms)
                {
                    yield return waveform;
                }
            }
        }
    }

    /// <summary>
    /// Data class to hold information on the plot view properties of a sampling probe graph view
    /// </summary>
    public class SamplingProbePlotPersistenceData
    {
        // Default Y Screen Offset value that will be used for comparison.
        private readonly double _defaultScreenOffset = 0;

        // Default Range X value that will be used for comparison.
        private readonly Range<double> _defaultRangeXValue = new Range<double>(0, 0);

        /// <summary>
        /// Initializes a new instance of the SamplingProbePlotPersistenceData class.
        /// </summary>
        public SamplingProbePlotPersistenceData()
        {
            // Both the X range and the Y screen offset start at the comparison defaults, so the
            // Has properties report false on a new instance.
            PlotRangeX = _defaultRangeXValue;
            PlotRangeYScreenOffset = _defaultScreenOffset;
            PlotRangeYVisiblePlotCount = 0;
            CursorPosition = 0;
            MaxPlotTimeValue = 0;
            PreviousMaxPlotTimeValue = 0;
        }

        /// <summary>
        /// Initializes a new instance of the SamplingProbePlotPersistenceData class
        /// using a different SamplingProbePlotPersistenceData data class's values.
        /// </summary>
        /// <param name="other">A SamplingProbePlotPersistenceData data class whose values will be captured</param>
        public SamplingProbePlotPersistenceData(SamplingProbePlotPersistenceData other)
        {
            // other must not be null; the properties are copied one by one, and PlotRangeX is
            // copied as its value.
            PlotRangeX = other.PlotRangeX;
            PlotRangeYScreenOffset = other.PlotRangeYScreenOffset;
            PlotRangeYVisiblePlotCount = other.PlotRangeYVisiblePlotCount;
            CursorPosition = other.CursorPosition;
            MaxPlotTimeValue = other.MaxPlotTimeValue;
            PreviousMaxPlotTimeValue = other.PreviousMaxPlotTimeValue;
        }

        /// <summary>
        /// Gets or sets the RangeX value to be graphed in the Sampling Probe Graph View.
        /// </summary>
        /// <value>
        /// An updated Range X value.
        /// </value>
        public Range<double> PlotRangeX { get; set; }

        /// <summary>
        /// Gets or sets the Y Screen Offset amount.
        /// </summary>
        /// <value>
        /// A screen offset amount.
        /// </value>
        public double PlotRangeYScreenOffset { get; set; }

        /// <summary>
        /// Gets or sets the Range Y value to be graphed in the Sampling Probe Graph View.
        /// </summary>
        /// <value>
        /// An updated Range Y value.
        /// </value>
        public int PlotRangeYVisiblePlotCount { get; set; }

        /// <summary>
        /// Gets or sets the position of the cursor in the Sampling Probe Graph View.
        /// </summary>
        /// <value>
        /// The updated value to be graphed.
        /// </value>
        public double CursorPosition { get; set; }

        /// <summary>
        /// Gets or sets the maximum plot time recorded in the Sampling Probe Graph View.
        /// </summary>
        /// <value>
        /// An updated plot time value.
        /// </value>
        public double MaxPlotTimeValue { get; set; }

        /// <summary>
        /// Gets or sets the previous maximum plot time recorded in the Sampling Probe Graph View.
        /// </summary>
        /// <value>
        /// A previous plot time value.
        /// </value>
        public double PreviousMaxPlotTimeValue { get; set; }

        /// <summary>
        /// Gets a value indicating whether the data class has a saved RangeXValue
        /// </summary>
        /// <value>
        /// A saved RangeXValue or the default RangeXValue.
        /// </value>
        public bool HasPlotRangeX => !PlotRangeX.Equals(_defaultRangeXValue);

        /// <summary>
        /// Gets a value indicating whether the data class has a saved ScreenOffsetYValue
        /// </summary>
        /// <value>
        /// A saved ScreenOffsetYValue or the default ScreenOffsetYValue.
        /// </value>
        public bool HasPlotRangeY => !PlotRangeYScreenOffset.Equals(_defaultScreenOffset);
    }

    /// <summary>
    /// Data class to hold information on the values of the plot of the sampling probe graph view
    /// </summary>
    public struct SamplingProbePlotData
    {
        /// <summary>
        /// Parameterized constructor with points
        /// </summary>
        /// <param name="sample">sample to be added to point data</param>
        /// <param name="time">time to be added to point data</param>
        public SamplingProbePlotData(DigitalSample sample, double time)
            : this()
        {
            Sample = sample;
            Time = time;
        }

        /// <summary>
        /// The value of the plot data to be graphed
        /// </summary>
        /// <value>An updated value.</value>
        public DigitalSample Sample { get; private set; }

        /// <summary>
        /// Gets the time of the plot data to be graphed
        /// </summary>
        /// <value>An updated time.</value>
        public double Time { get; private set; }

        /// <summary>
        /// Compares two SamplingProbeGraphPoints for inequality.
        /// </summary>
        /// <param name="left">Left DataGraphPoint.</param>
        /// <param name="right">Right DataGraphPoint.</param>
        /// <returns>
        /// True if the DataGraphPoints don't have the same DigitalSample and Time values; otherwise, 
        /// false.
        /// </returns>
        public static bool operator !=(SamplingProbePlotData left, SamplingProbePlotData right)
        {
            return !left.Equals(right);
        }

        /// <summary>
        /// Compares two SamplingProbeGraphPoints for equality.
        /// </summary>
        /// <param name="left">Left DataGraphPoint.</param>
        /// <param name="right">Right DataGraphPoint.</param>
        /// <returns>
        /// True if the DataGraphPoints have the same DigitalSample and Time values; otherwise, 
        /// false.
        /// </returns>
        public static bool operator ==(SamplingProbePlotData left, SamplingProbePlotData right)
        {
            return left.Equals(right);
        }

        /// <summary>
        /// Compares the SamplingProbeGraphPoint with another SamplingProbeGraphPoint
        /// to see if they are the same type
        /// </summary>
        /// <param name="other">An object whose class type will be compared</param>
        public bool Equals(SamplingProbePlotData other)
        {
            // Time is compared with double.Equals, so NaN equals NaN here, unlike the == operator
            // on doubles.
            return Time.Equals(other.Time) && Sample.Equals(other.Sample);
        }

        /// <summary>
        /// Compares the SamplingProbeGraphPoint with another SamplingProbeGraphPoint
        /// to see if they are the same type and equivalent to each other
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            
            // Only a boxed SamplingProbePlotData can be equal; objects of any other type give
            // false.
            return obj is SamplingProbePlotData && Equals((SamplingProbePlotData)obj);
        }

        /// <summary>
        /// Gets the hash code for this SamplingProbeGraphPoint.
        /// </summary>
        /// <returns>A integer value that represents this object.</returns>
        public override int GetHashCode()
        {
            // Multiplying by 397 before the XOR mixes the sample hash so that swapped sample and
            // time hashes rarely collide.
            return (Sample.GetHashCode() * 397) ^ Time.GetHashCode();
        }
    }
}
