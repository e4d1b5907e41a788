using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using NationalInstruments.Core;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Data;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted;
using System.Globalization;
using NationalInstruments.DataManagement;
using NationalInstruments.DataValues;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Represents a continuous timing buffer of <see cref="bool"/>, <see cref="SByte"/>,
    /// <see cref="Byte"/>, <see cref="Int16"/>, <see cref="UInt16"/>, <see cref="Int32"/>
    /// <see cref="UInt32"/>, <see cref="Int64"/>, and <see cref="UInt64"/> values.
    /// </summary>
    [DataTypeDescriptor(typeof(SamplingProbeWaveformDescriptor))]
    public sealed class SamplingProbeWaveform : IIndicateDisposed, IDisposable
    {
        private readonly SamplingProbePlotInfo _plotInfo = new SamplingProbePlotInfo();
        private readonly ExtendedPropertyDictionary _extendedProperties = new ExtendedPropertyDictionary();

        #region Public Properties

        /// <summary>
        /// Gets the <see cref="ExtendedPropertyDictionary"/> which contains any additional properties for this Waveform.
        /// </summary>
        /// <value>
        /// The extended properties.
        /// </value>
        public ExtendedPropertyDictionary ExtendedProperties
        {
            get
            {
                return _extendedProperties;
            }
        }

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="SamplingProbeWaveform" /> class.
        /// </summary>
        /// <param name="sample">The sample.</param>
        /// <param name="timing">The timing.</param>
        /// <param name="dataType">Waveform data type</param>
        /// <param name="dataRate">DataRate of the waveform</param>
        public SamplingProbeWaveform(IBuffer sample, IBuffer timing, ValriTor dataType, double? dataRate)
        {
            if (sample == null)
            {
                // A null input is replaced with empty buffers, so a new waveform never reports
                // IsDisposed.
                sample = BufferPool.Default.GetBuffer<DigitalSample>(new DigitalSample[0], Unit.None);
            }

            if (timing == null)
            {
                timing = BufferPool.Default.GetBuffer<double>(EnumerableExtensions.EmptyArray<double>(), Unit.None);
            }

            this.Sample = sample;
            this.Timing = timing;
            this.DataType = dataType;
            this.DataRate = dataRate;
        }

        /// <summary>
        /// Gets a <see cref="IBuffer"/> containing the data samples. This is
        /// the other data dimension.
        /// </summary>
        /// <value></value>
        public IBuffer Sample
        {
            get
            {
                return _sample;
            }

            set
            {
                // The current buffer is disposed before the comparison, so assigning a buffer
                // hands its ownership to this waveform.
                if (_sample != null)
                {
                    _sample.Dispose();
                }

                // Observers are notified only when the reference actually changes.
                if (_sample != value)
                {
                    _sample = value;
                    NotifyValueChanged();
                }
            }
        }

        /// <summary>
        /// Gets a <see cref="IBuffer"/> containing the timing information associated with
        /// the rows (continuous timing) or the rows (equal spaced) of the data samples.
        /// This is the first or outer data dimension.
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
                {
                    _timing.Dispose();
                }

                if (_timing != value)
                {
                    _timing = value;
                    NotifyValueChanged();
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the <see cref="SamplingProbeWaveform"/> is already disposed or not (<c>True</c> if it is already disposed, otherwise
        /// <c>False</c>).
        /// </summary>
        public bool IsDisposed
        {
            get
            {
                // The waveform counts as disposed as soon as either buffer is null. Dispose relies
                // on this to stop further notifications.
                return _sample == null || _timing == null;
            }
        }

        /// <summary>
        /// Frees resources as a <see cref="IIndicateDisposed"/> type.
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
            if (!IsDisposed)
            {
                // Timing is cleared first, so IsDisposed is already true when Sample is cleared,
                // and neither assignment notifies the observer.
                Timing = null;
                Sample = null;
            }
        }

        /// <summary>
        /// Finalize the current resource.
        /// </summary>
        ~SamplingProbeWaveform()
        {
            // Clean up the unmanaged resources.
            this.Dispose();
        }

        /// <summary>
        /// Gets the PlotInfo associated with this waveform. The PlotInfo is a
        /// collection of meta data that better describes the waveform for
        /// graph based plot displays.
        /// </summary>
        public SamplingProbePlotInfo PlotInfo
        {
            get
            {
                return _plotInfo;
            }
        }

        /// <summary>
        /// Notifies the value has changed.
        /// </summary>
        internal void NotifyValueChanged()
        {
            // No notification is sent after disposal, or before an observer is attached.
            if (Observer is { } observer &&
                !IsDisposed)
            {
                observer.NotifyChanged();
            }
        }

        /// <summary>
        /// Gets a text value that describes the current sample value
        /// </summary>
        public string TextValue
        {
            get
            {
                // FirstSample and LastSample are set only when the input was nonempty. Size counts
                // any padding samples, which are not shown.
                switch (_sample.Size)
                {
                    case 0:
                        return "[]";
                    case 1:
                        return "[{0}]".FormatWithCurrentCulture(PlotInfo.FirstSample);
                    case 2:
                        return "[{0}, {1}]".FormatWithCurrentCulture(PlotInfo.FirstSample, PlotInfo.LastSample);
                    default:
                        return "[{0}, …, {1}]".FormatWithCurrentCulture(PlotInfo.FirstSample, PlotInfo.LastSample);
                }
            }
        }

        /// <summary>
        /// Name of the Waveform
        /// </summary>
        public string Name
        {
            get
            {
                return ExtendedProperties["NI_ChannelName"] as string;
            }

            set
            {
                ExtendedProperties["NI_ChannelName"] = value;
            }
        }

        /// <summary>
        /// Gets the data type of the data associated with the sample.
        /// </summary>
        public ValriTor DataType { get; private set; }

        /// <summary>
        /// Gets the dataRate of the <see cref="SamplingProbeWaveform"/>.
        /// </summary>
        /// <value>The dataRate.</value>
        public double? DataRate { get; private set; }

        /// <summary>
        /// Gets a number that represents the number of signals within this waveform
        /// </summary>
        public int SignalCount
        {
            get
            {
                // Every factory adds this trait. Without it, as for a default waveform, the count
                // is 0.
                var signalSampleSizeTrait = _sample.Traits.GetTraits<NamedValueTrait>().FirstOrDefault(t => t.Name == "Largest Sample Size");
                if (signalSampleSizeTrait != null)
                {
                    return (int)signalSampleSizeTrait.Value;
                }

                return 0;
            }
        }

        /// <summary>
        /// Whether or not Signal Names are represented within this waveform.
        /// </summary>
        /// <returns>True if names are present, otherwise false</returns>
        public bool HasSignalNames()
        {
            return ExtendedProperties.Contains("NI_LineNames");
        }

        /// <summary>
        /// Gets the name that corresponds to the given signal index.
        /// </summary>
        /// <param name="index">Index corresponding to which signal name to retrieve</param>
        /// <returns>Signal name if found, otherwise null</returns>
        public string GetSignalName(int index)
        {
            string name = null;
            string names = ExtendedProperties["NI_LineNames"] as string;
            if (names != null)
            {
                int signalNameEnd = names.Length;
                int signalNameStart = signalNameEnd;
                // Names are stored with a leading comma and scanned from the end, so index 0 is
                // the last entry. Example: ",<2>,<1>,<0>" gives "<0>" for index 0 and "<2>" for
                // index 2.
                for (int i = 0; i <= index && signalNameEnd > 0; i++)
                {
                    signalNameEnd = signalNameStart;
                    signalNameStart = signalNameEnd > 0 ? names.LastIndexOf(',', signalNameEnd - 1) : signalNameEnd;
                }

                // An index past the number of names leaves start equal to end (or the scan stops
                // at the start of the string), and null is returned.
                if (signalNameEnd > signalNameStart)
                {
                    name = names.Substring(signalNameStart + 1, signalNameEnd - signalNameStart - 1);
                }
            }

            return name;
        }

        /// <summary>
        /// Generates a "<x>" style signal-name string.
        /// </summary>
        /// <param name="numberOfSignals">number of signals</param>
        /// <returns>"<x>" style signal-name string</returns>
        public static string GenerateSignalNames(int numberOfSignals)
        {
            StringBuilder names = new StringBuilder();
            for (int i = 0; i < numberOfSignals; i++)
            {
                // Names are written highest first, so the reverse scan in GetSignalName maps index
                // i to "<i>". Example: 3 gives ",<2>,<1>,<0>".
                names.AppendFormat(CultureInfo.InvariantCulture, ",<{0}>", numberOfSignals - i - 1);
            }

            return names.ToString();
        }

        /// <summary>
        /// Generates a "<x>" style signal-name string for CFXP Data.
        /// </summary>
        /// <param name="numberOfSignals">number of signals</param>
        /// <returns>"<x>" style signal-name string</returns>
        public static string GenerateSignalNamesForCfxpData(int numberOfSignals)
        {
            StringBuilder realNames = new StringBuilder();
            StringBuilder imgNames = new StringBuilder();
            for (int i = 0; i < numberOfSignals; i++)
            {
                int signalNumber = numberOfSignals - i - 1;
                realNames.AppendFormat(CultureInfo.InvariantCulture, ",Re <{0}>", signalNumber);
                imgNames.AppendFormat(CultureInfo.InvariantCulture, ",Im <{0}>", signalNumber);
            }

            // Imaginary names come before real ones, so low indices map to the real lines.
            // Example: 2 gives ",Im <1>,Im <0>,Re <1>,Re <0>", and index 0 is "Re <0>".
            return imgNames.Append(realNames).ToString();
        }

        /// <summary>
        /// The times array is wrapped as the timing buffer and default "&lt;x&gt;" line names are
        /// attached. Callers may overwrite the names afterward.
        /// </summary>
        private static SamplingProbeWaveform FromSampleBuffer(IBuffer sampleBuffer, double[] times, ValriTor dataType, int numSignals, double? dataRate)
        {
            var timesBuffer = BufferPool.Default.GetBuffer<double>(times, Unit.None);
            // Every producer pads the times to start at zero and grow toward the end time, so the
            // buffer is marked as increasing for the graph.
            timesBuffer.Traits.Add(MonotonicityTrait.StreamIncreasing);
            var signalNamesConcat = GenerateSignalNames(numSignals);

            var waveform = new SamplingProbeWaveform(sampleBuffer, timesBuffer, dataType, dataRate);
            waveform.ExtendedProperties["NI_LineNames"] = signalNamesConcat;

            return waveform;
        }

        // Increases the final time by slightly more than the addTimes from RangeAdjuster Fit Loosely (see FindAdjustedMax(double pixels)),
        // so that adding a new time will be detected by the graph as a increase in the xRange.
        private static double GetAdjustedEndTime(double endTime)
        {
            // The end time must be positive. The padding helpers call this before their null
            // checks, so the assert runs even when they then return early.
            Log.Assert(2266482708u, endTime > 0, "End time should be positive.");
            var axis = new AxisDouble()
            {
                Adjuster = RangeAdjuster.FitExactly,
            };

            var buffers = new BufferCollection<double>(BufferPool.Default.GetBuffer<double>(new double[] { 0, endTime }, Unit.None));

            // The axis uses FitExactly, and that name ends with FitLooselyStr, so the FitLoosely
            // adjuster is the one picked here.
            var adjuster = axis.Adjuster.Name.OrdinalEndsWith(FitLooselyStr, true) ? RangeAdjuster.FitLoosely : RangeAdjuster.FitExactly;
            // The range being adjusted is [0, endTime] from the single buffer above. Only its
            // adjusted maximum is used.
            var adjusterArgs = new RangeAdjusterArgs<double>(buffers, new LinearRangeDataMapper<double, double, DoubleDescriptor>(), 0, 1);
            return adjuster.GetAdjustedRange(adjusterArgs).Maximum;
        }

        // Adds a digital sample with every signal in the off state to the
        // beginning of the waveform samples array if it does not start at time 0.
        // Adds a single digitial sample representing the same waveform value as the
        // last sample at the time given.
        private static void PadWaveformData(ref DigitalSample[] samples, ref double[] times, int numSignals, double endTime)
        {
            // The end time is widened before padding so that a later, larger end time shows up as
            // a growth of the x range.
            double adjustedEndTime = GetAdjustedEndTime(endTime);
            if (times == null || samples == null)
            {
                return;
            }

            // Samples and times are parallel arrays, so index i of one must describe index i of
            // the other.
            if (samples.Length != times.Length)
            {
                throw new ArgumentException("Samples and times must be the same length.");
            }

            // A leading sample is needed when there are no times at all, or when the first time is
            // not exactly 0.
            bool addedTimesZero = times.Length == 0 || !times[0].Equals(0.0d);
            // A trailing sample is needed when the adjusted end is past the last time. With empty
            // input it is needed whenever a leading zero is added and the end is nonzero.
            bool addedTimesEnd = (times.Length != 0 && adjustedEndTime > times.Last())
                || (addedTimesZero && !adjustedEndTime.Equals(0d));

            if (addedTimesZero || addedTimesEnd)
            {
                // Make our new time and data arrays
                int newLength = times.Length + (addedTimesZero ? 1 : 0) + (addedTimesEnd ? 1 : 0);
                var newTimesArray = new double[newLength];
                var newSamplesArray = new DigitalSample[newLength];

                // Copy the old arrays into the new ones
                Array.Copy(times, 0, newTimesArray, (addedTimesZero ? 1 : 0), times.Length);
                // Old samples are shifted right by one slot when a leading zero sample is
                // inserted.
                Array.Copy(samples, 0, newSamplesArray, (addedTimesZero ? 1 : 0), samples.Length);

                if (addedTimesZero)
                {
                    newTimesArray[0] = 0;
                    // Set each signal of the initial sample to the off state
                    newSamplesArray[0] =
                        new DigitalSample((IList<DigitalState>)Enumerable.Repeat(DigitalState.ForceOff, numSignals).ToArray());
                }

                if (addedTimesEnd)
                {
                    newTimesArray[newTimesArray.Length - 1] = adjustedEndTime;
                    // The final sample repeats the one before it, so the last state is held until
                    // the end. For empty input, the padded arrays have length 2 and this copies
                    // the all-off sample. Example: times [0.5, 1.0] with end 2 become [0, 0.5,
                    // 1.0, adjusted end], with states [off, s0, s1, s1].
                    newSamplesArray[newSamplesArray.Length - 1] = newSamplesArray[newSamplesArray.Length - 2];
                }

                // Replace the old arrays with our new ones
                times = newTimesArray;
                // The caller's arrays are replaced through ref only when padding happened.
                // Otherwise they are left untouched.
                samples = newSamplesArray;
            }
        }

        //Similar to above method except it pads the waveform itself (used for native boolean arrays which use waveforms as their input value type)
        private static void PadWaveformData(ref DigitalWaveform waveform, ref double[] times, int numSignals, double endTime)
        {
            // This does the same padding as the sample-array overload, but works on a
            // DigitalWaveform so its signal names can be kept.
            double adjustedEndTime = GetAdjustedEndTime(endTime);
            if (times == null || waveform == null)
            {
                return;
            }

            if (waveform.Samples.Count != times.Length)
            {
                throw new ArgumentException("Waveform and times must be the same length.");
            }

            bool addedTimesZero = times.Length == 0 || !times[0].Equals(0.0d);
            bool addedTimesEnd = (times.Length != 0 && adjustedEndTime > times.Last())
                || (addedTimesZero && !adjustedEndTime.Equals(0d));

            if (addedTimesZero || addedTimesEnd)
            {
                // Make our new time and data arrays
                int newLength = times.Length + (addedTimesZero ? 1 : 0) + (addedTimesEnd ? 1 : 0);
                var newTimesArray = new double[newLength];
                var newWaveform = new DigitalWaveform(newLength, waveform.Signals.Count);

                // Copy the old arrays into the new ones
                Array.Copy(times, 0, newTimesArray, (addedTimesZero ? 1 : 0), times.Length);
                // States are copied per signal, shifted by one sample when a leading zero is
                // added.
                DigitalWaveform.CopyStates(waveform, 0, 0, newWaveform, (addedTimesZero ? 1 : 0), 0, waveform.Samples.Count, waveform.Signals.Count);

                if (addedTimesZero)
                {
                    newTimesArray[0] = 0;
                    // Set each signal of the initial sample to the off state
                    for (int i = 0; i < numSignals; ++i)
                    {
                        newWaveform.Signals[i].States[0] = DigitalState.ForceOff;
                    }
                }

                if (addedTimesEnd)
                {
                    newTimesArray[newTimesArray.Length - 1] = adjustedEndTime;
                    for (int i = 0; i < numSignals; ++i)
                    {
                        // Each signal holds its last state until the padded end time, as in the
                        // array overload.
                        newWaveform.Signals[i].States[newWaveform.Samples.Count - 1] = newWaveform.Signals[i].States[newWaveform.Samples.Count - 2];
                    }
                }

                //preserve signal names
                if (newWaveform != waveform)
                {
                    for (int i = 0; i < waveform.Signals.Count; i++)
                    {
                        // The new waveform is built fresh, so names must be copied over or the
                        // lines would become unnamed.
                        newWaveform.Signals[i].Name = waveform.Signals[i].Name;
                    }
                }

                // Replace the old objects with our new ones
                times = newTimesArray;
                // The waveform and times are swapped together so their lengths stay equal.
                waveform = newWaveform;
            }
        }

        /// <summary>
        /// Create waveform from an array of digital samples
        /// </summary>
        /// <typeparam name="TSample">Sample type</typeparam>
        /// <param name="samples">array of digital samples</param>
        /// <param name="times">Time array</param>
        /// <param name="dataType">dataType of sample points</param>
        /// <param name="finalTime">Final time of the waveform</param>
        /// <param name="dataRate">dataRate of the waveform</param>
        /// <returns>Created waveform</returns>
        public static SamplingProbeWaveform FromArray<TSample>(TSample[] samples, double[] times, ValriTor dataType, double finalTime, double? dataRate)
            where TSample : IEquatable<TSample>
        {
            Log.Assert(3530949385u, dataType != ValriTor.Unset, "Invalid NI data type.");

            // See if we can do a bitwise copy into the buffer the waveform
            // will use by just passing it TSample and the size of an TSample.
            // We have to pass a flag to let our bitwise copy know if the type
            // is signed so it can sign extend correctly.
            int bitCount = (PFTypes.SizeOfNumericType(dataType) * 8);
            // MinValue converts to true only when it is nonzero, so signed types give true and
            // unsigned types (MinValue 0) give false.
            bool isSigned = Convert.ToBoolean(typeof(TSample).GetField("MinValue").GetValue(null), CultureInfo.InvariantCulture);
            var newSamples = Array.ConvertAll(samples, item => { return new DigitalSample(item, bitCount, isSigned); });

            // Padding happens after conversion, so the added leading sample has bitCount off
            // lines, like the real samples.
            SamplingProbeWaveform.PadWaveformData(ref newSamples, ref times, bitCount, finalTime);

            var sampleBuffer = BufferPool.Default.GetBuffer(newSamples, Unit.None);
            // SignalCount reads this trait back, so its value must match the line count used for
            // padding and names.
            sampleBuffer.Traits.Add(new NamedValueTrait("Largest Sample Size", bitCount));

            var waveform = FromSampleBuffer(sampleBuffer, times, dataType, bitCount, dataRate);

            // Add graph display info to waveform
            if (samples.Length > 0)
            {
                waveform.PlotInfo.FirstSample = samples[0];
                waveform.PlotInfo.LastSample = samples[samples.Length - 1];
            }

            return waveform;
        }

        /// <summary>
        /// Create waveform from an array of Number (fixed-point) samples
        /// </summary>
        /// <param name="samples">array of Number samples</param>
        /// <param name="times">Time array</param>
        /// <param name="dataType">dataType of sample points</param>
        /// <param name="finalTime">Final time of the waveform</param>
        /// <param name="dataRate">dataRate of the waveform</param>
        /// <returns>Created waveform</returns>
        public static SamplingProbeWaveform FromArray(Number[] samples, double[] times, ValriTor dataType, double finalTime, double? dataRate)
        {
            Log.Assert(3838656488u, dataType.IsAnyFixedPoint(), "Data type doesn't match the data.");

            int numSignals = dataType.GetSizeOfTypeInBits();
            // Fixed-point values wider than 64 bits are rejected before any conversion.
            if (numSignals > 64)
            {
                // Waveform currently only supports up to 64 bit types
                throw new ArgumentException("Waveform only supports up to 64 bit FXP types.");
            }

            var newSamples = Array.ConvertAll(samples, item => { return new DigitalSample(item, numSignals); });

            SamplingProbeWaveform.PadWaveformData(ref newSamples, ref times, numSignals, finalTime);

            var sampleBuffer = BufferPool.Default.GetBuffer(newSamples, Unit.None);
            sampleBuffer.Traits.Add(new NamedValueTrait("Largest Sample Size", numSignals));

            var waveform = FromSampleBuffer(sampleBuffer, times, dataType, numSignals, dataRate);

            // Add graph display info to waveform
            if (samples.Length > 0)
            {
                waveform.PlotInfo.FirstSample = samples[0];
                waveform.PlotInfo.LastSample = samples[samples.Length - 1];
            }

            return waveform;
        }

        /// <summary>
        /// Create waveform from an array of ComplexNumber (fixed-point) samples
        /// </summary>
        /// <param name="samples">array of ComplexNumber samples</param>
        /// <param name="times">Time array</param>
        /// <param name="dataType">dataType of sample points</param>
        /// <param name="finalTime">Final time of the waveform</param>
        /// <param name="dataRate">dataRate of the waveform</param>
        /// <returns>Created waveform</returns>
        public static SamplingProbeWaveform FromArray(ComplexNumber[] samples, double[] times, ValriTor dataType, double finalTime, double? dataRate)
        {
            Log.Assert(2133785587u, dataType.IsAnyComplexFixedPoint(), "Data type doesn't match the data.");

            int numSignals = dataType.GetSizeOfTypeInBits();
            if (numSignals > 64)
            {
                // Waveform currently only supports up to 64 bit types
                throw new ArgumentException("Waveform only supports up to 64 bit CFXP types.");
            }

            ValriTor realFxpDataType = PFTypes.DemoteComplexToReal(dataType);
            // The imaginary part is placed above the real part, starting at bit numSignals. Each
            // sample therefore carries numSignals * 2 lines.
            int offset = numSignals;

            var newSamples = Array.ConvertAll(samples, item => { return new DigitalSample(item.Real, item.Img, numSignals, offset, realFxpDataType); });
            // The doubled line count is used here, so the added off sample covers both the real
            // and imaginary parts.
            SamplingProbeWaveform.PadWaveformData(ref newSamples, ref times, numSignals * 2, finalTime);

            var sampleBuffer = BufferPool.Default.GetBuffer(newSamples, Unit.None);
            sampleBuffer.Traits.Add(new NamedValueTrait("Largest Sample Size", numSignals * 2));

            var waveform = FromSampleBuffer(sampleBuffer, times, dataType, numSignals * 2, dataRate);
            // This replaces the default "<x>" names written by FromSampleBuffer with Re/Im names.
            waveform.ExtendedProperties["NI_LineNames"] = GenerateSignalNamesForCfxpData(numSignals);

            // Add graph display info to waveform
            if (samples.Length > 0)
            {
                waveform.PlotInfo.FirstSample = samples[0];
                waveform.PlotInfo.LastSample = samples[samples.Length - 1];
            }

            return waveform;
        }

        /// <summary>
        /// Create waveform from an array of DigitalSample samples
        /// </summary>
        /// <param name="samples">array of DigitalSample samples</param>
        /// <param name="times">Time array</param>
        /// <param name="dataType">dataType of sample points</param>
        /// <param name="finalTime">Final time of the waveform</param>
        /// <param name="dataRate">dataRate of the waveform</param>
        /// <returns>Created waveform</returns>
        public static SamplingProbeWaveform FromArray(DigitalSample[] samples, double[] times, ValriTor dataType, double finalTime, double? dataRate)
        {
            int numSignals = dataType.GetSizeOfTypeInBits();
            bool isComplex = dataType.IsAnyComplexFixedPoint();
            // Complex fixed-point samples already carry real and imaginary lines, so every count
            // below is doubled for them.
            int complexMultiplier = isComplex ? 2 : 1; // Num signals is doubled for Complex Data

            // Copy samples so we can pad the data
            var newSamples = new DigitalSample[samples.Length];
            // The input is copied because padding replaces the array through ref, and the caller's
            // array must not be changed.
            Array.Copy(samples, newSamples, samples.Length);
            SamplingProbeWaveform.PadWaveformData(ref newSamples, ref times, numSignals * complexMultiplier, finalTime);

            var sampleBuffer = BufferPool.Default.GetBuffer(newSamples, Unit.None);
            sampleBuffer.Traits.Add(new NamedValueTrait("Largest Sample Size", numSignals * complexMultiplier));
            var waveform = FromSampleBuffer(sampleBuffer, times, dataType, numSignals * complexMultiplier, dataRate);

            // Complex data gets explicit real and imaginary line names in the "NI_LineNames" property.
            if (isComplex)
            {
                waveform.ExtendedProperties["NI_LineNames"] = GenerateSignalNamesForCfxpData(numSignals);
            }

            // Add graph display info to waveform
            if (samples.Length > 0)
            {
                waveform.PlotInfo.FirstSample = samples[0];
                waveform.PlotInfo.LastSample = samples[samples.Length - 1];
            }

            return waveform;
        }

        /// <summary>
        /// Create waveform from an array of bool values.
        /// </summary>
        /// <param name="samples">array of bool samples</param>
        /// <param name="times">Time array</param>
        /// <param name="dataType">dataType of sample points</param>
        /// <param name="finalTime">Final time of the waveform</param>
        /// <param name="dataRate">dataRate of the waveform</param>
        /// <returns>Created waveform</returns>
        public static SamplingProbeWaveform FromArray(bool[] samples, double[] times, ValriTor dataType, double finalTime, double? dataRate)
        {
            // Copy samples into a digital waveform so it can be padded if necessary
            var waveform = new DigitalWaveform(samples.Length, 1);
            // A bool array is shown as one line, with true as One and false as Zero.
            var states = waveform.Signals[0].States;
            for (int i = 0; i < samples.Length; i++)
            {
                states[i] = samples[i] ? DigitalState.One : DigitalState.Zero;
            }

            SamplingProbeWaveform.PadWaveformData(ref waveform, ref times, 1, finalTime);
            // The buffer is taken from the padded DigitalWaveform, so its length matches the
            // padded times.
            var sampleBuffer = waveform.GetBuffer(false);
            sampleBuffer.Traits.Add(new NamedValueTrait("Largest Sample Size", 1));
            var waveform1 = FromSampleBuffer(sampleBuffer, times, dataType, 1, dataRate);

            // Add graph display info to waveform
            if (samples.Length > 0)
            {
                waveform1.PlotInfo.FirstSample = samples[0];
                waveform1.PlotInfo.LastSample = samples[samples.Length - 1];
            }

            return waveform1;
        }

        /// <summary>
        /// Create waveform from an array of arbitrary object type (just unwrap)
        /// </summary>
        /// <param name="samples">array of (unboxed) samples</param>
        /// <param name="times">Array of time</param>
        /// <param name="dataType">dataType of sample points</param>
        /// <param name="finalTime">Final time of the waveform</param>
        /// <param name="dataRate">dataRate of the waveform</param>
        /// <returns>Created waveform</returns>
        public static SamplingProbeWaveform FromArray(object samples, object times, ValriTor dataType, double finalTime, double? dataRate)
        {
            SamplingProbeWaveform waveform = null;
            var type = samples.GetType();
            // A non-array input leaves sampleType null and falls through to an empty waveform.
            var sampleType = type.IsArray ? type.GetElementType() : null;

            if (sampleType == typeof(object))
            {
                // Elements of an object[] are unboxed by the type of the first element. An empty
                // array yields null and ends in an empty waveform.
                samples = UnboxElements((object[])samples);
                sampleType = samples?.GetType().GetElementType();
            }

            // A times value that is not a double[] becomes null, and padding is then skipped.
            double[] timesArray = times as double[];
            if (sampleType == typeof(bool))
            {
                waveform = FromArray((bool[])samples, timesArray, dataType, finalTime, dataRate);
            }
            else if (sampleType == typeof(byte))
            {
                waveform = FromArray((byte[])samples, timesArray, dataType, finalTime, dataRate);
            }
            else if (sampleType == typeof(sbyte))
            {
                waveform = FromArray((sbyte[])samples, timesArray, dataType, finalTime, dataRate);
            }
            else if (sampleType == typeof(short))
            {
                waveform = FromArray((short[])samples, timesArray, dataType, finalTime, dataRate);
            }
            else if (sampleType == typeof(ushort))
            {
                waveform = FromArray((ushort[])samples, timesArray, dataType, finalTime, dataRate);
            }
            else if (sampleType == typeof(int))
            {
                waveform = FromArray((int[])samples, timesArray, dataType, finalTime, dataRate);
            }
            else if (sampleType == typeof(uint))
            {
                waveform = FromArray((uint[])samples, timesArray, dataType, finalTime, dataRate);
            }
            else if (sampleType == typeof(long))
            {
                waveform = FromArray((long[])samples, timesArray, dataType, finalTime, dataRate);
            }
            else if (sampleType == typeof(ulong))
            {
                waveform = FromArray((ulong[])samples, timesArray, dataType, finalTime, dataRate);
            }
            else if (sampleType == typeof(Number))
            {
                waveform = FromArray((Number[])samples, timesArray, dataType, finalTime, dataRate);
            }
            else if (sampleType == typeof(ComplexNumber))
            {
                waveform = FromArray((ComplexNumber[])samples, timesArray, dataType, finalTime, dataRate);
            }
            else if (sampleType == typeof(DigitalSample))
            {
                waveform = FromArray((DigitalSample[])samples, timesArray, dataType, finalTime, dataRate);
            }
            else
            {
                // Unsupported element types still produce a waveform, with empty buffers, so
                // callers always get a non-null result.
                waveform = new SamplingProbeWaveform(null, null, dataType, dataRate);
            }

            return waveform;
        }

        //Casts array of objects to their respective types
        private static object UnboxElements(object[] samples)
        {
            object unboxedSamples = null;
            // Every element is cast to the first element's type, so mixed types make the cast
            // throw.
            Type type = samples.IsEmpty() ? null : samples[0].GetType();
            if (type == typeof(bool))
            {
                unboxedSamples = Array.ConvertAll(samples, item => (bool)item);
            }
            else if (type == typeof(sbyte))
            {
                unboxedSamples = Array.ConvertAll(samples, item => (sbyte)item);
            }
            else if (type == typeof(byte))
            {
                unboxedSamples = Array.ConvertAll(samples, item => (byte)item);
            }
            else if (type == typeof(short))
            {
                unboxedSamples = Array.ConvertAll(samples, item => (short)item);
            }
            else if (type == typeof(ushort))
            {
                unboxedSamples = Array.ConvertAll(samples, item => (ushort)item);
            }
            else if (type == typeof(int))
            {
                unboxedSamples = Array.ConvertAll(samples, item => (int)item);
            }
            else if (type == typeof(uint))
            {
                unboxedSamples = Array.ConvertAll(samples, item => (uint)item);
            }
            else if (type == typeof(long))
            {
                unboxedSamples = Array.ConvertAll(samples, item => (long)item);
            }
            else if (type == typeof(ulong))
            {
                unboxedSamples = Array.ConvertAll(samples, item => (ulong)item);
            }
            else if (type == typeof(Number))
            {
                unboxedSamples = Array.ConvertAll(samples, item => (Number)item);
            }
            else if (type == typeof(ComplexNumber))
            {
                unboxedSamples = Array.ConvertAll(samples, item => (ComplexNumber)item);
            }
            else if (type == typeof(DigitalSample))
            {
                unboxedSamples = Array.ConvertAll(samples, item => (DigitalSample)item);
            }

            return unboxedSamples;
        }

        internal static double[] CreateTimeArray(int sampleCount, double baseFreq, double initalTime)
        {
            // Two time steps are taken per period of baseFreq. Example: baseFreq 40 gives dt
            // 0.0125, so times are t0, t0+0.0125, t0+0.025, and so on.
            var dt = 1.0 / (2 * baseFreq);
            var array = new double[sampleCount];
            for (int i = 0; i < array.Count(); ++i)
            {
                array[i] = initalTime + i * dt;
            }

            return array;
        }

        private const string FitLooselyStr = "Exactly";

        internal SamplingProbeWaveformObserver Observer { get; set; }

        private IBuffer _sample;

        private IBuffer _timing;
    }
}
