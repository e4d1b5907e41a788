using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Linking;

namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// The context of generating a property.
    /// </summary>
    public class PropertyContext
    {
        private readonly List<PropertySubstitution> _substitutions = new List<PropertySubstitution>();

        /// <summary>Gets the properties written otherwise, in the order they were added.</summary>
        public IEnumerable<PropertySubstitution> PropertySubstitutions => _substitutions;

        /// <summary>
        /// Adds a property of an element that is written with another value or left out; a later substitution of the
        /// same property replaces an earlier one.
        /// </summary>
        /// <param name="propertySubstitution">The substitution.</param>
        public void AddPropertySubstitution(PropertySubstitution propertySubstitution)
        {
            _substitutions.RemoveAll(s => s.Element == propertySubstitution.Element && s.PropertyName == propertySubstitution.PropertyName);
            _substitutions.Add(propertySubstitution);
        }

        /// <summary>
        /// Gets the substitution of a property of an element, if there is one.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="propertyName">The name of the property.</param>
        /// <returns>The substitution, or null.</returns>
        public PropertySubstitution GetPropertySubstitution(Element element, string propertyName)
        {
            return _substitutions.Find(s => s.Element == element && s.PropertyName == propertyName);
        }
    }
}
