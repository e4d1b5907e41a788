/*
 * Wraps a read-only collection of buffers as a multi-sample value, with one dimension per buffer.
 * Decompose and Compose both copy the buffers into a new array through GetBuffers, which calls
 * GetReadable on each, and GetDimensionDataTypes reports each buffer's DataType in the same order.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
    [DataTypeDescriptor(typeof(WritableGraphDataSource))]
    internal struct WritableGraphDataSource : IOpMultiSample<WritableGraphDataSource>, IDataTypeDescriptor<WritableGraphDataSource>
    {
        /// <summary>
        /// Null in the default value, which GetDefaultValue returns; the members below read it
        /// without a null check.
        /// </summary>
        private readonly ReadOnlyCollection<IBuffer> _buffers;

        public WritableGraphDataSource(ReadOnlyCollection<IBuffer> buffers)
        {
            _buffers = buffers;
        }

        public override string ToString()
        {
            return "WritableGraphDataSource";
        }

        [SuppressMessage("Microsoft.Design", "CA1024:Use properties where appropriate", Justification = "Implements interface.")]
        public WritableGraphDataSource GetDefaultValue()
        {
            return default(WritableGraphDataSource);
        }

        public ReadOnlyCollection<Type> GetDimensionDataTypes(WritableGraphDataSource value, Trait decomposeOption)
        {
            // One dimension type per buffer, in buffer order.
            var dimensionTypes = new Type[value._buffers.Count];
            for (var i = 0; i < dimensionTypes.Length; i++)
            {
                dimensionTypes[i] = value._buffers[i].DataType;
            }
            return dimensionTypes.ToReadOnlyCollection();
        }

        public IList<IBuffer> Decompose(WritableGraphDataSource value, Trait decomposeOption)
        {
            // Returns a fresh array, so changes to it do not affect the wrapped collection.
            return GetBuffers(value._buffers);
        }

        public WritableGraphDataSource Compose(IList<IBuffer> dimensionValues, Trait composeOption)
        {
            return new WritableGraphDataSource(GetBuffers(dimensionValues).ToReadOnlyCollection());
        }

        private static IBuffer[] GetBuffers(IList<IBuffer> dimensionValues)
        {
            var returnedBuffers = new IBuffer[dimensionValues.Count];
            for (var i = 0; i < returnedBuffers.Length; i++)
            {
                // GetReadable is called on every buffer, so the result holds the buffers' readable
                // forms rather than the inputs themselves.
                returnedBuffers[i] = dimensionValues[i].GetReadable();
            }
            return returnedBuffers;
        }
    }
}
