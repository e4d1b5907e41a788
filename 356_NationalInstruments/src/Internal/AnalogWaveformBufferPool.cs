/*
 * Exposes the BufferPool buffer-creation calls for analog waveform data, forwarding each
 * AnalogData store and its unit unchanged to CreateBuffer for plain buffers or to
 * CreateWritableBuffer for writable ones.
 */
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Primitives;

namespace NationalInstruments.Internal
{
    /// <summary>
    /// Contains functionality for managing <see cref="Buffer{TData}"/> contained within <see cref="AnalogWaveform{T}"/>
    /// </summary>
    internal sealed class AnalogWaveformBufferPool : BufferPool
    {
        internal AnalogWaveformBufferPool()
        { }
        
        public Buffer<TData> CreateWaveformBuffer<TData>(AnalogData<TData> dataStore, Unit unit)
        {
            return CreateBuffer(dataStore, unit);
        }

        public WritableBuffer<TData> CreateWritableWaveformBuffer<TData>(AnalogData<TData> dataStore, Unit unit)
        {
            return CreateWritableBuffer(dataStore, unit);
        }
    }
}
