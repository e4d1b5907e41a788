using System;
using NationalInstruments.Restricted;

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Written new: the sample append the value unflattener calls on 356's analog waveform, through the waveform's
    /// own sample storage service.
    /// </summary>
    internal static class AnalogWaveformExtensions
    {
        /// <summary>Appends the samples after the waveform's present ones.</summary>
        public static void Append<T>(this AnalogWaveform<T> waveform, T[] data)
        {
            var storage = (IAnalogWaveformService2<T>)((IServiceProvider)waveform).GetService(typeof(IAnalogWaveformService2<T>));
            var present = storage.GetBuffer();
            var samples = new T[present.Count + data.Length];
            Array.Copy(present.Array ?? new T[0], present.Offset, samples, 0, present.Count);
            Array.Copy(data, 0, samples, present.Count, data.Length);
            storage.LoadData(samples);
        }
    }
}
