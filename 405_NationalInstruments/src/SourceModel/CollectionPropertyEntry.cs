using System;
using System.Collections;
using System.ComponentModel;
using System.Windows;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A property entry that represents an Enumerable of Properties
    /// </summary>
    public class CollectionPropertyEntry : PropertyEntry
    {
        private IEnumerable _collection;
        private string _displayName;
        private string _propertyName;
        /// <summary>
        /// Overwritten by every constructor, so this default is never seen.
        /// </summary>
        private string _categoryName = LocalizationHelpers.NotLocalized("Misc");

        /// <summary>
        /// Constructs a new CollectionPropertyEntry.
        /// </summary>
        /// <param name="collection">The collection that this property entry represents</param>
        /// <param name="displayName">The display name of this property.</param>
        /// <param name="propertyName">The name of this property.</param>
        /// <param name="categoryName">The name of the category for this property.</param>
        /// <param name="propertyValueEditor">The property value editor to use to edit this property</param>
        public CollectionPropertyEntry(IEnumerable collection, string displayName, string propertyName, string categoryName, PropertyValueEditor propertyValueEditor)
        {
            _collection = collection;
            _displayName = displayName;
            _propertyName = propertyName;
            _categoryName = categoryName;

            PropertyValueEditor = propertyValueEditor;
        }

        /// <summary>
        /// Constructs a new CollectionPropertyEntry.
        /// </summary>
        /// <param name="collection">The collection that this property entry represents</param>
        /// <param name="displayName">The display name of this property.</param>
        /// <param name="propertyName">The name of this property.</param>
        /// <param name="categoryName">The name of the category for this property.</param>
        public CollectionPropertyEntry(IEnumerable collection, string displayName, string propertyName, string categoryName) : this(collection, displayName, propertyName, categoryName, null)
        {
        }

        /// <inheritdoc />
        public override string DisplayName
        {
            get { return _displayName; }
        }

        /// <inheritdoc />
        public override string PropertyName
        {
            get { return _propertyName; }
        }

        /// <inheritdoc />
        public override Type PropertyType
        {
            // Reports the runtime type of the collection; a null collection throws here.
            get { return _collection.GetType(); }
        }

        /// <inheritdoc />
        public override string CategoryName
        {
            get { return _categoryName; }
        }

        /// <inheritdoc />
        public override EditorBrowsableState Browsable
        {
            get { return EditorBrowsableState.Always; }
        }

        /// <inheritdoc />
        public override bool IsReadOnly
        {
            get { return false; }
        }
    }
}
