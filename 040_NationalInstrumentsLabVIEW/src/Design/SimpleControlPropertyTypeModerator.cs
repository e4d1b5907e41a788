/*
 * Implements IPropertyTypeModerator for controls that have one default property and no entangled
 * properties. The constructor stores the default property name and an optional preferred behavior;
 * GetPreferredBehavior hands that behavior back only for the default name, and the entanglement
 * queries return null or throw.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.LabVIEW.Editor.Interfaces;
namespace NationalInstruments.LabVIEW.Design
{
    public class SimpleControlPropertyTypeModerator : IPropertyTypeModerator
    {
        // A default property with no preferred behavior: its behavior is worked out from the type.
        public SimpleControlPropertyTypeModerator(string defaultProperty)
            : this(defaultProperty, null)
        {
        }

        public SimpleControlPropertyTypeModerator(string defaultProperty, PropertyBindingBehavior defaultPropertyBehavior)
        {
            DefaultProperty = defaultProperty;
            DefaultPropertyBehavior = defaultPropertyBehavior;
        }
        #region Public Methods

        public string GetDefaultProperty()
        {
            return DefaultProperty;
        }

        public IEnumerable<string> GetEntangledProperties(string propertyName)
        {
            // Null rather than an empty list, which the interface documents as meaning no
            // entangled properties exist.
            return null;
        }

        public Type GetEntangledPropertyType(string propertyName, PropertyBindingBehavior newBehavior, string entangledPropertyName)
        {
            // Since GetEntangledProperties returns null, there is no entangled name to ask about,
            // so every call throws.
            throw new NotSupportedException("These controls have no entangled properties");
        }

        public PropertyBindingBehavior GetPreferredBehavior(string propertyName)
        {
            // String equality here is ordinal and case-sensitive, so "value" does not match
            // "Value".
            if (propertyName == DefaultProperty)
                return DefaultPropertyBehavior;
            return null;
        }

        public PropertyTypeCompatibility IsCompatibleBehavior(string propertyName, PropertyBindingBehavior newBehavior)
        {
            // Every proposed behavior, for any property name, keeps the current property type.
            return PropertyTypeCompatibility.UseCurrentPropertyType;
        }
        #endregion

        #region Private Properties
        string DefaultProperty { get; set; }
        PropertyBindingBehavior DefaultPropertyBehavior { get; set; }
        #endregion
    }
}
