using System;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.PropertyEditing;

namespace NationalInstruments.LabVIEW.VI.SourceModel.PropertyEditing
{
    /// <summary>
    /// A custom property entry class for use with the advanced section of the inspector.
    /// This class allows you to change the type of the property values, while still
    /// referring to the same source element property.
    /// </summary>
    public class CustomPropertyEntry : PropertyEntry
    {
        /// <summary>
        /// Every member except PropertyType forwards to this entry, so name, category, read-only
        /// state and visibility always match the wrapped property.
        /// </summary>
        private PropertyEntry _realEntry;
        private Type _propertyType;

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomPropertyEntry"/> class.
        /// </summary>
        /// <param name="realEntry">The real entry represented by the custom entry.</param>
        /// <param name="propertyType">The property type of the entry.</param>
        public CustomPropertyEntry(PropertyEntry realEntry, Type propertyType)
        {
            _realEntry = realEntry;
            // No null check here; a null realEntry only fails later, when the first forwarded
            // member is read.
            _propertyType = propertyType;
        }

        /// <inheritdoc/>
        public override string PropertyName
        {
            get { return _realEntry.PropertyName; }
        }

        /// <inheritdoc/>
        public override string DisplayName
        {
            get { return _realEntry.DisplayName; }
        }

        /// <inheritdoc/>
        public override bool IsReadOnly
        {
            get { return _realEntry.IsReadOnly; }
        }

        /// <inheritdoc/>
        public override Type PropertyType
        {
            // This is the only member not taken from the wrapped entry, so the inspector can offer
            // a different value type for the same source property.
            get { return _propertyType; }
        }

        /// <inheritdoc/>
        public override string CategoryName
        {
            get { return _realEntry.CategoryName; }
        }

        /// <inheritdoc/>
        public override System.ComponentModel.EditorBrowsableState Browsable
        {
            get { return _realEntry.Browsable; }
        }
    }
}
