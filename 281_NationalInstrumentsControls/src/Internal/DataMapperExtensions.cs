/*
 * Extension helpers for data mappers. The Unsafe methods let callers that hold only a nongeneric
 * IDataMapper and boxed values reach the typed Map and TryInverseMap. A per-thread map builds one
 * DataMapperHelper per data type, and that helper casts the mapper and the values to the typed
 * forms. GetLogarithmBase likewise finds the mapper's ILogarithmicRangeDataMapper type arguments
 * and calls a generic reader with them. The file also holds range extremes that honor inversion, a
 * pass that collects distinct mapped points across traces, and a chaining SetRange.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
    internal static class DataMapperExtensions
    {
        #region Wrapper Methods

        /// <summary>
        /// The helper is chosen by dataMapper.DataType. values must be a Buffer of that type, or
        /// the cast inside the helper throws.
        /// </summary>
        public static Buffer<double> UnsafeMap(this IDataMapper dataMapper, IBuffer values)
        {
            return GetHelper(dataMapper.DataType).UnsafeMap(dataMapper, values);
        }
        
        
        public static double UnsafeMap(this IDataMapper dataMapper, object value)
        {
            return GetHelper(dataMapper.DataType).UnsafeMap(dataMapper, value);
        }

        public static bool UnsafeTryInverseMap(this IDataMapper dataMapper, double relativeValue, out object value)
        {
            return GetHelper(dataMapper.DataType).UnsafeTryInverseMap(dataMapper, relativeValue, out value);
        }
        
        
        /// <summary>
        /// Returns null on failure, and also when a successful inverse map yields null, so callers
        /// cannot tell those two cases apart.
        /// </summary>
        public static object UnsafeInverseMap(this IDataMapper dataMapper, double relativeValue)
        {
            object value;
            if (UnsafeTryInverseMap(dataMapper, relativeValue, out value))
            {
                return value;
            }
            return null;
        }

        /// <summary>
        /// The map is thread-static, so each thread creates and fills its own copy on first use.
        /// The factory builds a DataMapperHelper closed over the requested data type.
        /// </summary>
        private static IDataMapperHelper GetHelper(Type dataType)
        {
            if (_dataMapperHelpers == null)
            {
                IGenericMaker<Func<IDataMapperHelper>> dataMapperHelperMaker =
                    GenericMemberUtility.CreateTypeMaker<IDataMapperHelper>(typeof(DataMapperHelper<>));
                dataMapperHelperMaker.DisableCaching();
                _dataMapperHelpers = new LazyLocalMap<Type, IDataMapperHelper>(t => dataMapperHelperMaker.Make(t)());
            }
            return _dataMapperHelpers[dataType];
        }

        private interface IDataMapperHelper
        {
            Buffer<double> UnsafeMap(IDataMapper dataMapper, IBuffer values);
            double UnsafeMap(IDataMapper dataMapper, object value);
            bool UnsafeTryInverseMap(IDataMapper dataMapper, double relativeValue, out object value);
        }

        private sealed class DataMapperHelper<TData> : IDataMapperHelper
        {
            Buffer<double> IDataMapperHelper.UnsafeMap(IDataMapper dataMapper, IBuffer values)
            {
                return ((IDataMapper<TData>)dataMapper).Map((Buffer<TData>)values);
            }

            double IDataMapperHelper.UnsafeMap(IDataMapper dataMapper, object value)
            {
                return ((IDataMapper<TData>)dataMapper).Map((TData)value);
            }

            bool IDataMapperHelper.UnsafeTryInverseMap(IDataMapper dataMapper, double relativeValue, out object value)
            {
                // The typed result is boxed into the out object whether or not the inverse map
                // succeeded.
                TData valueTyped;
                bool result = ((IDataMapper<TData>)dataMapper).TryInverseMap(relativeValue, out valueTyped);
                value = valueTyped;
                return result;
            }
        }

        #endregion

        /// <summary>
        /// Looks for the type arguments under which the mapper's runtime type implements
        /// ILogarithmicRangeDataMapper. A mapper without that interface returns null. Only the
        /// first match is used.
        /// </summary>
        public static object GetLogarithmBase(this IDataMapper dataMapper)
        {
            var assignments = GenericMemberUtility.GetAssignedTypeArguments(typeof(ILogarithmicRangeDataMapper<,>), dataMapper.GetType());
            if (assignments.Count == 0)
            {
                return null;
            }
            // The maker is built once from a template call to GetLogarithmicBase<object, object>.
            // Its two type arguments are replaced per call with the ones found on the mapper.
            if (_getLogarithmicBaseMaker == null)
            {
                _getLogarithmicBaseMaker = GenericMemberUtility.CreateMethodMaker<IDataMapper, object>(
                                () => GetLogarithmicBase<object, object>(null));
            }
            var assignment = assignments[0];
            // Example: a mapper implementing ILogarithmicRangeDataMapper<double, double> yields
            // the arguments (double, double). The call becomes GetLogarithmicBase<double,
            // double>(mapper), which returns the boxed LogarithmBase.
            return _getLogarithmicBaseMaker.Make(assignment.Assignments[0], assignment.Assignments[1])(dataMapper);
        }

        /// <summary>
        /// Returns the range ends in display order. For an inverted mapper over 0..10, minimum
        /// comes out as 10 and maximum as 0.
        /// </summary>
        public static void GetExtremes<T>(this IRangeDataMapper<T> mapper, out T minimum, out T maximum)
        {
            var range = mapper.Range;
            minimum = range.Minimum;
            maximum = range.Maximum;
            if (mapper.IsInverted)
            {
                Pair.Swap(ref minimum, ref maximum);
            }
        }
        
        
        public static void GetExtremes(this IRangeDataMapper mapper, out object minimum, out object maximum)
        {
            var range = mapper.GetRange();
            minimum = range.GetMinimum();
            maximum = range.GetMaximum();
            if (mapper.IsInverted)
            {
                Pair.Swap(ref minimum, ref maximum);
            }
        }
        
        
        /// <summary>
        /// Maps every trace to relative values. For each trace it records the indices of points
        /// that are not special, lie within 0..1, and are not equal or close to any point already
        /// kept from this or an earlier trace. uniqueValues is shared by all traces and kept sorted
        /// for binary search. A null trace gets an empty mapped buffer and leaves its uniqueIndices
        /// entry null.
        /// </summary>
        public static BufferCollection<double> GetUniqueIndices<TData>(this IDataMapper<TData> dataMapper, IList<TData>[] data, out List<int>[] uniqueIndices)
        {
            // The capacity is the total point count of the non-null traces.
            List<double> uniqueValues = new List<double>(data.WhereNotNull().Sum(d => d.Count));
            uniqueIndices = new List<int>[data.Length];
            var mappedData = new Buffer<double>[data.Length];
            for (int dataIndex = 0; dataIndex < data.Length; dataIndex++)
            {
                if (data[dataIndex] == null)
                {
                    mappedData[dataIndex] = BufferPool.GetEmptyBuffer<double>();
                    continue;
                }
                
                Buffer<double> mappedBuffer;
                // Only the input buffer is disposed here. The mapped buffer is kept in mappedData
                // and returned.
                using (var inputBuffer = BufferPool.Default.GetBuffer(data[dataIndex], Unit.None))
                {
                    mappedBuffer = dataMapper.Map(inputBuffer);
                    mappedData[dataIndex] = mappedBuffer;
                }
                var uniqueIndicesForTrace = new List<int>();
                uniqueIndices[dataIndex] = uniqueIndicesForTrace;
                for (int i = 0; i < mappedBuffer.Size; i++)
                {
                    double currentValue = mappedBuffer[i];
                    if (currentValue.IsSpecialValue())
                    {
                        continue;
                    }
                    
                    if ((currentValue < 0) || (currentValue > 1))
                    {
                        continue;
                    }
                    
                    // A non-negative result is an exact match, so the point is a duplicate and is
                    // skipped. A negative result is the complement of the insertion point that
                    // keeps the list sorted.
                    int valueIndex = uniqueValues.BinarySearch(currentValue);
                    if (valueIndex < 0)
                    {
                        int index = ~valueIndex;
                        // The value is inserted even if a neighbor turns out to be close, so its
                        // index is not recorded but later points still compare against it.
                        // Example: with list [0.2, 0.5] and current 0.5000000001, the insertion
                        // point is 2 and previous 0.5 is close, so index i is not added.
                        uniqueValues.Insert(index, currentValue);
                        int nextIndex = index + 1;
                        int previousIndex = index - 1;
                        // Check if a neighbor is equal -- this can happen in the case of edge values.
                        if (nextIndex >= uniqueValues.Count || !MathUtility.AreClose(uniqueValues[nextIndex], currentValue))
                        {
                            if (previousIndex < 0 || !MathUtility.AreClose(uniqueValues[previousIndex], currentValue))
                            {
                                uniqueIndicesForTrace.Add(i);
                            }
                        }
                    }
                }
            }
            return new BufferCollection<double>(mappedData);
        }
        
        
        /// <summary>
        /// Assigns the range on the same mapper and returns it for chaining.
        /// </summary>
        public static IRangeDataMapper<T> SetRange<T>(this IRangeDataMapper<T> mapper, Range<T> range)
        {
            mapper.Range = range;
            return mapper;
        }
     
        #region Private Helper Methods
        
        /// <summary>
        /// Reached only through the maker in GetLogarithmBase, closed over the mapper's own type
        /// arguments.
        /// </summary>
        private static object GetLogarithmicBase<TValue, TLog>(ILogarithmicRangeDataMapper<TValue, TLog> dataMapper)
        {
            return dataMapper.LogarithmBase;
        }
        
        #endregion

        /// <summary>
        /// This field is shared by all threads, unlike the helper map below.
        /// </summary>
        private static IGenericMaker<Func<IDataMapper, object>> _getLogarithmicBaseMaker;
        /// <summary>
        /// Thread-static, so the null check in GetHelper passes once per thread and no locking is
        /// used around the map.
        /// </summary>
        [ThreadStatic]
        private static LazyLocalMap<Type, IDataMapperHelper> _dataMapperHelpers;
    }
}
