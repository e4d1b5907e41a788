using System.Collections.Generic;

namespace NationalInstruments.SourceModel
{
    // Written new (no part declares it): elements whose value properties depend on a data type property
    // (literals, data items, selector constants) tell which, so a comparison or type change treats them together.

    /// <summary>
    /// An element whose value properties take their type from another of its properties.
    /// </summary>
    public interface IQueryValueProperty
    {
        /// <summary>
        /// Gets each data type property with the value properties typed by it.
        /// </summary>
        IEnumerable<ValueTypePropertyInformation> ValuePropertyAndValueTypeProperty { get; }
    }
}
