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
        /// <returns>The type of the property.</returns>
        ValriTor GetValriTorOfProperty(string propertyName);
    }
}
