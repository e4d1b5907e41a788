using System.Collections.Generic;
using NationalInstruments.Annotations;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Provides an interface for dataspace panes to be used with
    /// a IPropertiesTabDataModel.
    /// </summary>
    public interface IEditDataspace
    {
        /// <summary>
        /// Gets the names of the properties within the dataspace.
        /// </summary>
        [NotNull]
        IEnumerable<string> PropertyNames { get; }

        /// <summary>
        /// Gets the type of the indicated property.
        /// </summary>
        ValriTor GetPropertyType(string propertyName);

        /// <summary>
        /// Gets the value of the indicated property.
        /// </summary>
        [CanBeNull]
        object GetPropertyValue(string propertyName);

        /// <summary>
        /// Sets the value of the indicated property.
        /// </summary>
        void SetPropertyValue(string propertyName, [CanBeNull] object value);

        /// <summary>
        /// Call back to update the dataspace.
        /// </summary>
        void Update(PeriodicUpdateCondition condition);
    }
}
