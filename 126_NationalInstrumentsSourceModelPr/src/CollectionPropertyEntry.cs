using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SourceModel.PropertyEditing
{
    /// <summary>
    /// Property entry for entries of specifically typed collections.
    /// </summary>
    public class CollectionPropertyEntry : PropertyEntry
    {
        private System.Collections.IEnumerable _collection;
        private String _displayName;
        private String _propertyName;
        /// <summary>
        /// The constructor always overwrites this, so a null categoryName replaces the default
        /// instead of falling back to it.
        /// </summary>
        private String _categoryName = "Misc";

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="collection">Collection which entries will be shown.</param>
        /// <param name="displayName">Property's display name in the property grid.</param>
        /// <param name="propertyName">The full property path the tooltip should be bound to - not displayed in <see cref="PropertyGrid"/>.</param>
        /// <param name="categoryName">Property's category in the property grid.</param>
        /// <param name="propertyValueEditor">The <see cref="PropertyValueEditor" /> to use when editing the
        /// property.</param>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "TODO")]
        public CollectionPropertyEntry(System.Collections.IEnumerable collection, String displayName, String propertyName, String categoryName, PropertyValueEditor propertyValueEditor)
        {
            _collection = collection;
            _displayName = displayName;
            _propertyName = propertyName;
            _categoryName = categoryName;

            // This calls the virtual setter from the constructor, so an override in a subclass
            // runs before that subclass's constructor body.
            PropertyValueEditor = propertyValueEditor;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="collection">Collection which entries will be shown.</param>
        /// <param name="displayName">Property's display name in the property grid.</param>
        /// <param name="propertyName">The full property path the tooltip should be bound to - not displayed in <see cref="PropertyGrid"/>.</param>
        /// <param name="categoryName">Property's category in the property grid.</param>
        public CollectionPropertyEntry(System.Collections.IEnumerable collection, String displayName, String propertyName, String categoryName)
            : this(collection, displayName, propertyName, categoryName, null)
        {
            // intentionally left blank
        }

        #region Overrided PropertyEntry Methods

        /// <inheritdoc/>
        public override String DisplayName
        {
            get { return _displayName; }
        }

        /// <inheritdoc/>
        public override String PropertyName
        {
            get { return _propertyName; }
        }

        /// <inheritdoc/>
        public override Type PropertyType
        {
            // This is the runtime type of the collection, not a declared type, and a null
            // collection makes it throw. Equality with another entry therefore compares concrete
            // collection types.
            get { return _collection.GetType(); }
        }

        /// <inheritdoc/>
        public override String CategoryName
        {
            get { return _categoryName; }
        }

        /// <inheritdoc/>
        public override EditorBrowsableState Browsable
        {
            // Always shown and, below, always editable, whatever the collection holds.
            get { return EditorBrowsableState.Always; }
        }

        /// <inheritdoc/>
        public override bool IsReadOnly
        {
            get { return false; }
        }
        #endregion
    }
}
