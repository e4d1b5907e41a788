using System;
using System.Linq;

namespace NationalInstruments.SourceModel.PropertyEditing
{
    /// <summary>
    /// Provides access to a registry from a <see cref="PropertyValueEditor"/>.
    /// </summary>
    public interface IPropertyValueEditorRegistry
    {
        /// <summary>
        /// Gets a suitable property value editor for a given type.
        /// </summary>
        /// <param name="propertyType">The property type whose instance will be edited.</param>
        /// <returns>A suitable property value editor.</returns>
        PropertyValueEditor GetPropertyValueEditorForType(System.Type propertyType);
    }
}
