using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted;
using NationalInstruments.Controls;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Constructs a SamplingProbeData object used to store sampling generated values within the sampling probe UI.
    /// </summary>
    public class SamplingProbeData
    {
        /// <summary>
        /// Our common type.
        /// </summary>
        public static readonly DataTypes.ValriTor DataType = DataTypes.PFTypes.Factory.MakeGeneric();
        /// <summary>
        /// Keyed by clock name joined with cluster name, so one name holds one frequency; re-adding
        /// a name replaces it.
        /// </summary>
        private readonly Dictionary<string, double> _clocks = new Dictionary<string, double>();

        /// <summary>
        /// Contains the data, either samples or clocks, in a tree.
        /// </summary>
        public object Data { get; set; }

        /// <summary>
        /// Used in the case we are dealing with time based plots.
        /// </summary>
        public HorizontalAxisType AxisType { get; set; }

        /// <summary>
        /// Used to preserve the users zoom and pan level for clusters with time plot channels.
        /// </summary>
        public SamplingProbePlotPersistenceData PlotPersistenceData { get; set; }

        /// <summary>
        /// Gets the text value of the item. 
        /// </summary>
        /// <param name="item">
        /// The SamplingProbeWaveform or SamplingProbeData to get the text value of.
        /// </param>
        private static string ItemTextValue(object item)
        {
            var waveform = item as SamplingProbeWaveform;

            // Waveforms are checked first so a waveform never falls through to the nested-data
            // path.
            if (waveform != null) return waveform.TextValue;

            var data = item as SamplingProbeData;

            // Any item that is neither a waveform nor nested probe data renders as "<?>",
            // including null.
            return data == null ? "<?>" : data.TextValue;
        }

        /// <summary>
        /// Gets the text value that is to be displayed to the user.
        /// </summary>
        public string TextValue
        {
            get
            {
                // A non-enumerable Data is treated as a single leaf item rather than a list.
                var enumerable = Data as IEnumerable<object>;

                if (enumerable == null) return ItemTextValue(Data);

                // Materialized once so the count and the first two items come from one
                // enumeration.
                var items = enumerable.ToArray();

                var sb = new StringBuilder("{");

                // Shows at most two items: 0 gives "{}", 1 gives "{a}", 2 gives "{a, b}", 3 or
                // more give "{a, …}".
                if (items.Length > 0) sb.Append(ItemTextValue(items[0]));

                if (items.Length == 2) { sb.Append(", "); sb.Append(ItemTextValue(items[1])); }
                else if (items.Length > 2) sb.Append(", …");

                sb.Append("}");

                return sb.ToString();
            }
        }

        /// <summary>
        /// Gets list of clock frequencies used to update the channels in the cluster.
        /// </summary>
        public IEnumerable<double> Clocks()
        {
            return _clocks.Select(clock => clock.Value);
        }

        /// <summary>
        /// Gets the frquency of the clock by name. The clock name is the clock name concatenated with the cluster name e.g. "Dev1/ctr0Main 1". 
        /// </summary>
        /// <param name="name">
        /// The name of the clock to get the frequency for.
        /// </param>
        public double Clock(string name)
        {
            // An unknown name matches the default pair, so this returns 0.0 instead of throwing.
            return _clocks.FirstOrDefault(clock => clock.Key == name).Value;
        }

        /// <summary>
        /// Adds a clock and frequency to the collection of clocks. The clock name is the clock name concatenated with the cluster name e.g. "Dev1/ctr0Main 1". 
        /// </summary>
        /// <param name="name">
        /// The name of the clock to add.
        /// </param>
        /// <param name="frequency">
        /// The frequency of the clock to add.
        /// </param>
        public void AddClock(string name, double frequency)
        {
            // The indexer overwrites an existing name instead of throwing on a duplicate.
            _clocks[name] = frequency;
        }

        /// <summary>
        /// Gets a collection of sampling probe waveforms.
        /// </summary>
        public IEnumerable<SamplingProbeWaveform> WaveformCollection()
        {
            // A single waveform is wrapped so callers always get a sequence.
            if (Data is SamplingProbeWaveform)
            {
                return ((SamplingProbeWaveform) Data).ToEnumerable();
            }
            if (Data is IEnumerable<object>)
            {
                return ConvertToWaveforms((IEnumerable<object>) Data);
            }

            // Any other Data, including null, asserts and yields an empty sequence.
            Log.Assert(1369639186u, false, "SamplingProbeData.Data should either be SamplingProbeWaveform or enumerable of SamplingProbeData or SamplingProbeWaveform");
            return new SamplingProbeWaveform[0];
        }

        /// <summary>
        /// Collects the SamplingProbeWaveform objects in an IEnumerable.
        /// </summary>
        public static IEnumerable<SamplingProbeWaveform> ConvertToWaveforms(IEnumerable<object> data)
        {
            // Flattens nested levels depth first in source order; items of unknown type add
            // nothing.
            foreach (var item in data)

                foreach (var waveform in item is SamplingProbeWaveform ? ((SamplingProbeWaveform)item).ToEnumerable() :
                    item is SamplingProbeData ? ((SamplingProbeData)item).WaveformCollection() :
                    item is IEnumerable<object> ? ConvertToWaveforms((IEnumerable<object>)item) : EnumerableExtensions.EmptyArray<SamplingProbeWaveform>())

                    yield return waveform;
        }
    }

    /// <summary>
    /// Stores the plot persistence data used to preserve the user plot zoom and scroll settings across updates.
    /// </summary>
    public class SamplingProbePlotPersistenceData
    {
        private readonly double _defautScreenOffset;
        /// <summary>
        /// Both defaults act as "unset" markers; HasPlotRangeX and HasPlotRangeY compare against
        /// them.
        /// </summary>
        private readonly Range<double> _defautRangeXValue = new Range<double>(0, 0);

        /// <summary>
        /// Default constructor.
        /// </summary>
        public SamplingProbePlotPersistenceData()
        {
            // Starts in the unset state, so both Has checks return false until a range or offset
            // is stored.
            PlotRangeX = _defautRangeXValue;
            PlotRangeYScreenOffset = _defautScreenOffset;
            PlotRangeYVisiblePlotCount = 0;
            CursorPosition = 0.0;
            MaxPlotTimeValue = 0.0;
            PreviousMaxPlotTimeValue = 0.0;
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        public SamplingProbePlotPersistenceData(SamplingProbePlotPersistenceData other)
        {
            // Copies every field one by one, so a new property must also be added here or it
            // resets on copy.
            PlotRangeX = other.PlotRangeX;
            PlotRangeYScreenOffset = other.PlotRangeYScreenOffset;
            PlotRangeYVisiblePlotCount = other.PlotRangeYVisiblePlotCount;
            CursorPosition = other.CursorPosition;
            MaxPlotTimeValue = other.MaxPlotTimeValue;
            PreviousMaxPlotTimeValue = other.PreviousMaxPlotTimeValue;
        }

        /// <summary>
        /// Stores the plots x range.
        /// </summary>
        public Range<double> PlotRangeX { get; set; }

        /// <summary>
        /// Stores the screen offset y value used to know where the plot is centered providing y pan/translation.
        /// </summary>
        public double PlotRangeYScreenOffset { get; set; }

        /// <summary>
        /// Stores the current number of plots being displayed.
        /// </summary>
        public int PlotRangeYVisiblePlotCount { get; set; }

        /// <summary>
        /// Used to store the cursor line position on the x axis, defaults to 0.
        /// </summary>
        public double CursorPosition { get; set; }

        /// <summary>
        /// Stores the current time value in time mode being rendered.
        /// </summary>
        public double MaxPlotTimeValue { get; set; }

        /// <summary>
        /// Stores the previous MaxPlotTimeValue.
        /// </summary>
        public double PreviousMaxPlotTimeValue { get; set; }

        /// <summary>
        /// Returns true if the x range has been set.
        /// </summary>
        public bool HasPlotRangeX
        {
            // A real range of exactly 0 to 0 cannot be told apart from never having been set.
            get { return !PlotRangeX.Equals(_defautRangeXValue); }
        }

        /// <summary>
        /// Returns true if the y offset has been set.
        /// </summary>
        public bool HasPlotRangeY
        {
            // A true offset of 0.0 also reads as unset, because 0.0 is the marker value.
            get { return !PlotRangeYScreenOffset.Equals(_defautScreenOffset); }
        }
    }
}
