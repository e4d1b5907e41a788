/*
 * Moves scope fetch results into NI waveform collections and IVI waveforms. GetOrResizeData
 * prepares a flat sample buffer for a collection, creating the collection when none is given.
 * UpdateWaveformCollection then loads that buffer, per-waveform timing and scaling into the
 * collection and raises a single change notification. The analog and complex overloads follow
 * identical steps, with GetWaveformPrecisionTiming and UpdateScaleMode supplying each waveform's
 * timing and scale from its ScopeWaveformInfo.
 */
namespace NationalInstruments.ModularInstruments.TelveRex.Internal
{
    using System;
    using NationalInstruments;
    using NationalInstruments.Restricted;
    using R = NationalInstruments.Restricted;

    internal static class ScopeWaveformUtility
    {
        /// <summary>
        /// Builds an IVI waveform whose interval is XIncrement cast to decimal, a cast that throws
        /// OverflowException for NaN, infinities or magnitudes beyond decimal's range, and then
        /// puts the samples into it.
        /// </summary>
        internal static Ivi.Driver.Waveform<T> CreateIviWaveform<T>(T[] data, ScopeWaveformInfo waveformInfo) where T : struct
        {
            Ivi.Driver.Waveform<T> waveform = new Ivi.Driver.Waveform<T>(new Ivi.Driver.PrecisionTimeSpan((decimal)waveformInfo.XIncrement));
            waveform.PutElements(data);
            return waveform;
        }

        /// <summary>
        /// The buffer holds waveformCount times sampleCount elements. The existing buffer is reused
        /// only when its length already matches: 4 waveforms of 500 samples reuse a 2000-element
        /// buffer, while a 1000-element one is replaced by a new array that is not attached to the
        /// collection until UpdateWaveformCollection loads it. The ref parameter hands a newly
        /// created collection back to a caller that passed null.
        /// </summary>
        internal static void GetOrResizeData<T>(ref AnalogWaveformCollection<T> waveformCollection, int waveformCount, int sampleCount, out T[] data) 
        {
            if(waveformCollection == null)
            {
                waveformCollection = new AnalogWaveformCollection<T>();
            }

            IAnalogWaveformCollectionService<T> waveformService = waveformCollection.GetService<IAnalogWaveformCollectionService<T>>();
            data = waveformService.GetData();
            if (data.Length != waveformCount * sampleCount)
            {
                data = new T[waveformCount * sampleCount];
            }
        }

        internal static void GetOrResizeData<T>(ref ComplexWaveformCollection<T> waveformCollection, int waveformCount, int sampleCount, out T[] data)
        {
            if (waveformCollection == null)
            {
                waveformCollection = new ComplexWaveformCollection<T>();
            }
            
            IComplexWaveformCollectionService<T> waveformService = waveformCollection.GetService<IComplexWaveformCollectionService<T>>();
            data = waveformService.GetData();
            if (data.Length != waveformCount * sampleCount)
            {
                data = new T[waveformCount * sampleCount];
            }
        }

        /// <summary>
        /// Expects data from GetOrResizeData for the same counts, and expects waveformInfo to have
        /// at least waveformCount entries because the loop indexes it up to waveformCount.
        /// </summary>
        internal static void UpdateWaveformCollection<T>(AnalogWaveformCollection<T> waveformCollection, ScopeWaveformInfo[] waveformInfo, T[] data, int sampleCount, int channelCount, int waveformCount, int recordCount)
        {
            IAnalogWaveformCollectionService<T> waveformService = waveformCollection.GetService<IAnalogWaveformCollectionService<T>>();
            // A nonzero sampleCount marks the samples as changed even when the shape is unchanged
            // and the buffer was filled in place. With zero samples nothing is reported unless the
            // shape or timing differs.
            WaveformChangeType changeType = sampleCount != 0 ? WaveformChangeType.SampleCount : WaveformChangeType.None;
            // Data is reloaded only when channels, records, waveform count or total length differ;
            // when all match, GetOrResizeData returned the collection's own buffer.
            if (waveformCollection.Channels != channelCount || waveformCollection.Records != recordCount || waveformCollection.Count != waveformCount || waveformService.GetData().Length != waveformCount * sampleCount)
            {    
                waveformService.LoadDataNoChangedEvent(data, channelCount, recordCount, sampleCount);
                changeType |= WaveformChangeType.SampleCount;
            }

            PrecisionWaveformTiming[] precisionTimings = new PrecisionWaveformTiming[waveformInfo.Length];
            // Timing is flagged if any single waveform's interval differs from the new one; scale
            // mode is set on every waveform regardless.
            for (int i = 0; i < waveformCount; ++i)
            {
                precisionTimings[i] = GetWaveformPrecisionTiming(waveformInfo[i]);
                if (!(waveformCollection[i].PrecisionTiming.Equals(precisionTimings[i])))
                {
                    changeType |= WaveformChangeType.Timing;
                }
                UpdateScaleMode(waveformCollection[i], waveformInfo[i]);
            }

            if (changeType.HasFlag(WaveformChangeType.Timing))
            {
                waveformService.SetTimingNoChangedEvent(precisionTimings);
            }

            // Data and timing are written with the NoChangedEvent setters, and OnChanged is called
            // once, last, with the combined flags, so listeners see both updates together.
            if (changeType != WaveformChangeType.None)
            {
                waveformService.OnChanged(changeType);
            }
        }

        /// <summary>
        /// Same steps as the analog overload, applied through the complex waveform service.
        /// </summary>
        internal static void UpdateWaveformCollection<T>(ComplexWaveformCollection<T> waveformCollection, ScopeWaveformInfo[] waveformInfo, T[] data, int sampleCount, int channelCount, int waveformCount, int recordCount)
        {
            IComplexWaveformCollectionService<T> waveformService = waveformCollection.GetService<IComplexWaveformCollectionService<T>>();
            WaveformChangeType changeType = sampleCount != 0 ? WaveformChangeType.SampleCount : WaveformChangeType.None;
            if (waveformCollection.Channels != channelCount || waveformCollection.Records != recordCount || waveformCollection.Count != waveformCount || waveformService.GetData().Length != waveformCount * sampleCount)
            {
                waveformService.LoadDataNoChangedEvent(data, channelCount, recordCount, sampleCount);
                changeType |= WaveformChangeType.SampleCount;
            }

            PrecisionWaveformTiming[] precisionTimings = new PrecisionWaveformTiming[waveformInfo.Length];
            for (int i = 0; i < waveformCount; ++i)
            {
                precisionTimings[i] = GetWaveformPrecisionTiming(waveformInfo[i]);
                if (!(waveformCollection[i].PrecisionTiming.Equals(precisionTimings[i])))
                {
                    changeType |= WaveformChangeType.Timing;
                }
                UpdateScaleMode(waveformCollection[i], waveformInfo[i]);
            }

            if (changeType.HasFlag(WaveformChangeType.Timing))
            {
                waveformService.SetTimingNoChangedEvent(precisionTimings);
            }

            if (changeType != WaveformChangeType.None)
            {
                waveformService.OnChanged(changeType);
            }
        }

        internal static void UpdateScaleMode<T>(AnalogWaveform<T> analogWaveform, ScopeWaveformInfo waveformInfo)
        {
            // The comparison is exact: only gain 1.0 with offset 0.0 clears scaling, and gain 1.0
            // with offset 0.001 still gets a linear mode.
            if (waveformInfo.Gain == 1.0 && waveformInfo.Offset == 0.0)
            {
                analogWaveform.ScaleMode = WaveformScaleMode.None;
            }
            else
            {
                analogWaveform.ScaleMode = WaveformScaleMode.CreateLinearMode(waveformInfo.Gain, waveformInfo.Offset);
            }
        }

        internal static void UpdateScaleMode<T>(ComplexWaveform<T> complexWaveform, ScopeWaveformInfo waveformInfo)
        {
            if (waveformInfo.Gain == 1.0 && waveformInfo.Offset == 0.0)
            {
                complexWaveform.ScaleMode = ComplexWaveformScaleMode.None;
            }
            else
            {
                complexWaveform.ScaleMode = ComplexWaveformScaleMode.CreateLinearMode(waveformInfo.Gain, waveformInfo.Offset);
            }
        }

        internal static PrecisionWaveformTiming GetWaveformPrecisionTiming(ScopeWaveformInfo waveformInfo)
        {
            // Only the increment is given, as seconds, so the timing carries a regular interval
            // and no start time.
            return PrecisionWaveformTiming.CreateWithRegularInterval(PrecisionTimeSpan.FromSeconds(waveformInfo.XIncrement));
        }
    }
}
