using System;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Primitives;

namespace NationalInstruments.Internal
{
    /// <summary>
    /// A single shared pool. The private constructor keeps Instance as the only instance.
    /// </summary>
    internal sealed class WaveformBufferPool : BufferPool
    {
        /// <summary>
        /// The singleton instance of <see cref="WaveformBufferPool" />
        /// </summary>
        public static readonly WaveformBufferPool Instance = new WaveformBufferPool();
 
        private WaveformBufferPool() { }

        /// <summary>
        /// Create a <see cref="Trait"/> identifying metadata extended properties 
        /// </summary>
        /// <param name="metadata">Trait value</param>
        /// <returns>Trait</returns>
        public static Trait CreateExtendedPropertiesTrait(ExtendedPropertyDictionary metadata)
        {
            // Stores the metadata under the name "Metadata". Code that looks up this trait must
            // use the same name.
            return new NamedValueTrait("Metadata", metadata);
        }

        /// <summary>
        /// Creates a buffer of data
        /// </summary>
        /// <param name="dataStore">Data in the buffer.</param>
        /// <param name="unit">Physical unit this buffer exists within. Can be Unit.None.</param>
        /// <param name="metadata">Extended properties.</param>
        /// <returns>New buffer.</returns>
        public Buffer<TData> CreateWaveformBuffer<TData>(RawDataStore<TData> dataStore, Unit unit, ExtendedPropertyDictionary metadata)
        {
            // Each call adds exactly one metadata trait to a freshly created buffer.
            var buffer = CreateBuffer(dataStore, unit);
            buffer.Traits.Add(CreateExtendedPropertiesTrait(metadata));

            return buffer;   
        }

        /// <summary>
        /// Creates a buffer of data
        /// </summary>
        /// <param name="dataStore">Data in the buffer.</param>
        /// <param name="unit">Physical unit this buffer exists within. Can be Unit.None.</param>
        /// <param name="metadata">Extended properties.</param>
        /// <returns>New buffer.</returns>
        public WritableBuffer<TData> CreateWritableWaveformBuffer<TData>(RawDataStore<TData> dataStore, Unit unit, ExtendedPropertyDictionary metadata)
        {
            // This works the same way as CreateWaveformBuffer, but the buffer is writable.
            var buffer = CreateWritableBuffer(dataStore, unit);
            buffer.Traits.Add(CreateExtendedPropertiesTrait(metadata));

            return buffer;
        }
    }
}
