using System.Collections.Generic;
using NationalInstruments.DataTypes;

namespace NationalInstruments.CommonModel
{
    /// <summary>
    /// Builds the data types of a control's event: the event data the diagram sees and the layout the runtime
    /// marshals, for a control bound with a given behavior.
    /// </summary>
    public interface IControlEventDataFactory
    {
        /// <summary>Gets the event data type the diagram sees.</summary>
        ValriTor GetEventDataType(PropertyBindingBehavior bindingBehavior);

        /// <summary>Gets the layout of the data the runtime marshals to the diagram.</summary>
        ValriTor GetMarshalType(PropertyBindingBehavior bindingBehavior);

        /// <summary>Gets the localized name of the event data field at <paramref name="fieldPath"/>.</summary>
        /// <returns>True if the field was found and has a localized name.</returns>
        bool TryGetLocalizedEventDataFieldName(IEnumerable<string> fieldPath, PropertyBindingBehavior bindingBehavior, out string localizedStringName);
    }
}
