using System;
using System.Collections.Generic;
using NationalInstruments.LabVIEW.Editor.Interfaces;

namespace NationalInstruments.Controls.LabVIEW.Design
{
    /// <summary>
    /// Property type moderator for selector based controls.
    /// </summary>
    internal class SelectorPropertyTypeModerator : IPropertyTypeModerator
    {
        /// <summary>
        /// Gets the default property to use when binding to this element.
        /// </summary>
        /// <returns>SelectedIndex.</returns>
        public string GetDefaultProperty()
        {
            // Binding to this control without naming a property targets the selected index.
            return "SelectedIndex";
        }

        /// <summary>
        /// Gets the entangled properties for the specified property.
        /// </summary>
        /// <param name="propertyName">The property to check for entangled properties.</param>
        /// <returns>Null; this control has no entangled properties.</returns>
        public IEnumerable<string> GetEntangledProperties(string propertyName)
        {
            // Callers get null rather than an empty sequence and must check for it.
            return null;
        }

        /// <summary>
        /// Gets the entangled property type for sepecified property.
        /// </summary>
        /// <param name="propertyName">The property to check for entanglements.</param>
        /// <param name="newBehavior">The behavior of the <paramref name="propertyName"/>.</param>
        /// <param name="entangledPropertyName">The entangled property being checked.</param>
        /// <returns>An exception.</returns>
        public Type GetEntangledPropertyType(string propertyName, PropertyBindingBehavior newBehavior, string entangledPropertyName)
        {
            // Always throws, because GetEntangledProperties never names an entangled property to
            // ask about.
            throw new NotSupportedException("This control has no entangled types.");
        }

        /// <summary>
        /// Gets the preferred behavior for the specified property.
        /// </summary>
        /// <param name="propertyName">Gets the behavior of the selector.</param>
        /// <returns>The preferred behavior for the propertyName.</returns>
        public PropertyBindingBehavior GetPreferredBehavior(string propertyName)
        {
            if (propertyName == "ItemsSource")
            {
                // The list of items prefers a string array; the false argument is passed through
                // to PropertyBindingBehavior as given.
                return new PropertyBindingBehavior(typeof(string).MakeArrayType(), false);
            }

            // Properties other than ItemsSource have no preferred behavior.
            return null;
        }

        /// <summary>
        /// Returns whether or not the newBehavior is an acceptable binding for the specified property.
        /// </summary>
        /// <param name="propertyName">Checks to see if the type of property is acceptable.</param>
        /// <param name="newBehavior">The behavior of the <paramref name="propertyName"/>.</param>
        /// <returns>Type compatible or not.</returns>
        public PropertyTypeCompatibility IsCompatibleBehavior(string propertyName, PropertyBindingBehavior newBehavior)
        {
            if (propertyName == "ItemsSource")
            {
                // ItemsSource accepts only a string array with a buffer size of exactly 1; any
                // other type or size is redirected rather than rejected.
                if (newBehavior.BufferSize == 1 && newBehavior.DataType == typeof(string).MakeArrayType())
                {
                    return PropertyTypeCompatibility.ProperlyTyped;
                }

                // A mismatched ItemsSource binding is reported as MoveToTargetProperty instead of
                // NotBindable.
                return PropertyTypeCompatibility.MoveToTargetProperty;
            }

            // Every property other than ItemsSource, including SelectedIndex, is reported as not
            // bindable here.
            return PropertyTypeCompatibility.NotBindable;
        }
    }
}
