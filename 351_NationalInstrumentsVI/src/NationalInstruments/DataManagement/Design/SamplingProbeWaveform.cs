/*
 * Turns probe data (bools, integers, fixed-point and complex fixed-point numbers, digital samples,
 * and byte matrices of clusters or arrays) into a digital waveform: a buffer of per-bit
 * DigitalSample rows paired with a buffer of times. The object-typed FromArray picks a typed
 * FromArray from the data type and the runtime element type. Each typed version converts its
 * samples to bit states, pads the rows and times so the plot starts at zero and reaches the
 * adjusted end time, and tags the sample buffer with the "Largest Sample Size" trait.
 * FromSampleBuffer then builds the waveform and stores comma-delimited line names that
 * GetSignalName reads from the end. The waveform owns both buffers, disposes a buffer when it is
 * replaced, and reports replacements to its observer.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Text;
using NationalInstruments.Restricted;

using NationalInstruments.Core;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataManagement;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Data;
using NationalInstruments.DataInfrastructure.Primitives;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// The primary data type for a waveform signal.
    /// </summary>
    [DataTypeDescriptor(typeof(SamplingProbeWaveformDescriptor))]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Lots of fields to represent as a waveform in TestStand.")]
    public sealed class SamplingProbeWaveform : IIndicateDisposed, IDisposable
    {
        /// <summary>
        /// One DigitalSample row per time point; disposed when replaced and null once the waveform
        /// is disposed.
        /// </summary>
        IBuffer _sample;
        /// <summary>
        /// One time per row of _sample when built by the factories; its null state also drives
        /// IsDisposed.
        /// </summary>
        IBuffer _timing;

        /// <summary>
        /// Gets the extended properties of the waveform.
        /// </summary>
        public ExtendedPropertyDictionary ExtendedProperties { get { return _extendedProperties; } }
        /// <summary>
        /// Holds the first and last input samples that TextValue formats; the factories fill it
        /// from the unpadded input, so padding rows never show up there.
        /// </summary>
        SamplingProbePlotInfo _plotInfo = new SamplingProbePlotInfo();
        /// <summary>
        /// Keyed storage for the channel name ("NI_ChannelName") and the comma-delimited line names
        /// ("NI_LineNames").
        /// </summary>
        ExtendedPropertyDictionary _extendedProperties = new ExtendedPropertyDictionary();

        /// <summary>
        /// Create a waveform from a timing
        /// buffer and a sample buffer.
        /// </summary>
        public SamplingProbeWaveform(IBuffer sample, IBuffer timing, ValriTor dataType, double? dataRate)
        {
            // A null buffer is replaced by an empty pooled one, so a newly built waveform never
            // reports IsDisposed; the object-typed FromArray relies on this for unsupported data.
            if (sample == null) { sample = BufferPool.Default.GetBuffer(new DigitalSample[0], Unit.None); }
            if (timing == null) { timing = BufferPool.Default.GetBuffer(EnumerableExtensions.EmptyArray<double>(), Unit.None); }
            // Goes through the setters; Observer is still unset here, so no change notification
            // fires during construction.
            Sample = sample;
            Timing = timing;
            DataType = dataType;
            DataRate = dataRate;
        }

        /// <summary>
        /// The sample buffer.
        /// </summary>
        public IBuffer Sample
        {
            get
            {
                return _sample;
            }
            set
            {
                // The waveform owns its buffer, so the outgoing one is released on every
                // assignment; assigning null, as Dispose does, releases the buffer and makes
                // IsDisposed true.
                if (_sample != null)
                    _sample.Dispose();
                if (_sample != value)
                {
                    _sample = value;
                    // When the new value is null, IsDisposed is already true and
                    // NotifyValueChanged stays silent.
                    NotifyValueChanged();
                }
            }
        }

        /// <summary>
        /// The corresponding timing buffer.
        /// </summary>
        public IBuffer Timing
        {
            get
            {
                return _timing;
            }
            set
            {
                if (_timing != null)
                    _timing.Dispose();
                if (_timing != value)
                {
                    _timing = value;
                    NotifyValueChanged();
                }
            }
        }

        /// <summary>
        /// Returns whether or not this object or its buffers are disposed.
        /// </summary>
        public bool IsDisposed { get { return _sample == null || _timing == null; } }

        /// <summary>
        /// Dispose of the object (and the associated buffers).
        /// </summary>
        public void Dispose()
        {
            // Dispose releases the buffers itself, so the finalizer is no longer needed once this
            // runs.
            GC.SuppressFinalize(this);
            // Once either buffer is null the waveform counts as disposed, so a second call does
            // nothing.
            if (!IsDisposed)
            {
                // After Timing becomes null, IsDisposed is true, so neither assignment raises a
                // change notification.
                Timing = null;
                Sample = null;
            }
        }

        /// <summary>
        /// Finalizer for SamplingProbeWaveform.
        /// This calls the IIndicateDisposed dispose method.
        /// </summary>
        ~SamplingProbeWaveform()
        {
            // A waveform that is never disposed explicitly still returns both buffers when it is
            // collected.
            this.Dispose();
        }

        /// <summary>
        /// Plot information of the waveform.
        /// </summary>
        public SamplingProbePlotInfo PlotInfo { get { return _plotInfo; } }

        /// <summary>
        /// Receives NotifyChanged whenever the sample or timing buffer is swapped while the
        /// waveform is live.
        /// </summary>
        internal SamplingProbeWaveformObserver Observer { get; set; }

        internal void NotifyValueChanged()
        {
            // Copying to a local keeps the null check and the call on the same instance even if
            // Observer is reassigned in between.
            SamplingProbeWaveformObserver observer = Observer;
            if (observer != null && !IsDisposed)
                observer.NotifyChanged();
        }

        /// <summary>
        /// Text representation of the waveform first and last value.
        /// </summary>
        public string TextValue
        {
            get
            {
                string textValue;
                // Switches on the padded buffer size, not the input count. For example, one sample
                // at time 0 with a positive end time is padded to two rows and shows "[v, v]",
                // because FirstSample and LastSample are both the single input value.
                switch (_sample.Size)
                {
                    case 0: // no value, "[]"
                        textValue = "[]";
                        break;
                    case 1: // only one value, "[value]"
                        textValue = "[{0}]".FormatWithCurrentCulture(PlotInfo.FirstSample);
                        break;
                    case 2: // only two values, "[value, value]"
                        textValue = "[{0}, {1}]".FormatWithCurrentCulture(PlotInfo.FirstSample, PlotInfo.LastSample);
                        break;
                    default: // more than two values, "[value, ..., value]"
                        textValue = "[{0}, …, {1}]".FormatWithCurrentCulture(PlotInfo.FirstSample, PlotInfo.LastSample);
                        break;
                }
                return textValue;
            }
        }

        /// <summary>
        /// Name of the waveform
        /// </summary>
        public string Name
        {
            // Returns null when no channel name was stored or the stored value is not a string.
            get { return _extendedProperties["NI_ChannelName"] as string; }
            set { _extendedProperties["NI_ChannelName"] = value; }
        }

        /// <summary>
        /// Data type of the samples in this waveform.
        /// </summary>
        public ValriTor DataType { get; private set; }

        /// <summary>
        /// Data rate of the samples in this waveform.
        /// If null, rate unknown.
        /// </summary>
        public double? DataRate { get; private set; }

        /// <summary>
        /// Number of wires in the digital sample.
        /// </summary>
        public int SignalCount
        {
            get
            {
                // The factories attach this trait with their bit count. A waveform built only
                // through the constructor has no such trait and reports 0.
                NamedValueTrait namedValueTrait = _sample.Traits.GetTraits<NamedValueTrait>().FirstOrDefault(t => t.Name == "Largest Sample Size");
                if (namedValueTrait != null)
                    return (int)namedValueTrait.Value;
                return 0;
            }
        }

        /// <summary>
        /// Whether or not this waveform has signal names set.
        /// </summary>
        /// <returns>Returns true if signal names have been set.</returns>
        public bool HasSignalNames()
        {
            // True whenever the key exists, even if the value stored under it is not a string.
            return ExtendedProperties.Contains("NI_LineNames");
        }

        /// <summary>
        /// Gets the name of the signal at the given index.
        /// The signal names are stored as a comma-delimited list whose last entry is the signal at index 0.
        /// </summary>
        /// <param name="index">Index of the signal name requested.</param>
        /// <returns>Returns the name of the signal, or null if no name is available for the index.</returns>
        public string GetSignalName(int index)
        {
            string result = null;
            // A missing or non-string entry leaves the result null.
            string delimitedSignalNames = _extendedProperties["NI_LineNames"] as string;
            if (delimitedSignalNames != null)
            {
                // Two cursors walk backward through the string. current marks the end of the name
                // being read, and previous marks the comma in front of it, or -1 at the front of
                // the string.
                int current = delimitedSignalNames.Length;
                int previous = current;
                // Each pass steps back one name. The loop stops after index + 1 steps or once the
                // front is reached, so a negative index never runs the loop and yields null.
                for (int i = 0; i <= index && 0 < current; ++i)
                {
                    //iterate from the end of the delimited list of
                    //signal names to the front to find the signal name at "index"
                    current = previous;
                    // Worked example with ",<2>,<1>,<0>" (length 12): for index 0, current is 12
                    // and previous is 8, so the name is "<0>". For index 3, current falls to 0 and
                    // previous stays 0, so the test below fails and null is returned.
                    previous = current > 0 ? delimitedSignalNames.LastIndexOf(',', current - 1) : current;
                }
                // An empty range means the index ran past the first name, or an empty entry lies
                // between two commas.
                if (current > previous)
                {
                    // For a string without a leading comma such as "a,b", index 1 gives previous
                    // -1, so the substring starts at position 0 and yields "a".
                    result = delimitedSignalNames.Substring(previous + 1/*start right after the next comma*/, current - previous - 1 /*end right before the next comma (or terminator)*/);
                }
            }
            return result;
        }

        /// <summary>
        /// Generates a comma-delimited list of signal names using the signal index
        /// with the syntax used for bool.
        /// </summary>
        /// <param name="numberOfSignals"> Number of signals to generate names for. </param>
        /// <returns> Returns a comma-delimited string of signal names. </returns>
        public static string GenerateSignalNames(int numberOfSignals)
        {
            var nameCsv = new StringBuilder();
            for (int i = 0; i < numberOfSignals; i++)
            {
                // Names run from the highest index down, so GenerateSignalNames(3) gives
                // ",<2>,<1>,<0>", whose last entry is signal 0, as GetSignalName expects. A count
                // of zero or less gives an empty string.
                nameCsv.AppendFormat(CultureInfo.InvariantCulture, ",<{0}>", numberOfSignals - i - 1);
            }
            return nameCsv.ToString();
        }

        /// <summary>
        /// Generates a data set of comma-separated list of signal
        /// names using the signal index with the syntax for
        /// bool and the ordering of Real and Imaginary parts for the given number of signals.
        /// </summary>
        /// <param name="numberOfSignals">The number of signals to generate names for.</param>
        /// <returns>Returns a comma-separated string of signal names.</returns>
        public static string GenerateSignalNamesForCfxpData(int numberOfSignals)
        {
            var realNames = new StringBuilder();
            var imaginaryNames = new StringBuilder();
            for (int i = 0; i < numberOfSignals; ++i)
            {
                // The index counts down so each list ends with signal 0.
                int currentSignal = numberOfSignals - i - 1;
                realNames.AppendFormat(CultureInfo.InvariantCulture, ",Re <{0}>", currentSignal);
                imaginaryNames.AppendFormat(CultureInfo.InvariantCulture, ",Im <{0}>", currentSignal);
            }
            // For two signals the result is ",Im <1>,Im <0>,Re <1>,Re <0>". Read from the end,
            // indices 0 and 1 are the real bits and 2 and 3 the imaginary bits, matching
            // ComplexToDigitalSample, which puts real bits first in the state array.
            return imaginaryNames.Append(realNames).ToString();
        }

        /// <summary>
        /// Names every bit of a cluster's flattened fields so that the last entry is bit 0 of the
        /// first field, matching the order ByteArrayToDigitalSampleConverter gives the states.
        /// </summary>
        internal static string GenerateSignalNamesForClusterData(ValriTor dataType)
        {
            var nameCsv = new StringBuilder();

            // Fields are reversed and each field is listed from its high bit down. For fields A (8
            // bits) then B (1 bit), this gives ", B <0>, A <7>, …, A <0>". Every entry keeps the
            // space that follows its comma.
            foreach (var field in dataType.GetFields().Reverse())
            {
                var singleFieldNames = new StringBuilder();
                var fieldDataType = field.GetDataType();
                int fieldSizeInBits = GetSizeOfDataTypeInBits(fieldDataType);
                for (int j = fieldSizeInBits - 1; j >= 0; --j)
                {
                    // The interpolated text is already complete and is passed as the format string
                    // with no arguments.
                    singleFieldNames.AppendFormat(CultureInfo.InvariantCulture, FormattableString.Invariant($", {fieldDataType.GetName()} <{j}>"));
                }
                nameCsv.Append(singleFieldNames);
            }
            return nameCsv.ToString();
        }

        /// <summary>
        /// Names each bit of every array element, listing the last element first and each element's
        /// bits from high to low, so the final entry is bit 0 of element 0.
        /// </summary>
        internal static string GenerateSignalNamesForArrayData(ValriTor dataType)
        {
            var nameCsv = new StringBuilder();

            // Index strings come from PrintSignalIndicesForArray in row-major order, and each
            // element contributes elementSize names.
            var rankSizes = dataType.TryGetRankSizes();
            int elementSize = GetSizeOfDataTypeInBits(dataType.GetElementType());
            var elementName = dataType.GetElementType().GetName();
            var indices = PrintSignalIndicesForArray(0, rankSizes);
            for (int j = 0; j < indices.Length; ++j)
            {
                for (int i = 0; i < elementSize; ++i)
                {
                    int currentSignal = elementSize - i - 1;
                    // For a one-dimensional array of length 2 with 8-bit elements, the index
                    // strings are "0 " and "1 ". The loop emits names for index "1 " (bits 7 to 0)
                    // before those for "0 ", giving entries such as "name 1 <7>".
                    string signalName = elementName + " " + indices[indices.Length - j - 1];
                    nameCsv.AppendFormat(CultureInfo.InvariantCulture, "," + signalName + "<{0}>", currentSignal);
                }
            }

            return nameCsv.ToString();
        }

        /// <summary>
        /// Builds row-major index labels, each followed by a space. Rank sizes [2, 3] give "0 0 ",
        /// "0 1 ", "0 2 ", "1 0 ", "1 1 ", "1 2 ".
        /// </summary>
        private static string[] PrintSignalIndicesForArray(int currentRank, IList<long> arrayRankSizes)
        {
            // Past the last rank, a single empty label lets the caller prefix its own index.
            if (currentRank >= arrayRankSizes.Count)
            {
                return new[] { string.Empty };
            }

            long len = arrayRankSizes[currentRank];
            // A zero-length rank returns a single empty label, so the caller still gets one entry.
            if (len == 0)
            {
                return new[] { string.Empty };
            }

            string[] lowerRank = PrintSignalIndicesForArray(currentRank + 1, arrayRankSizes);
            // The size is computed in long because the rank length is a long.
            string[] result = new string[lowerRank.Length * len];
            for (int i = 0; i < len; ++i)
            {
                for (int j = 0; j < lowerRank.Length; ++j)
                {
                    // The outer index becomes the most significant position of each label, which
                    // gives row-major order.
                    result[i * lowerRank.Length + j] = i.ToString(CultureInfo.InvariantCulture) + " " + lowerRank[j];
                }
            }

            return result;
        }

        /// <summary>
        /// The total bits of all fields, recursing through nested clusters and arrays.
        /// </summary>
        internal static int GetSizeOfClusterInBits(ValriTor dataType)
        {
            int clusterSizeInBits = 0;
            foreach (var field in dataType.GetFields())
            {
                ValriTor fieldDataType = field.GetDataType();
                clusterSizeInBits += GetSizeOfDataTypeInBits(fieldDataType);
            }
            return clusterSizeInBits;
        }

        internal static int GetSizeOfArrayTypeInBits(ValriTor dataType)
        {
            // Only the first rank size is used. For example, an array of four 16-bit elements
            // counts as 64 bits.
            return (int)(GetSizeOfDataTypeInBits(dataType.GetDereferenceType()) * dataType.GetRankSizes()[0]);
        }

        /// <summary>
        /// The bit width of any supported type, and the counting rule the name generators and the
        /// byte-matrix path share.
        /// </summary>
        internal static int GetSizeOfDataTypeInBits(ValriTor dataType)
        {
            if (dataType.IsCluster())
            {
                return GetSizeOfClusterInBits(dataType);
            }
            else if (dataType.IsArray())
            {
                return GetSizeOfArrayTypeInBits(dataType);
            }
            else
            {
                // A complex value counts twice its reported width because ComplexToDigitalSample
                // stores the real and imaginary parts side by side.
                return dataType.IsComplex() ? dataType.GetSizeOfTypeInBits() * 2 : dataType.GetSizeOfTypeInBits();
            }
        }

        /// <summary>
        /// Takes over the sample buffer, adds a timing buffer built from times, and stores default
        /// line names that callers may overwrite for complex, cluster or array data.
        /// </summary>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope",
            Justification = "Ownership of the sample buffer is transferred to the returned SPW, which will dispose of it when it is disposed.")]
        static SamplingProbeWaveform FromSampleBuffer(IBuffer sampleBuffer, double[] times, ValriTor dataType, int numberOfSignals, double? dataRate)
        {
            // create a timing buffer from the timing array
            var timingBuffer = BufferPool.Default.GetBuffer(times, Unit.None);
            // sampling probe timing should be increasing
            timingBuffer.Traits.Add(MonotonicityTrait.StreamIncreasing);

            // Gives one name per signal, from the highest index down, for GetSignalName to read
            // back from the end.
            var signalNames = GenerateSignalNames(numberOfSignals);

            // create the waveform
            var finalWaveform = new SamplingProbeWaveform(sampleBuffer, timingBuffer, dataType, dataRate);

            // Set after construction, replacing any earlier entry under this key.
            finalWaveform.ExtendedProperties["NI_LineNames"] = signalNames;

            return finalWaveform;
        }

        /// <summary>
        /// Returns the maximum of the range a range adjuster produces for the interval 0 to
        /// endTime, which is the time the padded waveform is extended to.
        /// </summary>
        private static double GetAdjustedEndTime(double endTime)
        {
            // Every padding call comes through here, so the assert fires even when PadWaveformData
            // later returns early on null input.
            Log.Assert(2266482708, endTime > 0, "End time should be positive.");

            // Do the range computations in the control.
            var xAxis = new AxisDouble { Adjuster = RangeAdjuster.FitExactly };
            // A two-point timing buffer, 0 and endTime, that stands for the whole interval to fit.
            var timingBufferCollection = new BufferCollection<double>(new[] { BufferPool.Default.GetBuffer(new[] { 0.0, endTime }, Unit.None) });
            // A case-insensitive suffix test on the axis adjuster's name chooses between exact and
            // loose fitting.
            var adjuster = xAxis.Adjuster.Name.OrdinalEndsWith("Exactly", true) ? RangeAdjuster.FitExactly : RangeAdjuster.FitLoosely;
            var defaultMapper = new LinearRangeDataMapper<double, double, DoubleDescriptor>();
            var args = new RangeAdjusterArgs<double>(timingBufferCollection, defaultMapper, 0.0, 1.0);

            // Only the upper end of the adjusted range is used; the padded waveform always starts
            // at 0.
            return adjuster.GetAdjustedRange(args).Maximum;
        }

        /// <summary>
        /// Makes the rows start at time 0 and last until the adjusted end time. The ref arrays are
        /// replaced with new ones, so the caller's original arrays are never changed.
        /// </summary>
        private static void PadWaveformData(ref DigitalSample[] samples, ref double[] times, int numberOfSignals, double endTime)
        {
            // Computed before the null checks, so endTime must be positive even when no padding
            // happens.
            var adjustedEnd = GetAdjustedEndTime(endTime);

            // With null input the size is unknown, so the data is left as it is.
            if (times == null || samples == null)
            {
                return;
            }

            // Rows and times pair up by index, so their counts must agree before any shifting.
            if (samples.Length != times.Length)
            {
                throw new ArgumentException("Samples and times must be the same length.");
            }

            // A row at time 0 is added when there is no data or the first time is not exactly
            // zero.
            bool padAtBeginning = times.Length == 0 || !times[0].Equals(0.0);
            // A closing row is added when the data ends before the adjusted end, or when the data
            // is empty and a start row is added. Either way the new length is at least 2, so the
            // length - 2 index used below is always valid.
            bool padAtEnd = (times.Length != 0 && adjustedEnd > times.Last())
                                                       || (padAtBeginning && !adjustedEnd.Equals(0.0));

            if ((padAtBeginning || padAtEnd))
            {
                // Worked example: times [0.5, 1.0] with adjusted end E above 1.0 give length 4,
                // times [0, 0.5, 1.0, E] and rows [off, a, b, b].
                int newLength = times.Length + (padAtBeginning ? 1 : 0) + (padAtEnd ? 1 : 0);

                var paddedTimes = new double[newLength];
                var paddedSamples = new DigitalSample[newLength];
                // Shifting by one when a start row is added leaves index 0 free for it.
                Array.Copy(times, 0, paddedTimes, padAtBeginning ? 1 : 0, times.Length);
                Array.Copy(samples, 0, paddedSamples,
                           padAtBeginning ? 1 : 0, samples.Length);

                if (padAtBeginning)
                {
                    paddedTimes[0] = 0.0;
                    // The start row forces every signal to ForceOff, so the trace shows no level
                    // before the first real sample.
                    paddedSamples[0] = new DigitalSample(
                        Enumerable.Repeat(DigitalState.ForceOff, numberOfSignals).ToArray());
                }
                if (padAtEnd)
                {
                    paddedTimes[paddedTimes.Length - 1] = adjustedEnd;
                    // Repeating the last row holds the final level out to the end time. For empty
                    // input this copies the ForceOff start row, giving rows [off, off] at times
                    // [0, E].
                    paddedSamples[paddedSamples.Length - 1] = paddedSamples[paddedSamples.Length - 2];
                }

                times = paddedTimes;
                samples = paddedSamples;
            }
        }

        /// <summary>
        /// Applies the same padding rules to a DigitalWaveform, for the bool path. The padded data
        /// goes into a new waveform, so the caller's original is not changed.
        /// </summary>
        private static void PadWaveformData(ref DigitalWaveform waveform, ref double[] times, int numberOfSignals, double endTime)
        {
            double adjustedEnd = GetAdjustedEndTime(endTime);

            //If times or samples is null this indicates that the waveform has unknown size and therefore 
            //we can not check the length of the samples and the times so just return.
            if (times == null || waveform == null)
            {
                return;
            }
            // Each sample of the waveform pairs with one time.
            if (waveform.Samples.Count != times.Length)
            {
                throw new ArgumentException("Waveform and times must be the same length.");
            }

            // The start and end conditions are the same as in the DigitalSample version.
            bool padAtBeginning = times.Length == 0 || !times[0].Equals(0.0);
            //if times.size() == 0, extend graph out to finish
            bool padAtEnd = (times.Length != 0 && adjustedEnd > times.Last())
                                                       || (padAtBeginning && !adjustedEnd.Equals(0.0));

            if ((padAtBeginning || padAtEnd))
            {
                // The length grows by at most two rows, one at each end.
                int newLength = times.Length + (padAtBeginning ? 1 : 0) + (padAtEnd ? 1 : 0);

                double[] paddedTimes = new double[newLength];
                // Sized to the padded length with the same number of signals as the source.
                DigitalWaveform paddedWaveform = new DigitalWaveform(newLength, waveform.Signals.Count);
                Array.Copy(times, 0, paddedTimes, padAtBeginning ? 1 : 0, times.Length);
                // Copies every state of every signal into place, shifted one row when a start row
                // is added.
                DigitalWaveform.CopyStates(source: waveform, sourceStartIndex: 0, sourceSignalStartIndex: 0,
                                           destination: paddedWaveform, destinationStartIndex: (padAtBeginning ? 1 : 0),
                                           destinationSignalStartIndex: 0, count: waveform.Samples.Count,
                                           signalCount: waveform.Signals.Count);

                if (padAtBeginning)
                {
                    paddedTimes[0] = 0.0;
                    // Only the first numberOfSignals signals are set; the bool path passes 1,
                    // matching its single signal.
                    for (int i = 0; i < numberOfSignals; ++i)
                    {
                        paddedWaveform.Signals[i].States[0] = DigitalState.ForceOff;
                    }
                }
                if (padAtEnd)
                {
                    paddedTimes[paddedTimes.Length - 1] = adjustedEnd;
                    for (int i = 0; i < numberOfSignals; ++i)
                    {
                        // The last real state of each signal is carried into the closing row.
                        paddedWaveform.Signals[i].States[paddedWaveform.Samples.Count - 1] =
                            paddedWaveform.Signals[i].States[paddedWaveform.Samples.Count - 2];
                    }
                }

                // set signal names
                if (paddedWaveform != waveform)
                {
                    // Signal names live on the waveform's signals, so they are copied by index
                    // into the new waveform.
                    for (int i = 0; i < waveform.Signals.Count; i++)
                    {
                        paddedWaveform.Signals[i].Name = waveform.Signals[i].Name;
                    }
                }

                // Both ref parameters are replaced together so times and rows stay the same
                // length.
                times = paddedTimes;
                waveform = paddedWaveform;
            }
        }

        /// <summary>
        /// Factory class to create a SamplingProbeWaveform from an TSample array.
        /// </summary>
        public static SamplingProbeWaveform FromArray<TSample>(TSample[] samples, double[] times, ValriTor dataType, double finalTime, double? dataRate) where TSample : IEquatable<TSample>
        {
            // The bit count comes from dataType, not from TSample, so the data type must be
            // numeric.
            Log.Assert(3530949385, dataType != ValriTor.Unset, "Invalid NI data type.");

            //number of bits we need to represent in the DigitalSamples
            int bitCount = PFTypes.SizeOfNumericType(dataType) * 8;
            // The reflected MinValue is nonzero only for signed types, and Convert.ToBoolean turns
            // that into true. For example, sbyte gives -128 and true, byte gives 0 and false.
            // Every integer type dispatched here has such a field.
            var isSigned = Convert.ToBoolean(typeof(TSample).GetField("MinValue").GetValue(null),
                                             CultureInfo.InvariantCulture);

            // Signed values are sign-extended to long. For example, -1 with an 8-bit data type
            // becomes eight ForceUp states.
            var allSamples = Array.ConvertAll(samples, input =>
            {
                return isSigned
                           ? IntegerToDigitalSample(Convert.ToInt64(input, CultureInfo.InvariantCulture), bitCount)
                           : UnsignedToDigitalSample(Convert.ToUInt64(input, CultureInfo.InvariantCulture), bitCount);
            });

            // pad the waveform if necessary
            PadWaveformData(ref allSamples, ref times, bitCount, finalTime);

            // unpack the data into the waveform
            var sampleBuffer = BufferPool.Default.GetBuffer(allSamples, Unit.None);
            // SignalCount reads this trait back.
            sampleBuffer.Traits.Add(new NamedValueTrait("Largest Sample Size", bitCount));
            var finalWaveform = FromSampleBuffer(sampleBuffer, times, dataType, bitCount, dataRate);
            // An empty input leaves PlotInfo unset, even though padding still yields two rows.
            if (samples.Length != 0)
            {
                finalWaveform.PlotInfo.FirstSample = samples[0];
                finalWaveform.PlotInfo.LastSample = samples[samples.Length - 1];
            }
            return finalWaveform;
        }

        /// <summary>
        /// Factory class to create a SamplingProbeWaveform from a fixed point value array.
        /// </summary>
        public static SamplingProbeWaveform FromArray(Number[] samples, double[] times, ValriTor dataType, double finalTime, double? dataRate)
        {
            // The sample count of the fixed-point path equals the type's bit width.
            Log.Assert(3838656488, dataType.IsAnyFixedPoint(), "Data type doesn't match the data.");
            int numberOfSignals = dataType.GetSizeOfTypeInBits();
            // The native representation is a UInt64, so wider words cannot be unpacked.
            if (numberOfSignals > 64)
                throw new ArgumentException("Waveform only supports up to 64 bit FXP types.");

            var allSamples = Array.ConvertAll(samples, input =>
            {
                // The raw native bits of each value are unpacked with bit 0 at state index 0.
                return UnsignedToDigitalSample(FixedPoint.GetNativeRepresentation(input, dataType), numberOfSignals);
            });

            // pad the waveform if necessary
            PadWaveformData(ref allSamples, ref times, numberOfSignals, finalTime);

            // unpack the data into the waveform
            var sampleBuffer = BufferPool.Default.GetBuffer(allSamples, Unit.None);
            sampleBuffer.Traits.Add(new NamedValueTrait("Largest Sample Size", numberOfSignals));
            var finalWaveform = FromSampleBuffer(sampleBuffer, times, dataType, numberOfSignals, dataRate);
            if (samples.Length != 0)
            {
                finalWaveform.PlotInfo.FirstSample = samples[0];
                finalWaveform.PlotInfo.LastSample = samples[samples.Length - 1];
            }
            return finalWaveform;
        }

        /// <summary>
        /// Factory class to create a SamplingProbeWaveform from a complex fixed point value array.
        /// </summary>
        public static SamplingProbeWaveform FromArray(ComplexNumber[] samples, double[] times, ValriTor dataType, double finalTime, double? dataRate)
        {
            // Each sample yields two words of the reported width, real first and imaginary second.
            Log.Assert(2133785587, dataType.IsAnyComplexFixedPoint(), "Data type doesn't match the data.");
            int numberOfSignals = dataType.GetSizeOfTypeInBits();
            // The check applies to each part, because each part is read as a UInt64.
            if (numberOfSignals > 64)
                throw new ArgumentException("Waveform only supports up to 64 bit CFXP types.");

            // Both parts are encoded with the real fixed-point type derived from the complex type.
            var realFixedPointDataType = PFTypes.DemoteComplexToReal(dataType);
            var allSamples = Array.ConvertAll(samples, input =>
            {
                return ComplexToDigitalSample(input.Real, input.Imaginary, realFixedPointDataType, numberOfSignals);
            });

            // pad the waveform if necessary
            PadWaveformData(ref allSamples, ref times, numberOfSignals * 2, finalTime);

            // unpack the data into the waveform
            var sampleBuffer = BufferPool.Default.GetBuffer(allSamples, Unit.None);
            sampleBuffer.Traits.Add(new NamedValueTrait("Largest Sample Size", numberOfSignals * 2));
            var finalWaveform = FromSampleBuffer(sampleBuffer, times, dataType, numberOfSignals * 2, dataRate);
            // Replaces the default names from FromSampleBuffer with Re/Im names that match the
            // state layout.
            finalWaveform.ExtendedProperties["NI_LineNames"] = SamplingProbeWaveform.GenerateSignalNamesForCfxpData(numberOfSignals);
            if (samples.Length != 0)
            {
                finalWaveform.PlotInfo.FirstSample = samples[0];
                finalWaveform.PlotInfo.LastSample = samples[samples.Length - 1];
            }
            return finalWaveform;
        }

        /// <summary>
        /// Factory class to create a SamplingProbeWaveform from digital sample array.
        /// </summary>
        public static SamplingProbeWaveform FromArray(DigitalSample[] samples, double[] times, ValriTor dataType, double finalTime, double? dataRate)
        {
            // The complex test doubles the width, because the type reports the size of a single
            // part.
            int numberOfSignals = dataType.GetSizeOfTypeInBits();
            bool isCfxp = dataType.IsAnyComplexFixedPoint();

            //the external representation says that a CFXP is just 1 signal
            //when it's actually 2
            int signalMultiplier = isCfxp ? 2 : 1;
            // The buffer gets this copy, so even without padding the caller's array does not end
            // up in the waveform.
            var paddedSamples = new DigitalSample[samples.Length];
            Array.Copy(samples, paddedSamples, samples.Length);

            // Start and end rows are added with the doubled width for complex types.
            PadWaveformData(ref paddedSamples, ref times, numberOfSignals * signalMultiplier, finalTime);

            var sampleBuffer = BufferPool.Default.GetBuffer(paddedSamples, Unit.None);
            sampleBuffer.Traits.Add(new NamedValueTrait("Largest Sample Size", numberOfSignals * signalMultiplier));
            var finalWaveform = FromSampleBuffer(sampleBuffer, times, dataType, numberOfSignals * signalMultiplier, dataRate);
            if (isCfxp)
            {
                // Only complex data gets Re/Im names; all other types keep the index names.
                finalWaveform.ExtendedProperties["NI_LineNames"] = SamplingProbeWaveform.GenerateSignalNamesForCfxpData(numberOfSignals);
            }
            if (samples.Length != 0)
            {
                finalWaveform.PlotInfo.FirstSample = samples[0];
                finalWaveform.PlotInfo.LastSample = samples[samples.Length - 1];
            }
            return finalWaveform;
        }

        /// <summary>
        /// Factory class to create a SamplingProbeWaveform from an array of bool.
        /// </summary>
        public static SamplingProbeWaveform FromArray(bool[] samples, double[] times, ValriTor dataType, double finalTime, double? dataRate)
        {
            // A single-signal waveform with one state per bool: true becomes ForceUp and false
            // becomes ForceDown.
            var digitalWaveform = new DigitalWaveform(samples.Length, 1);
            var digitalStateCollection = digitalWaveform.Signals[0].States;
            for (int i = 0; i < samples.Length; ++i)
            {
                digitalStateCollection[i] = samples[i] ? DigitalState.ForceUp : DigitalState.ForceDown;
            }

            // pad the waveform if necessary
            PadWaveformData(ref digitalWaveform, ref times, 1, finalTime);

            SamplingProbeWaveform finalWaveform;
            var sampleBuffer = digitalWaveform.GetBuffer(false);
            // A bool waveform always has exactly one signal.
            sampleBuffer.Traits.Add(new NamedValueTrait("Largest Sample Size", 1));
            finalWaveform = FromSampleBuffer(sampleBuffer, times, dataType, 1, dataRate);
            if (samples.Length != 0)
            {
                finalWaveform.PlotInfo.FirstSample = samples[0];
                finalWaveform.PlotInfo.LastSample = samples[samples.Length - 1];
            }
            return finalWaveform;
        }

        /// <summary>
        /// Consecutive times are half a base period apart. For example, frequency 10 with initial
        /// time 1 gives 1.0, 1.05, 1.1 and so on.
        /// </summary>
        internal static double[] CreateTimeArray(int sampleCount, double baseFrequency, double initialTime)
        {
            double dt = 1 / (2 * baseFrequency);
            var times = new double[sampleCount];
            for (int i = 0; i < times.Length; ++i)
                times[i] = initialTime + (i * dt);

            return times;
        }

        /// <summary>
        /// Factory class to create a SamplingProbeWaveform from a composite data.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0",
                         Justification = "SCT code was translated to C#. Actual value of the argument of the function is verified by the code.")]
        public static SamplingProbeWaveform FromCompositeDataAsByteArray(byte[,] samples, double[] times, ValriTor dataType,
            double finalTime, double? dataRate)
        {
            // The first dimension is the byte offset within one flattened value and the second is
            // the row, so each column is one sample's raw bytes.
            int numOfSignals = samples.GetLength(0);
            var samplesConverter = new ByteArrayToDigitalSampleConverter();
            // One sample row is produced for each column of the matrix.
            int numOfRows = samples.GetLength(1);
            var allSamples = new DigitalSample[numOfRows];
            for (int i = 0; i < numOfRows; i++)
            {
                // frequent alloc/free is bad, but it might be even worse to special-case the allocation outside the loop
                var dataPoint = new byte[numOfSignals];
                for (int j = 0; j < numOfSignals; ++j)
                {
                    // Gathers one column of bytes so the converter can read the value's fields in
                    // order.
                    dataPoint[j] = samples[j, i];
                }
                // The same converter is reused, and Convert resets its read position for each row.
                var converted = samplesConverter.Convert(dataType, dataPoint);
                allSamples[i] = converted;
            }

            // The signal count is taken from the first converted sample, so every row is expected
            // to flatten to the same width. Without rows it comes from the data type.
            int numberOfSignals = numOfRows > 0 ? allSamples[0].ToArray().Length : GetSizeOfDataTypeInBits(dataType);

            // pad the waveform if necessary
            PadWaveformData(ref allSamples, ref times, numberOfSignals, finalTime);

            // unpack the data into the waveform
            var sampleBuffer = BufferPool.Default.GetBuffer(allSamples, Unit.None);
            // The converted width is stored, so SignalCount matches the flattened row width.
            sampleBuffer.Traits.Add(new NamedValueTrait("Largest Sample Size", numberOfSignals));
            var finalWaveform = FromSampleBuffer(sampleBuffer, times, dataType, numberOfSignals, dataRate);
            if (dataType.IsCluster())
            {
                // Cluster and array data get per-field or per-element bit names; any other type
                // keeps the plain index names.
                finalWaveform.ExtendedProperties["NI_LineNames"] = SamplingProbeWaveform.GenerateSignalNamesForClusterData(dataType);
            }
            else if (dataType.IsArray())
            {
                finalWaveform.ExtendedProperties["NI_LineNames"] = SamplingProbeWaveform.GenerateSignalNamesForArrayData(dataType);
            }
            // PlotInfo keeps the raw bytes of the first and last columns, not the converted
            // states.
            if (numOfRows > 0)
            {
                // Sized by the byte count of one value, not by the number of converted signals.
                byte[] firstSamples = new byte[numOfSignals];
                byte[] lastSamples = new byte[numOfSignals];
                for (int i = 0; i < numOfSignals; ++i)
                {
                    firstSamples[i] = samples[i, 0];
                    lastSamples[i] = samples[i, numOfRows - 1];
                }
                finalWaveform.PlotInfo.FirstSample = firstSamples;
                finalWaveform.PlotInfo.LastSample = lastSamples;
            }
            return finalWaveform;
        }

        /// <summary>
        /// Bit i of the value becomes state i, so the least significant bit comes first. For
        /// example, 5 with 4 bits gives [up, down, up, down].
        /// </summary>
        private static DigitalSample IntegerToDigitalSample(Int64 sample, int bitCount)
        {
            var states = new DigitalState[bitCount];
            for (int i = 0; i < bitCount; ++i)
            {
                states[i] = (sample & ((Int64)1 << i)) != 0L ? DigitalState.ForceUp : DigitalState.ForceDown;
            }
            return new DigitalSample(states);
        }

        /// <summary>
        /// The same layout as the signed version, for values already in unsigned form.
        /// </summary>
        private static DigitalSample UnsignedToDigitalSample(UInt64 sample, int bitCount)
        {
            var states = new DigitalState[bitCount];
            for (int i = 0; i < bitCount; ++i)
            {
                states[i] = (sample & ((UInt64)1 << i)) != 0L ? DigitalState.ForceUp : DigitalState.ForceDown;
            }
            return new DigitalSample(states);
        }

        /// <summary>
        /// States 0 to bitCount - 1 hold the real bits and states bitCount and up hold the
        /// imaginary bits, each least significant first.
        /// </summary>
        private static DigitalSample ComplexToDigitalSample(Number real, Number imaginary, ValriTor realFixedPointDataType, int bitCount)
        {
            UInt64 realNativeRepresentation = FixedPoint.GetNativeRepresentation(real, realFixedPointDataType);
            UInt64 imaginaryNativeRepresentation = FixedPoint.GetNativeRepresentation(imaginary, realFixedPointDataType);
            var states = new DigitalState[bitCount * 2];
            for (int i = 0; i < bitCount; i++)
            {
                UInt64 bit = (UInt64)1 << i;
                states[i] = (bit & realNativeRepresentation) == 0UL ? DigitalState.ForceDown : DigitalState.ForceUp;
                states[bitCount + i] = (bit & imaginaryNativeRepresentation) == 0UL ? DigitalState.ForceDown : DigitalState.ForceUp;
            }
            return new DigitalSample(states);
        }

        /// <summary>
        /// Retypes an object array according to the runtime type of its first element. An empty
        /// array or an unlisted type gives null, which the caller turns into an empty waveform.
        /// </summary>
        private static object UnboxElements(object[] samples)
        {
            object returnedElements = null;
            // Only the first element is inspected, so every element must have the same type for
            // the casts below to succeed.
            var itemType = samples.IsEmpty() ? null : samples[0].GetType();
            if (itemType == typeof(bool))
            {
                returnedElements = Array.ConvertAll(samples, item => (bool)item);
            }
            else if (itemType == typeof(sbyte))
            {
                returnedElements = Array.ConvertAll(samples, item => (sbyte)item);
            }
            else if (itemType == typeof(byte))
            {
                returnedElements = Array.ConvertAll(samples, item => (byte)item);
            }
            else if (itemType == typeof(short))
            {
                returnedElements = Array.ConvertAll(samples, item => (short)item);
            }
            else if (itemType == typeof(ushort))
            {
                returnedElements = Array.ConvertAll(samples, item => (ushort)item);
            }
            else if (itemType == typeof(int))
            {
                returnedElements = Array.ConvertAll(samples, item => (int)item);
            }
            else if (itemType == typeof(uint))
            {
                returnedElements = Array.ConvertAll(samples, item => (uint)item);
            }
            else if (itemType == typeof(long))
            {
                returnedElements = Array.ConvertAll(samples, item => (long)item);
            }
            else if (itemType == typeof(ulong))
            {
                returnedElements = Array.ConvertAll(samples, item => (ulong)item);
            }
            else if (itemType == typeof(Number))
            {
                returnedElements = Array.ConvertAll(samples, item => (Number)item);
            }
            else if (itemType == typeof(ComplexNumber))
            {
                returnedElements = Array.ConvertAll(samples, item => (ComplexNumber)item);
            }
            else if (itemType == typeof(DigitalSample))
            {
                returnedElements = Array.ConvertAll(samples, item => (DigitalSample)item);
            }
            return returnedElements;
        }

        /// <summary>
        /// Create a waveform from any kind of data. May return null if
        /// the dataType is not supported in a waveform.
        /// </summary>
        /// <param name="samples">Samples that define the shape of the wave.</param>
        /// <param name="times">Times of the samples that define the shape of the wave.</param>
        /// <param name="dataType">Type of the samples.</param>
        /// <param name="dataRate">The data rate associated with the samples.</param>
        /// <param name="finalTime">The final time associated with samples.</param>
        /// <returns>The constructed waveform.</returns>
        public static SamplingProbeWaveform FromArray(object samples, object times, ValriTor dataType, double finalTime, double? dataRate)
        {
            SamplingProbeWaveform ret;
            // Times that are not a double array become null, and the padding step then skips that
            // data.
            double[] d = times as double[];
            var samplesType = samples.GetType();
            // Composite types are handled before any element-type test and must arrive as a
            // two-dimensional byte matrix.
            if (dataType.IsCluster() || dataType.IsArray())
            {
                var arr = (byte[,])samples;
                return FromCompositeDataAsByteArray(arr, d, dataType, finalTime, dataRate);
            }

            // Input that is not an array has no element type and falls through to the empty
            // waveform.
            Type elementType = samplesType.IsArray ? samplesType.GetElementType() : null;

            // Boxed elements are unwrapped first so the typed dispatch below can match them.
            if (elementType == typeof(object))
            {
                samples = UnboxElements((object[])samples);
                // A null result from UnboxElements leaves elementType null, which leads to the
                // empty waveform.
                elementType = samples?.GetType().GetElementType();
            }

            if (elementType == typeof(bool))
            {
                ret = FromArray((bool[])samples, d, dataType, finalTime, dataRate);
            }
            else if (elementType == typeof(byte))
            {
                ret = FromArray<byte>((byte[])samples, d, dataType, finalTime, dataRate);
            }
            else if (elementType == typeof(sbyte))
            {
                ret = FromArray<sbyte>((sbyte[])samples, d, dataType, finalTime, dataRate);
            }
            else if (elementType == typeof(short))
            {
                ret = FromArray<short>((short[])samples, d, dataType, finalTime, dataRate);
            }
            else if (elementType == typeof(ushort))
            {
                ret = FromArray<ushort>((ushort[])samples, d, dataType, finalTime, dataRate);
            }
            else if (elementType == typeof(int))
            {
                ret = FromArray<int>((int[])samples, d, dataType, finalTime, dataRate);
            }
            else if (elementType == typeof(uint))
            {
                ret = FromArray<uint>((uint[])samples, d, dataType, finalTime, dataRate);
            }
            else if (elementType == typeof(long))
            {
                ret = FromArray<long>((long[])samples, d, dataType, finalTime, dataRate);
            }
            else if (elementType == typeof(ulong))
            {
                ret = FromArray<ulong>((ulong[])samples, d, dataType, finalTime, dataRate);
            }
            else if (elementType == typeof(Number))
            {
                ret = FromArray((Number[])samples, d, dataType, finalTime, dataRate);
            }
            else if (elementType == typeof(ComplexNumber))
            {
                ret = FromArray((ComplexNumber[])samples, d, dataType, finalTime, dataRate);
            }
            else if (elementType == typeof(DigitalSample))
            {
                ret = FromArray((DigitalSample[])samples, d, dataType, finalTime, dataRate);
            }
            else
            {
                // The constructor replaces both null buffers with empty ones and sets no line
                // names or trait.
                ret = new SamplingProbeWaveform(null, null, dataType, dataRate);
            }
            return ret;
        }

        /// <summary>
        /// Walks a data type and reads the matching bytes from one row in sequence. Each visit
        /// stores its bits in _result and advances _sourceDataIndex, so nested fields read
        /// consecutive bytes.
        /// </summary>
        sealed class ByteArrayToDigitalSampleConverter : BaseValriTorWalker
        {
            DigitalSample _result;
            byte[] _sourceData;
            int _sourceDataIndex;

            /// <summary>
            /// The read position and the result are reset for each row, so one instance can convert
            /// row after row.
            /// </summary>
            public DigitalSample Convert(ValriTor sourceType, byte[] sourceData)
            {
                _sourceDataIndex = 0;
                _sourceData = sourceData;
                // If the type matches no visit method, this empty sample is what gets returned.
                _result = new DigitalSample();
                return ConvertCore(sourceType);
            }

            /// <summary>
            /// Recursive calls share the read position. The result is returned right after the
            /// dispatch, before a sibling visit overwrites it.
            /// </summary>
            DigitalSample ConvertCore(ValriTor sourceType)
            {
                DispatchToType(new VisitedValriTor(sourceType));
                return _result;
            }

            /// <summary>
            /// Only clusters are expanded here; any other composite leaves _result unchanged.
            /// </summary>
            public override void VisitComposite(VisitedValriTor type)
            {
                if (type.VisitedType.IsCluster())
                {
                    VisitCluster(type);
                }
            }

            public override void VisitBoolean(VisitedValriTor type)
            {
                var result = new DigitalState[1];
                // Only a byte equal to 1 counts as ForceUp; every other value, including 2,
                // becomes ForceDown.
                result[0] = _sourceData[_sourceDataIndex] == 1 ? DigitalState.ForceUp : DigitalState.ForceDown;
                _result = new DigitalSample(result);
                _sourceDataIndex++;
            }

            public override void VisitInt8(VisitedValriTor type)
            {
                // The byte is promoted as unsigned, but with 8 bits the states are the same as for
                // the signed value.
                _result = IntegerToDigitalSample(_sourceData[_sourceDataIndex], 8);
                _sourceDataIndex++;
            }

            public override void VisitUInt8(VisitedValriTor type)
            {
                _result = UnsignedToDigitalSample(_sourceData[_sourceDataIndex], 8);
                _sourceDataIndex++;
            }

            public override void VisitInt16(VisitedValriTor type)
            {
                // BitConverter reads in the machine's byte order.
                _result = IntegerToDigitalSample(BitConverter.ToInt16(_sourceData, _sourceDataIndex), 16);
                _sourceDataIndex += 2;
            }

            public override void VisitUInt16(VisitedValriTor type)
            {
                _result = UnsignedToDigitalSample(BitConverter.ToUInt16(_sourceData, _sourceDataIndex), 16);
                _sourceDataIndex += 2;
            }

            public override void VisitInt32(VisitedValriTor type)
            {
                _result = IntegerToDigitalSample(BitConverter.ToInt32(_sourceData, _sourceDataIndex), 32);
                _sourceDataIndex += 4;
            }

            public override void VisitUInt32(VisitedValriTor type)
            {
                _result = UnsignedToDigitalSample(BitConverter.ToUInt32(_sourceData, _sourceDataIndex), 32);
                _sourceDataIndex += 4;
            }

            public override void VisitInt64(VisitedValriTor type)
            {
                _result = IntegerToDigitalSample(BitConverter.ToInt64(_sourceData, _sourceDataIndex), 64);
                _sourceDataIndex += 8;
            }

            public override void VisitUInt64(VisitedValriTor type)
            {
                _result = UnsignedToDigitalSample(BitConverter.ToUInt64(_sourceData, _sourceDataIndex), 64);
                _sourceDataIndex += 8;
            }

            /// <summary>
            /// Eight bytes are always consumed, but only as many bits as the type reports become
            /// states.
            /// </summary>
            public override void VisitSignedFixedPoint(VisitedValriTor type)
            {
                // fixed point values are always stored as 8-byte values
                _result = UnsignedToDigitalSample(BitConverter.ToUInt64(_sourceData, _sourceDataIndex), type.VisitedType.GetSizeOfTypeInBits());
                _sourceDataIndex += 8;
            }

            public override void VisitUnsignedFixedPoint(VisitedValriTor type)
            {
                // fixed point values are always stored as 8-byte values
                _result = UnsignedToDigitalSample(BitConverter.ToUInt64(_sourceData, _sourceDataIndex), type.VisitedType.GetSizeOfTypeInBits());
                _sourceDataIndex += 8;
            }

            /// <summary>
            /// The real word sits at the current offset and the imaginary word eight bytes later.
            /// Real states come first, matching ComplexToDigitalSample.
            /// </summary>
            public override void VisitSignedComplexFixedPoint(VisitedValriTor type)
            {
                var realDataType = PFTypes.DemoteComplexToReal(type.VisitedType);
                var bitCount = type.VisitedType.GetSizeOfTypeInBits();
                var imag = BitConverter.ToUInt64(_sourceData, _sourceDataIndex + 8);
                var real = BitConverter.ToUInt64(_sourceData, _sourceDataIndex);
                var convertedReal = UnsignedToDigitalSample(real, bitCount);
                var convertedImag = UnsignedToDigitalSample(imag, bitCount);
                _result = new DigitalSample(convertedReal.Concat(convertedImag).ToList());
                _sourceDataIndex += 16;
            }

            public override void VisitUnsignedComplexFixedPoint(VisitedValriTor type)
            {
                // Signed and unsigned complex values share the same layout.
                VisitSignedComplexFixedPoint(type);
            }

            /// <summary>
            /// Only the first rank size is used. Elements are converted in order and their states
            /// joined, so element 0 takes the lowest state indices.
            /// </summary>
            public override void VisitSizedArray(VisitedValriTor type)
            {
                var elementType = type.VisitedType.GetDereferenceType();
                int rankSize = (int)type.VisitedType.GetRankSizes()[0];
                var convertedElements = new List<DigitalSample>(rankSize);
                for (int i = 0; i < rankSize; ++i)
                    convertedElements.Add(ConvertCore(elementType));

                _result = new DigitalSample(convertedElements.SelectMany(element => element).ToList());
            }

            /// <summary>
            /// Fields are converted in declaration order and their states joined, so bit 0 of the
            /// first field becomes state 0.
            /// </summary>
            private void VisitCluster(VisitedValriTor type)
            {
                // flattens the converted fields of the cluster into one digital sample
                var digitalStates = type.VisitedType.GetFields()
                    .Select(field => field.GetDataType())
                    .Select(dataType => ConvertCore(dataType))
                    .SelectMany(sample => sample)
                    .ToArray();

                _result = new DigitalSample(digitalStates);
            }
        }
    }
}
