using System.Collections.Generic;

namespace NationalInstruments.DynamicProperties
{
    /// <summary>
    /// A parsable that stands in for another object.
    /// </summary>
    public interface IParsableProxy : IParsable
    {
        /// <summary>
        /// Gets the object behind the proxy.
        /// </summary>
        IParsable BackingObject { get; }

        /// <summary>
        /// Gets the properties of the object behind the proxy.
        /// </summary>
        IEnumerable<PropertySymbol> BackingObjectProperties { get; }
    }
}
