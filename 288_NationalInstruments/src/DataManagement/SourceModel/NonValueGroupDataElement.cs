using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// Represents a non data element within a tdms file group.
    /// </summary>
    internal sealed class NonValueGroupDataElement : IDataElement, IGroupedDataElement
    {
        /// <summary>
        /// Name and children are read from this info on each access, so they follow later changes
        /// to it. This element has no value: IsValidValue is false, and reading Value throws.
        /// </summary>
        private readonly TDMSGroupProjectItemInfo _itemInfo;

        /// <summary>
        /// Constructor.
        /// </summary>
        public NonValueGroupDataElement(TDMSGroupProjectItemInfo itemInfo)
        {
            _itemInfo = itemInfo;
        }

        #region Implementation of IDataElement

        /// <summary>
        /// Gets the value.
        /// </summary>
        public object Value => throw new InvalidOperationException("Value is not valid");

        /// <inheritdoc/>
        public bool IsValidValue => false;

        /// <summary>
        /// Gets the name of the data element.
        /// </summary>
        public string Name => _itemInfo.GroupName;

        /// <inheritdoc />
        public ValriTor DataType => ValriTor.Unset;

        #endregion Implementation of IDataElement

        #region Implementation of IGroupedDataElement

        /// <summary>
        /// Gets the child data elements.
        /// </summary>
        public IEnumerable<IDataElement> ChildDataElements =>
            _itemInfo.Children.Select(c => c.DataElement);

        #endregion Implementation of IGroupedDataElement

        /// <inheritdoc />
        public Task<object> GetValueAsync()
        {
            // Throws at call time rather than returning a faulted task, so callers must check
            // IsValidValue before calling.
            throw new InvalidOperationException("Value is not valid");
        }

        #region IQueryService Interface

        /// <inheritdoc/>
        public QueryResult<T> QueryService<T>()
            where T : class
        {
            // Returns this element for any T it implements, such as IGroupedDataElement. For other
            // types the result holds null.
            return new QueryResult<T>(this as T);
        }

        #endregion IQueryService Interface
    }
}
