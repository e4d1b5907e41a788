/*
 * Exposes the samples of an AnalogWaveform as a read-only list of small sample objects, each
 * holding only the waveform and an index. Values and time stamps are read from the waveform on
 * each access, not stored. Count follows the waveform's current SampleCount.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using NationalInstruments.Internal;

namespace NationalInstruments
{
    /// <summary>The samples of an <see cref="AnalogWaveform{TData}"/>, in order.</summary>
    public sealed class AnalogWaveformSampleCollection<TData> : IReadOnlyList<AnalogWaveformSample<TData>>
    {
        private readonly AnalogWaveform<TData> _waveform;

        internal AnalogWaveformSampleCollection(AnalogWaveform<TData> waveform)
        {
            _waveform = waveform;
        }

        public int Count => _waveform.SampleCount;

        public AnalogWaveformSample<TData> this[int sampleIndex]
        {
            get
            {
                if (sampleIndex >= Count || sampleIndex < 0)
                {
                    throw ExceptionBuilder.WaveformSampleOutOfRange("sampleIndex");
                }
                // A new sample object is built on every access, so two reads of the same index
                // give distinct objects that are not reference-equal.
                return new AnalogWaveformSample<TData>(_waveform, sampleIndex);
            }
        }

        public IEnumerator<AnalogWaveformSample<TData>> GetEnumerator()
        {
            // Count is read again on each pass, so the loop's end follows the waveform's sample
            // count at that moment; the indexer still checks each index.
            for (int i = 0; i < Count; ++i)
            {
                yield return this[i];
            }
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>One sample of an <see cref="AnalogWaveform{TData}"/>.</summary>
    public sealed class AnalogWaveformSample<TData>
    {
        internal AnalogWaveformSample(AnalogWaveform<TData> waveform, int sampleIndex)
        {
            Owner = waveform;
            Index = sampleIndex;
        }

        public AnalogWaveform<TData> Owner { get; }

        public int Index { get; }

        /// <summary>
        /// Read from the waveform through GetSample when asked, so the sample holds no copy of its
        /// value.
        /// </summary>
        public TData Value => Owner.GetSample(Index);

        /// <summary>Gets the time stamp of the sample (read by the waveform subset helpers of the data viewers).</summary>
        public DateTime TimeStamp => Owner.PrecisionTiming.GetTimeStamps(Index, 1)[0].ToDateTime();
    }
}
