using System;
using System.Globalization;
using NationalInstruments.Restricted;
using NationalInstruments.Internal;
using NationalInstruments;
using System.Security;

namespace NationalInstruments
{
    /// <summary>Represents a specific sample on a waveform.</summary>
    public sealed class ComplexWaveformSample<TData>
    {
        private readonly ComplexWaveform<TData> _waveform;
        private readonly int _sampleIndex;

        /// <summary>
        /// The sample keeps the waveform and the index rather than the value, so Value always reads
        /// the waveform's current data.
        /// </summary>
        internal ComplexWaveformSample(ComplexWaveform<TData> waveform, int sampleIndex)
        {
            _waveform = waveform;
            _sampleIndex = sampleIndex;
        }

        /// <summary>Gets the waveform that owns this sample.</summary>
        /// <value>
        ///     <para>Type: <see cref="ComplexWaveform{TData}"/></para>
        ///     <para>The waveform that owns this sample.</para>
        /// </value>
        public ComplexWaveform<TData> Owner
        {
            get { return _waveform; }
        }

        /// <summary>Gets or sets the value of the waveform sample.</summary>
        /// <value>
        ///     <para>Type: <typeparamref name="TData"/></para>
        ///     <para>The value of the waveform sample.</para>
        /// </value>
        public TData Value
        {
            get
            {
                return _waveform.ComplexData[_sampleIndex];
            }
            set
            {
                // Assigning an equal value writes nothing and raises no event. Otherwise the event
                // reports only this sample index.
                if (!_waveform.ComplexData[_sampleIndex].Equals(value))
                {
                    _waveform.ComplexData[_sampleIndex] = value;
                    _waveform.OnChanged(new WaveformChangedEventArgs<TData>(_waveform, _sampleIndex));
                }
            }
        }

        /// <summary>Gets a value indicating whether a sample's timestamp value is available.</summary>
        /// <value>
        ///     <para>Type: <see cref="System.Boolean"/></para>
        ///     <para>True if a sample's timestamp value is available, otherwise it is false.</para>
        /// </value>
        public bool HasTimeStamp
        {
            get
            {
                // && binds tighter than ||. The result is true for Regular timing that has a
                // timestamp, and for any Irregular timing.
                return _waveform.PrecisionTiming.HasTimeStamp && _waveform.PrecisionTiming.SampleIntervalMode == WaveformSampleIntervalMode.Regular ||
                    _waveform.PrecisionTiming.SampleIntervalMode == WaveformSampleIntervalMode.Irregular;
            }
        }

        /// <summary>Gets the timestamp for this sample.</summary>
        /// <value>
        ///     <para>Type: <see cref="PrecisionDateTime"/></para>
        ///     <para>The timestamp for this sample.</para>
        /// </value>
        public PrecisionDateTime PrecisionTimeStamp
        {
            get
            {
                // Throws instead of returning a default timestamp when HasTimeStamp is false.
                if (!HasTimeStamp) throw ExceptionBuilder.NoTimeStamp();
                var time = _waveform.PrecisionTiming.GetTimeStamp(_sampleIndex);
                return time;
            }
        }

        /// <summary>Gets the zero-based index of this sample.</summary>
        /// <value>
        ///     <para>Type: <see cref="System.Int32"/></para>
        ///     <para>The zero-based index of this sample.</para>
        /// </value>
        public int Index
        {
            get { return _sampleIndex; }
        }

        /// <summary>Returns a string that represents the current object.</summary>
        /// <returns>
        ///     <para>Type: <see cref="System.String"/></para>
        ///     <para>A string that represents the current object.</para>
        /// </returns>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Method is meant to be instance-sensitive in derived classes.")]
        public override string ToString()
        {
            // Reads Value, so it goes through the waveform's current data just as the getter does.
            return String.Format(CultureInfo.InvariantCulture, "{0}: Index={1}, Value={2}", GetType().GetDisplayName(), Index, Value);
        }
    }
}
