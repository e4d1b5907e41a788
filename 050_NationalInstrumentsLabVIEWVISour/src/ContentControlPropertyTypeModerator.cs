using System;
using System.Collections.Generic;
using NationalInstruments.LabVIEW.Editor.Interfaces;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// This class implements the moderator for controls that derive from <see cref="ContentControlModelElement"/>.
    /// </summary>
    public class ContentControlPropertyTypeModerator : IPropertyTypeModerator
    {
        /// <summary>
        /// For making simple buttons
        /// </summary>
        /// <param name="isButton">If true, creates a button value property.</param>
        public ContentControlPropertyTypeModerator(bool isButton)
        {
            // This decides whether GetPreferredBehavior offers a bool binding for Value.
            IsButton = isButton;
        }

        /// <summary>
        /// Gets whether the ContentControlModelElement is a radio, checkbox, or button.
        /// </summary>
        private bool IsButton { get; set; }

        /// <summary>
        /// Gets the default name of the LabVIEW API property for databinding, such as
        /// ButtonValue for Booleans and PreferredWidth for scalable objects.
        /// </summary>
        /// <returns>Returns the default property.</returns>
        public string GetDefaultProperty()
        {
            // Value is the default even when IsButton is false, in which case GetPreferredBehavior
            // returns null for it.
            return "Value";
        }

        /// <summary>
        /// Gets a list of the names of LabVIEW API properties that are entangled to a
        /// given LabVIEW API property, such that databining to one will cause the other
        /// to become unavailable.
        /// </summary>
        /// <param name = "propertyName">The name of the property to query.</param>
        /// <returns>An enumeration of property names.</returns>
        public IEnumerable<string> GetEntangledProperties(string propertyName)
        {
            // Returns null rather than an empty list, so callers must check for null before
            // enumerating.
            return null;
        }

        /// <summary>
        /// Bind to a <see cref="PropertyIdentifier"/>.
        /// </summary>
        /// <param name="propertyName">
        /// API property which may require a specific return type.
        /// </param>
        /// <param name="newBehavior">New <see cref="PropertyBindingBehavior"/>.</param>
        /// <param name="entangledPropertyName">The name of an entangled property.</param>
        /// <returns>The the entangled data type.</returns>
        public Type GetEntangledPropertyType(string propertyName, PropertyBindingBehavior newBehavior, string entangledPropertyName)
        {
            // Callers should not ask for this, since GetEntangledProperties reports no entangled
            // properties.
            throw new NotSupportedException("These controls have no entangled properties");
        }

        /// <summary>
        /// Gets the preferred data databinding type requirement for a virtual instrument
        /// for a given API property.
        /// </summary>
        /// <param name="propertyName">The name of the property to query.</param>
        /// <returns>
        /// The <see cref="PropertyBindingBehavior"/> of the preferred databinding type of the
        /// virtual instrument for the given API property.
        /// </returns>
        public PropertyBindingBehavior GetPreferredBehavior(string propertyName)
        {
            if (propertyName == "Content")
            {
                // Content binds as a single string.
                return new PropertyBindingBehavior(typeof(string), false);
            }

            if (IsButton && propertyName == "Value")
            {
                // Button Value binds as a bool; the extra arguments are passed to
                // PropertyBindingBehavior as they stand.
                return new PropertyBindingBehavior(typeof(bool), false, 1, true);
            }

            // Any other property has no preference.
            return null;
        }

        /// <summary>
        /// Gets how propertyName on newBehavior.
        /// </summary>
        /// <param name="propertyName">Name of the API property.</param>
        /// <param name="newBehavior">The data item behavior.</param>
        /// <returns>Back, how compatible the two are: Compatible, Incompatible, Neither.</returns>
        public PropertyTypeCompatibility IsCompatibleBehavior(string propertyName, PropertyBindingBehavior newBehavior)
        {
            if (propertyName == "Content")
            {
                // A buffer size of zero or one counts as a scalar; string arrays and non-string
                // types are refused for Content.
                if (newBehavior.BufferSize <= 1 && newBehavior.DataType == typeof(string))
                {
                    return PropertyTypeCompatibility.IsCompatible;
                }
                else
                {
                    return PropertyTypeCompatibility.IsNotCompatible;
                }
            }
            // Properties other than Content are left for other logic to judge.
            return PropertyTypeCompatibility.UseCurrentPropertyType;
        }
    }
}
