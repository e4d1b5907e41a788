using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Design;
using NationalInstruments.SourceModel.PropertyEditing;

namespace NationalInstruments.PropertyEditing.Design
{
    /// <summary>
    /// A Collection for PropertyValueEditors that decorates them with editors and if provided, a search for an editor can be performed in O(1) time.
    /// </summary>
    public sealed class TypeBasedPropertyValueEditorCollection : ICollection<Lazy<PropertyValueEditor, 
        ITypeBasedPropertyValueEditorMetadataView>>
    {
        private readonly List<Lazy<PropertyValueEditor, ITypeBasedPropertyValueEditorMetadataView>>
            _importedEditors = new List
            <Lazy<PropertyValueEditor, ITypeBasedPropertyValueEditorMetadataView>>();
        /// <summary>
        /// This lookup table is derived from _importedEditors and rebuilt only when _changed is
        /// set.
        /// </summary>
        private readonly Dictionary<Type, Lazy<PropertyValueEditor>> _availableEditors = 
            new Dictionary<Type, Lazy<PropertyValueEditor>>();
        /// <summary>
        /// Every mutation sets this flag. It starts false, which is consistent because an empty
        /// list yields an empty table.
        /// </summary>
        private bool _changed;

        /// <summary>
        /// Adds the type and propertyValueEditor pair to an internal collection used to build the lookup table.
        /// </summary>
        /// <param name="item">The type and PropertyValueEditor to add.</param>
        public void Add(Lazy<PropertyValueEditor, ITypeBasedPropertyValueEditorMetadataView> item)
        {
            _importedEditors.Add(item);
            _changed = true;
        }

        /// <summary>
        /// Removes the type and propertyValueEditor pairs from an internal collection used to build the lookup table.
        /// </summary>
        public void Clear()
        {
            _importedEditors.Clear();
            _changed = true;
        }

        /// <summary>
        /// Determines whether the collection contains a specific value.
        /// </summary>
        /// <returns>
        /// true if <paramref name="item"/> is found in the collection; otherwise, false.
        /// </returns>
        /// <param name="item">The object to locate in the collection.</param>
        public bool Contains(Lazy<PropertyValueEditor, ITypeBasedPropertyValueEditorMetadataView> item)
        {
            return _importedEditors.Contains(item);
        }

        /// <summary>
        /// Copies the elements of the collection to an array, starting at a particular <see cref="T:System.Array"/> index.
        /// </summary>
        /// <param name="array">The one-dimensional <see cref="T:System.Array"/> that is the destination of the elements copied from the collection. The <see cref="T:System.Array"/> must have zero-based indexing.</param><param name="arrayIndex">The zero-based index in <paramref name="array"/> at which copying begins.</param>
        public void CopyTo(Lazy<PropertyValueEditor, ITypeBasedPropertyValueEditorMetadataView>[] array, int arrayIndex)
        {
            _importedEditors.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// Gets an internally counted number of type and PropertyValueEditor pairs in this collection.
        /// </summary>
        /// <returns>
        /// The number of pairs in the collection.
        /// </returns>
        public int Count
        {
            get { return _importedEditors.Count; }
        }

        /// <summary>
        /// Gets a value indicating whether this collection is read-only.  It is not read only.
        /// </summary>
        /// <returns>
        /// true if this collection is read-only; otherwise, false.
        /// </returns>
        public bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Removes the first occurrence of a specific value from the collection.
        /// </summary>
        /// <returns>
        /// true if <paramref name="item"/> was successfully removed from the collection; otherwise, false. This method also returns false if <paramref name="item"/> is not found in the original collection.
        /// </returns>
        /// <param name="item">The object to remove from the collection.</param>
        public bool Remove(Lazy<PropertyValueEditor, ITypeBasedPropertyValueEditorMetadataView> item)
        {
            if(_importedEditors.Remove(item))
            {
                _changed = true;
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Returns an enumerator that iterates through the collection.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.Collections.Generic.IEnumerator`1"/> that can be used to iterate through the collection.
        /// </returns>
        public System.Collections.Generic.IEnumerator<Lazy<PropertyValueEditor, ITypeBasedPropertyValueEditorMetadataView>> GetEnumerator()
        {
            return _importedEditors.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Returns the PropertyValueEditor for the specified Type.
        /// </summary>
        /// <returns>
        /// The appropriate PropertyValueEditor for the specified type or null if an editor isn't available for that Type.
        /// </returns>
        /// <param name="t">The type to retrieve a PropertyValueEditor</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "t", Justification = "TODO")]
        public PropertyValueEditor GetPropertyValueEditorForType(Type t)
        {
            // The table is rebuilt first so that edits made since the last lookup are seen.
            // Matching is by exact type only, with no base classes or interfaces. A type with no
            // editor returns null, and a null t makes the Dictionary throw ArgumentNullException.
            BuildTypeLookup();
            Lazy<PropertyValueEditor> editor;
            if(_availableEditors.TryGetValue(t, out editor))
            {
                // The editor is created on the first request for any of its types. The same Lazy
                // is stored for each of those types, so they all share one instance.
                return editor.Value;
            }
            return null;
        }
        
        private void BuildTypeLookup()
        {
            if(_changed)
            {
                _availableEditors.Clear();
                foreach(var ed in _importedEditors)
                {
                    foreach(var type in ed.Metadata.SupportedPropertyType)
                    {
                        // Later entries overwrite earlier ones, so when two editors claim one
                        // type, the one added last wins. Each entry is stored as the Lazy itself,
                        // so building the table never creates an editor.
                        _availableEditors[type] = ed;
                    }
                }
                // The flag is cleared only after a full rebuild. If reading metadata throws, the
                // flag stays set and the next lookup rebuilds again.
                _changed = false;
            }
        }
    }
}
