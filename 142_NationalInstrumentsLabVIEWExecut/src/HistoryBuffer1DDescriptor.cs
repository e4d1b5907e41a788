using System;
using System.Collections.ObjectModel;
using NationalInstruments.Data;
using NationalInstruments.Data.Descriptors;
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
        /// The first dimension is typed double and the second is the data type.
        /// </summary>
        static readonly ReadOnlyCollection<Type> _dimensionDataTypes = new Type[] { typeof(double), typeof(TData) }.ToReadOnlyCollection();

        public THistoryBuffer GetDefaultValue()
        {
            int size = 0;
            // The history buffer type must have a constructor taking one int; the default value is
            // made with size zero.
            return (THistoryBuffer)Activator.CreateInstance(typeof(THistoryBuffer), size);
        }

        public ReadOnlyCollection<Type> GetDimensionDataTypes(THistoryBuffer value, Trait decomposeOption)
        {
            return _dimensionDataTypes;
        }

        public IValueObserver<THistoryBuffer> GetValueObserver(THistoryBuffer value)
        {
            return null;
        }
    }
}
