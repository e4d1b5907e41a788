/*
 * Presents a buffer of complex values as a store holding one part per element. Each index read
 * converts the source element through the supplied converter. Size mirrors the source buffer, and
 * the store keeps no samples of its own.
 */
using System;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Primitives;

namespace NationalInstruments.DataManagement.SourceModel
{
    internal sealed class ComplexToPartsBufferStore<ComplexTData, TData> : RawDataStore<TData>
    {
        /// <summary>
        /// Holds the source buffer read on every index access.
        /// </summary>
        private Buffer<ComplexTData> ComplexBuffer { get; }
        private Func<ComplexTData,TData> PartConverter { get; }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="complexBuffer">A buffer of complex data.</param>
        /// <param name="partConverter">Converts a complex value to one of its parts.</param>
        public ComplexToPartsBufferStore(IBuffer complexBuffer, Func<ComplexTData,TData> partConverter)
        {
            // The cast throws if the buffer is not a Buffer of ComplexTData, so callers must
            // choose the type arguments from the buffer's DataType, as ComplexToPartsBufferPool
            // does.
            ComplexBuffer = (Buffer<ComplexTData>)complexBuffer;
            PartConverter = partConverter;
        }

        /// <inheritdoc/>
        public override int Size => ComplexBuffer.Size;
        /// <inheritdoc/>
        public override void AddReference()
        {
        }
        /// <inheritdoc/>
        public override void RemoveReference()
        {
        }
        /// <inheritdoc/>
        public override RawDataStore<TData> Copy()
        {
            // Returns this same instance, because the store holds only references to the source
            // buffer and converter.
            return this;
        }
        /// <inheritdoc/>
        public override TData this[int index]{
            // Converts the element at the requested index on each read; e.g. with a real-part
            // converter, an element 5+7i yields 5.
            get => PartConverter.Invoke(ComplexBuffer[index]);
            set {throw new NotImplementedException();}
        }
        /// <inheritdoc/>
        public override BufferPool BufferPool {get;}
    }
}
