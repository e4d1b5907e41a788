/*
 * Wraps a data element so that its range data is a TDMSSubRangeData, while its name, data type and
 * other services still come from the original element.
 */
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
namespace NationalInstruments.DataManagement.SourceModel
{
    internal class TDMSSubRangeDataElement : IDataElement
    {
        public TDMSSubRangeDataElement(TDMSSubRangeData subRangeData, IDataElement originalDataElement)
        {
            SubRangeData = subRangeData;
            OriginalDataElement = originalDataElement;
        }

        private TDMSSubRangeData SubRangeData { get; }
        private IDataElement OriginalDataElement { get; }

        public string Name => OriginalDataElement.Name;

        public ValriTor DataType => OriginalDataElement.DataType;

        /// <summary>
        /// Looks at itself first, then answers a RangeData request with the sub-range data, and
        /// passes every other service type to the original element.
        /// </summary>
        public QueryResult<T> QueryService<T>()
            where T : class
        {
            if (this is T value)
            {
                return new QueryResult<T>(value);
            }
            else if (typeof(T) == typeof(RangeData))
            {
                return new QueryResult<T>(RangeData as T);
            }
            return OriginalDataElement.QueryService<T>();
        }

        /// <summary>
        /// A direct value is never available, so callers must read the samples through RangeData.
        /// </summary>
        public object Value => throw new System.NotSupportedException("Value property is not supported. Use range data.");

        /// <summary>
        /// Value is read before Task.FromResult runs, so this throws NotSupportedException
        /// synchronously instead of returning a faulted task.
        /// </summary>
        public Task<object> GetValueAsync() => Task.FromResult(Value);

        public bool IsValidValue => true;

        public RangeData RangeData => SubRangeData;
    }
}
