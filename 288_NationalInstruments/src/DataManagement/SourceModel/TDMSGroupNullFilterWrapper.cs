/*
 * Wraps another data element and forwards everything except the value. When the value is a list,
 * null items and clusters whose fields are all null are replaced by an element instance built with
 * the argument 0. The result is returned as a typed array, reshaped into a two-dimensional array
 * by channel count when the data type has rank 2 and the wrapped element reports channel names.
 */
using System.Collections;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using System.Collections.Generic;
using System;
using NationalInstruments.DataValues;

namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// Wrapper for a data element that filters null clusters when retrieving the value.
    /// </summary>
    internal sealed class TDMSGroupNullFilterWrapper : IDataElement
    {
        private readonly IDataElement _wrappedElement;

        public TDMSGroupNullFilterWrapper(IDataElement wrappedElement)
        {
            _wrappedElement = wrappedElement;
        }

        public string Name => _wrappedElement.Name;

        public ValriTor DataType => _wrappedElement.DataType;

        public QueryResult<T> QueryService<T>() where T : class => _wrappedElement.QueryService<T>();

        public object Value
        {
            get
            {
                var value = _wrappedElement.Value;
                if (value is IList enumerable)
                {
                    var newListType = typeof(List<>).MakeGenericType(ListHelper.GetElementType(enumerable));
                    var newList = (IList)Activator.CreateInstance(newListType);
                    foreach (var item in enumerable)
                    {
                        // Null check also catches clusters that aren't null but have all null fields
                        if (item != null && !AllClusterElementsNull(item))
                        {
                            newList.Add(item);
                        }
                        else
                        {
                            // The replacement is created by calling the element type's constructor
                            // with the single argument 0, which keeps list positions aligned with
                            // the original data.
                            newList.Add(Activator.CreateInstance(ListHelper.GetElementType(enumerable), new object[] { 0 }));
                        }
                    }

                    Type arrayElementType = ListHelper.GetElementType(enumerable);
                    var channelNames = (_wrappedElement as IChannelBasedData)?.ChannelNames;
                    if (DataType.GetRank() == 2 && channelNames != null)
                    {
                        // The outer dimension is the channel count, and the record count uses
                        // integer division, so leftover items beyond a full set of channels are
                        // dropped. Two channels and 6 items give a 2 by 3 array.
                        long pointsPerRecord = channelNames.Count();
                        long numberOfRecords = enumerable.Count / pointsPerRecord;

                        var coordinateArray = System.Array.CreateInstance(arrayElementType, pointsPerRecord, numberOfRecords);
                        var i = 0;
                        for (var column = 0; column < pointsPerRecord; ++column)
                        {
                            for (var row = 0; row < numberOfRecords; ++row)
                            {
                                // Items are read in order into the first channel's records and
                                // then the next channel's. Items 0 to 2 land in [0,0] to [0,2],
                                // and items 3 to 5 land in [1,0] to [1,2].
                                coordinateArray.SetValue(newList[i++], column, row);
                            }
                        }

                        return coordinateArray;
                    }
                    else
                    {
                        var result = System.Array.CreateInstance(arrayElementType, enumerable.Count);
                        newList.CopyTo(result, 0);
                        return result;
                    }
                }
                // Values that aren't lists are passed through unchanged.
                return value;
            }
        }

        public Task<object> GetValueAsync()
        {
            // The filtering runs synchronously on the caller's thread, and an already completed
            // task is returned.
            return System.Threading.Tasks.Task.FromResult(Value);
        }

        public bool IsValidValue => _wrappedElement.IsValidValue;

        /// <summary>
        /// True only for a cluster in which every field is null, including a cluster with no
        /// fields. Any non-cluster gives false.
        /// </summary>
        private bool AllClusterElementsNull(object item)
        {
            if (item is ICluster cluster)
            {
                foreach (var field in cluster)
                {
                    // if at least one field is not null return false
                    if (field != null)
                    {
                        return false;
                    }
                }

                return true;
            }

            return false;
        }
    }
}
