using System;


using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
namespace NationalInstruments.LabVIEW.Editor.Interfaces
{
    /// <summary>
    /// Describes resulting types for a type modification.
    /// </summary>
    public enum PropertyTypeCompatibility
    {
        /// <summary>
        /// The introspecting property type is compatible with the requested property and other entangled properties.
        /// </summary>
        IsCompatible,
        /// <summary>
        /// The introspecting property type is not compatible with the requested property or other entangled properties.
        /// </summary>
        IsNotCompatible,
        /// <summary>
        /// The introspecting property type that is not compatible and has no hopes of being compatible, so you'll
        /// have to set some other type for it to bind to.
        /// </summary>
        UseCurrentPropertyType
    }

    /// <summary>
    /// Provides methods that determine how to deal with type changes between property bindings, and with entangled properties
    /// </summary>
    public interface IPropertyTypeModerator
    {
        /// <summary>
        /// Requests a preferred property binding behavior for a given property name or <b>null</b> to use one determined from the type.
        /// </summary>
        /// <param name="propertyName">Name of the property for which we should get the propertyTypes.</param>
        /// <returns>Preferred property binding behavior of the designated property, or <b>null</b> to use one determined from the type.</returns>
        PropertyBindingBehavior GetPreferredBehavior(string propertyName);

        /// <summary>
        /// Retrieves the default property associated with the control
        /// </summary>
        /// <returns>Name of the default property.</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        string GetDefaultProperty();

        /// <summary>
        /// Determines how a proposed new type of a given property name would fit with the other entangled properties
        /// </summary>
        /// <param name="propertyName">Name of the property whose type would change.</param>
        /// <param name="newBehavior">Proposed new behavior.</param>
        /// <returns>How the proposed behavior fits.</returns>
        PropertyTypeCompatibility IsCompatibleBehavior(string propertyName, PropertyBindingBehavior newBehavior);
        
        /// <summary>
        /// Fnds all the entangled properties for the specified property name.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <returns>A list of the entangled properties or <b>null</b> if none exist.</returns>
        IEnumerable<string> GetEntangledProperties(string propertyName);

        /// <summary>
        /// Retrieves the new type for an entangled property.
        /// </summary>
        /// <param name="propertyName">Name of the property for which to test entanglement.</param>
        /// <param name="newBehavior">Proposed type for the new behavior.</param>
        /// <param name="entangledPropertyName">Name of the entangled object to test.</param>
        /// <returns>The type the entangled property should become.  If null, try other properties to find a non-null.</returns>
        Type GetEntangledPropertyType(string propertyName, PropertyBindingBehavior newBehavior, string entangledPropertyName);
    }
}
