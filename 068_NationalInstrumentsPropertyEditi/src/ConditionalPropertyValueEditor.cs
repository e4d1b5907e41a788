using System;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel.PropertyEditing;

namespace NationalInstruments.PropertyEditing.Design
{
    /// <summary>
    /// Provides a base type that allows the conditional association of property types with property value editors.
    /// </summary>
    public class ConditionalPropertyValueEditor
    {
        /// <summary>
        /// When overridden in a derived class, returns whether the specific property value editor supports the specified property type.
        /// </summary>
        /// <param name="t">The property type to check.</param>
        /// <returns>True if the property type is supported, false otherwise.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "t", Justification = "TODO")]
        public virtual bool SupportsPropertyType(Type t)
        {
            // The base class accepts no type, so an editor that does not override this is never
            // returned by the collection's lookup, even when its metadata lists the type.
            return false;
        }

        /// <summary>
        /// Gets or sets the property value editor associated with this instance.
        /// </summary>
        /// <value>The property value editor.</value>
        public PropertyValueEditor PropertyValueEditor { get; set; }
    }
}
