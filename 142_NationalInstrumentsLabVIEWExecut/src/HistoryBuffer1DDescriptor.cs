/*
 * Describes a one-dimensional history buffer as data with two dimensions, a double sample index
 * and the TData value. Decompose turns a buffer into a pair of pooled buffers in that order.
 * GetDefaultValue builds an empty buffer, and composing a buffer back from its dimensions is not
 * supported.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.Restricted;
using NationalInstruments.LabVIEW.ExecutionFramework.Interfaces;

namespace NationalInstruments.LabVIEW.ExecutionFramework
{
    public partial struct HistoryBuffer1DDescriptor<THistoryBuffer, TData>
        : IOpMultiSample<THistoryBuffer>
        , IDataTypeDescriptor<THistoryBuffer>
        where THistoryBuffer : IHistoryBuffer<TData>
    {
        /// <summary>
        /// This list is shared by every buffer, because the dimension types depend only on TData,
        /// not on the value or the option.
        /// </summary>
        static readonly ReadOnlyCollection<Type> _dimensionDataTypes = new Type[] { typeof(double), typeof(TData) }.ToReadOnlyCollection();

        public THistoryBuffer GetDefaultValue()
        {
            int size = 0;
            // Reflection requires THistoryBuffer to have a public constructor that takes a single
            // int, which here is passed zero.
            return (THistoryBuffer)Activator.CreateInstance(typeof(THistoryBuffer), size);
        }

        public ReadOnlyCollection<Type> GetDimensionDataTypes(THistoryBuffer value, Trait decomposeOption)
        {
            return _dimensionDataTypes;
        }

        public IList<IBuffer> Decompose(THistoryBuffer value, Trait decomposeOption)
        {
            // Each value's index in the history (TotalCount 1000 with 200 held gives 800 to 999), then the values, oldest first.
            var values = value.ToList();
            return new IBuffer[] { BufferPool.Default.GetBuffer(Enumerable.Range(value.TotalCount - values.Count, values.Count).Select(i => (double)i), Unit.None), BufferPool.Default.GetBuffer(values, Unit.None) };
        }

        public THistoryBuffer Compose(IList<IBuffer> dimensionValues, Trait composeOption)
        {
            throw new NotSupportedException();
        }

        public IValueObserver<THistoryBuffer> GetValueObserver(THistoryBuffer value)
        {
            return null;
        }
    }
}
