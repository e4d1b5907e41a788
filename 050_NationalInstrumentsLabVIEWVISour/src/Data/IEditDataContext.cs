using System.Collections.Generic;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.VI.SourceModel.Data
{
    /// <summary>
    /// IEditDataContext interface definition.
    /// </summary>
    public interface IEditDataContext
    {
        /// <summary>
        /// Gets a collection of property names that are part of the context.
        /// </summary>
        IEnumerable<string> PropertyNames
        {
            // Each name listed here is what GetPropertyType, GetPropertyValue and SetPropertyValue
            // take as their propertyName argument. The interface does not say what happens for a
            // name that is not in this collection, so callers should look up only names enumerated
            // here.
            get;
        }

        /// <summary>
        /// Gets the type of the given property name.
        /// </summary>
        /// <param name="propertyName">Property name to look up.</param>
        /// <returns>The type of the given property name.</returns>
        IDataType GetPropertyType(string propertyName);

        /// <summary>
        /// Gets the value of the specified property.
        /// </summary>
        /// <param name="propertyName">Property name to look up.</param>
        /// <returns>The value of the specified property.</returns>
        object GetPropertyValue(string propertyName);

        /// <summary>
        /// Sets the value of the specified property.
        /// </summary>
        /// <param name="propertyName">Property name to set.</param>
        /// <param name="value">Value to set.</param>
        void SetPropertyValue(string propertyName, object value);
    }
}
