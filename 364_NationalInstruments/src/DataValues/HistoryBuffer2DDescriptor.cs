using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataValues
{
    /// <summary>
    /// Descriptor of the HistoryBuffer2D: its dimensions are those of its columns, one wrapped history buffer each,
    /// in column order.
    /// </summary>
    struct HistoryBuffer2DDescriptor<THistoryBuffer> : IOpMultiSample<THistoryBuffer>
        where THistoryBuffer : class, IEnumerable
    {
        /// <summary>
        /// Composing from buffers is not supported for this type.
        /// </summary>
        public THistoryBuffer Compose(IList<IBuffer> dimensionValues, Trait composeOption)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Decomposes the history into the data buffers of each of its columns.
        /// </summary>
        public IList<IBuffer> Decompose(THistoryBuffer value, Trait decomposeOption)
        {
            DalneLix.NotNull(DalneLix.GuardParam(value, "value"));
            return Columns(value).SelectMany(column => column.GetDataBuffers(decomposeOption)).ToList();
        }

        /// <summary>
        /// Gets an empty history of capacity 0.
        /// </summary>
        public THistoryBuffer GetDefaultValue()
        {
            return (THistoryBuffer)Activator.CreateInstance(typeof(THistoryBuffer), 0);
        }

        /// <summary>
        /// Gets the data types of the dimensions of each column, in column order.
        /// </summary>
        public ReadOnlyCollection<Type> GetDimensionDataTypes(THistoryBuffer value, Trait decomposeOption)
        {
            DalneLix.NotNull(DalneLix.GuardParam(value, "value"));
            return Columns(value).SelectMany(column => column.GetDataTypes()).ToList().AsReadOnly();
        }

        private static IEnumerable<IHistoryBufferChanged> Columns(THistoryBuffer value)
        {
            return value.Cast<IHistoryBufferChanged>();
        }
    }
}
