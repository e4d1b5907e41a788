using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections;
using System.Collections.Generic;
using NationalInstruments.SourceModel.PropertyEditing;

namespace NationalInstruments.PropertyEditing.Design
{
    /// <summary>
    /// Represents a collection of conditional property value editors.
    /// </summary>
    public sealed class ConditionalPropertyValueEditorCollection : ICollection<Lazy<ConditionalPropertyValueEditor, IConditionalPropertyValueEditorMetadataView>>, IEnumerable
    {
        /// <summary>
        /// Imports in arrival order. This list is what the ICollection members read and change.
        /// </summary>
        private List<Lazy<ConditionalPropertyValueEditor, IConditionalPropertyValueEditorMetadataView>> _importedEditors = new List<Lazy<ConditionalPropertyValueEditor, IConditionalPropertyValueEditorMetadataView>>();

        /// <summary>
        /// Index from each supported type to the editors declaring it. The comparer sorts a derived
        /// type ahead of its base types. It is rebuilt from _importedEditors only when _changed is
        /// set.
        /// </summary>
        private readonly SortedDictionary<Type, List<Lazy<ConditionalPropertyValueEditor>>> _availableEditors =
            new SortedDictionary<Type, List<Lazy<ConditionalPropertyValueEditor>>>(
                new ConditionalPropertyValueEditorCollectionTypeCompared());

        /// <summary>
        /// Set by every mutation so the index is rebuilt once on the next lookup, not after each
        /// Add.
        /// </summary>
        private bool _changed;

        /// <summary>
        /// Adds the specified item to the collection.
        /// </summary>
        /// <param name="item">The object to add to the collection.</param>
        public void Add(Lazy<ConditionalPropertyValueEditor, IConditionalPropertyValueEditorMetadataView> item)
        {
            _importedEditors.Add(item);
            _changed = true;
        }

        /// <summary>
        /// Clears all items from the collection.
        /// </summary>
        public void Clear()
        {
            _importedEditors.Clear();
            _changed = true;
        }

        /// <summary>
        /// Returns whether the specified item is contained in the collection.
        /// </summary>
        /// <param name="item">The object to check for existence in the collection.</param>
        /// <returns>True if the item is contained, false otherwise.</returns>
        public bool Contains(Lazy<ConditionalPropertyValueEditor, IConditionalPropertyValueEditorMetadataView> item)
        {
            return _importedEditors.Contains(item);
        }

        /// <summary>
        /// Copies the collection to the specified array.
        /// </summary>
        /// <param name="array">The array to copy into.  Valid as long as this collection does not change.</param>
        /// <param name="arrayIndex">The index in the array at which copying begins.</param>
        public void CopyTo(Lazy<ConditionalPropertyValueEditor, IConditionalPropertyValueEditorMetadataView>[] array, int arrayIndex)
        {
            _importedEditors.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// Returns the number of elements in the collection.
        /// </summary>
        /// <value>The count.</value>
        public int Count
        {
            get { return _importedEditors.Count; }
        }

        /// <summary>
        /// Gets a value indicating whether gets whether the collection
        /// can be modified.
        /// </summary>
        /// <value><c>true</c> if this instance is read only; otherwise, <c>false</c>.</value>
        public bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Removes the specified item from the collection.
        /// </summary>
        /// <param name="item">The object to remove from the collection.</param>
        public bool Remove(Lazy<ConditionalPropertyValueEditor, IConditionalPropertyValueEditorMetadataView> item)
        {
            if (_importedEditors.Remove(item))
            {
                _changed = true;
                return true;
            }

            // Removing an absent item leaves the index marked current.
            return false;
        }

        /// <summary>
        /// Gets the enumerator for the collection.
        /// </summary>
        /// <returns>The enumerator.</returns>
        public IEnumerator<Lazy<ConditionalPropertyValueEditor, IConditionalPropertyValueEditorMetadataView>> GetEnumerator()
        {
            return _importedEditors.GetEnumerator();
        }

        /// <summary>
        /// Gets the enumerator for the collection.
        /// </summary>
        /// <returns>The enumerator.</returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Gets the property value editor for the specific property type using this collection's inclusion predicates.
        /// </summary>
        /// <param name="t">The type to get the property value editor for.</param>
        /// <returns>A property value editor, if this type of property is supported, by null otherwise.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "t", Justification = "TODO")]
        public PropertyValueEditor GetPropertyValueEditorForType(Type t)
        {
            // Brings the index up to date with any Add, Remove or Clear since the last lookup.
            BuildTypeLookup();

            foreach (Type key in _availableEditors.Keys)
            {
                // A key matches when t is that type, derives from it, or implements it. Keys are
                // visited in comparer order, so a key for a derived type is tried before a key for
                // its base.
                if (key.IsAssignableFrom(t))
                {
                    foreach (Lazy<ConditionalPropertyValueEditor> value in _availableEditors[key])
                    {
                        // Within one key, editors are asked in import order and the first that
                        // accepts t wins. Reading Value creates the lazy editor on first use.
                        if (value.Value.SupportsPropertyType(t))
                        {
                            return value.Value.PropertyValueEditor;
                        }
                    }
                }
            }

            // Null when no key matches or every matching editor declines.
            return null;
        }

        private void BuildTypeLookup()
        {
            if (_changed)
            {
                _availableEditors.Clear();

                foreach (var editor in _importedEditors)
                {
                    // An editor declaring several types is listed under each of them.
                    foreach (var supportedType in editor.Metadata.SupportedPropertyType)
                    {
                        List<Lazy<ConditionalPropertyValueEditor>> lookup;
                        // TryGetValue leaves lookup null when the type is not yet a key.
                        _availableEditors.TryGetValue(supportedType, out lookup);

                        if (lookup == null)
                        {
                            lookup = new List<Lazy<ConditionalPropertyValueEditor>>();
                            _availableEditors[supportedType] = lookup;
                        }

                        lookup.Add(editor);
                    }
                }

                // Cleared only after a full rebuild.
                _changed = false;
            }
        }
    }

    /// <summary>
    /// Compares type hierarchies to build a consistent ordering.
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal class ConditionalPropertyValueEditorCollectionTypeCompared : IComparer<Type>
    {
        /// <summary>
        /// A derived type sorts before any type it is assignable to, and unrelated types fall back
        /// to ordinal full-name order. For example, Compare(typeof(object), typeof(string)) returns
        /// 1, so string comes first.
        /// </summary>
        public int Compare(Type a, Type b)
        {
            // Identical types must compare as 0 so the dictionary treats them as one key.
            if (a == b)
            {
                return 0;
            }

            if (a.IsAssignableFrom(b))
            {
                return 1;
            }

            if (b.IsAssignableFrom(a))
            {
                return -1;
            }

            return string.CompareOrdinal(a.FullName, b.FullName);
        }
    }
}
