using System.Collections.Generic;
using NationalInstruments.DataTypes;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Describes the data types of properties.
    /// </summary>
    public interface IDescribePropertyType
    {
        /// <summary>
        /// Gets the type of the named property.
        /// </summary>
        /// <param name="propertyName">The property name.</param>
        /// <param name="moderatedName">The name of the model's property whose type the property has.</param>
        /// <returns>The type of the property.</returns>
        ValriTor GetValriTorOfProperty(string propertyName, string moderatedName);

        /// <summary>
        /// Gets the types the described property types depend on.
        /// </summary>
        IEnumerable<ValriTor> DependentTypes { get; }
    }
}
