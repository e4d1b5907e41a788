using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;

namespace NationalInstruments.Config.Data
{
    /// <summary>
    /// Abstract class representing the properties of a configuration object.
    /// </summary>
    /// <remarks>
    /// For a given type of configuration object, this class stores all the possible properties with
    /// supporting information (ex: read-only, data type information, etc) as well as the display order.
    /// This class also allows individual properties to be visible/invisible and read-only/writable.  
    /// </remarks>
    /// <typeparam name="KeyType">The unique type for the properties of this collection.  (Typically an Enum.)</typeparam>
    public abstract class BindablePropertyCollectionBase<KeyType> : ReadOnlyObservableCollection<IBindableProperty>
    {
        /// <summary>
        /// Caches every property generated so far, keyed by its key, whether visible or not. An
        /// entry stays here after being hidden, so showing it again reuses the same object.
        /// </summary>
        private Dictionary<KeyType, PropEntry> _allProperties;
        /// <summary>
        /// The display order used to place shown properties. A key missing from this list is
        /// appended at the end when shown.
        /// </summary>
        private List<KeyType> _order;
        private bool _raiseEventOnReadonlyChange;

        /// <summary>
        /// Generates a bindable property using the property's key as input
        /// </summary>
        /// <param name="propertyKey">The unique key assigned to this property. Generic type of this class.</param>
        /// <returns>The bindable property if the given property is applicable to this collection.  If not, null is returned.</returns>
        protected abstract IBindableProperty GenerateBindableProperty(KeyType propertyKey);

        /// <summary>
        /// Parses the property key from a property name.
        /// </summary>
        /// <param name="propertyName">The name of the property to parse.</param>
        /// <returns>The key of the property.</returns>
        protected abstract KeyType ParseKey(string propertyName);

        /// <summary>
        /// Serializes the property key to a string. 
        /// </summary>
        /// <param name="propertyKey">The key of the property to serialize.</param>
        /// <returns>The string of the property.</returns>
        protected abstract string SerializeKey(KeyType propertyKey);

        /// <summary>
        /// Constructs a BindablePropertyCollectionBase
        /// </summary>
        public BindablePropertyCollectionBase() :
            base(new ObservableCollection<IBindableProperty>())
        {
            _order = new List<KeyType>();
            _allProperties = new Dictionary<KeyType, PropEntry>();
            _raiseEventOnReadonlyChange = true;
        }

        /// <summary>
        /// Gets or sets the display order of the property set.
        /// </summary>
        /// <remarks>
        /// When this property order is set, any existing properties are hidden.  You
        /// will typically also want to re-show the desired properties after setting a property order.
        /// </remarks>
        public IEnumerable<KeyType> PropertyOrder
        {
            get
            {
                return _order;
            }
            set
            {

                // Clearing the order while items are visible would leave them placed by the old
                // order, so they are hidden first and must be shown again by the caller.
                if (base.Items.Count > 0)
                {
                    //We are changing the order, so hide any existing properties first
                    HideAllProperties();
                }
                _order.Clear();
                // Duplicate keys are kept as given. The first occurrence decides where a property
                // is inserted.
                _order.AddRange(value);
            }
        }

        /// <summary>
        /// Gets or sets which whether the CollectionChanged events are raised when properties are changed through <see cref="SetPropertyWritable(KeyType[])"/> or <see cref="SetPropertyReadonly(KeyType[])"/>.  True by default
        /// </summary>
        public bool RaiseEventOnReadonlyChange
        {
            get
            {
                return _raiseEventOnReadonlyChange;
            }
            set
            {
                _raiseEventOnReadonlyChange = value;
            }
        }

        /// <summary>
        /// Shows property properties
        /// </summary>
        /// <param name="propertyKeys">Properties to show</param>
        public void ShowProperty(params KeyType[] propertyKeys)
        {
            foreach(KeyType key in propertyKeys)
            {
                PropEntry entry = GetPropertyEntry(key);
                // The visibility flag prevents adding the same property twice. Keys that
                // GenerateBindableProperty rejects with null are ignored.
                if (entry != null && !entry.IsVisible)
                {
                    entry.IsVisible = true;
                    int index;
                    //If we found a place to insert it, insert it.  If not, just add it. (Put it at the end).
                    if (FindInsertionPoint(key,out index))
                    {
                        //NOTE PERF: This might cause a trip to the UI thread if this collection is used as the source of data binding
                        Items.Insert(index, entry.Property);
                    }
                    else
                    {
                        // Reached when the key is not in PropertyOrder, so such properties pile up
                        // at the end in the order they were shown.
                        Items.Add(entry.Property);
                    }
                }
            }
        }
        
        /// <summary>
        /// Hides all properties passed in.
        /// </summary>
        /// <param name="propertyKeys">Properties to hide</param>
        public void HideProperty(params KeyType[] propertyKeys)
        {
            foreach (KeyType key in propertyKeys)
            {
                PropEntry entry = GetPropertyEntry(key);
                if (entry != null && entry.IsVisible)
                {
                    entry.IsVisible = false;
                    // Remove uses the cached instance, which is the same object that was inserted
                    // by ShowProperty.
                    Items.Remove(entry.Property);
                }
            }
           
        }

        /// <summary>
        /// Hides all properties
        /// </summary>
        public void HideAllProperties()
        {
            // Items are cleared in one step rather than removed one by one, so bound views get a
            // single reset instead of one event per property.
            Items.Clear();
            foreach (KeyValuePair<KeyType, PropEntry> kvp in _allProperties)
            {
                kvp.Value.IsVisible = false;
            }
        }

        /// <summary>
        /// Sets the given properties to be writable.
        /// </summary>
        /// <param name="propertyKeys">The properties to set writable</param>
        public void SetPropertyWritable(params KeyType[] propertyKeys)
        {
            SetPropertyWritable(true, propertyKeys);
        }

        /// <summary>
        /// Sets the given properties to be read-only.
        /// </summary>
        /// <param name="propertyKeys">The properties to set read-only</param>
        public void SetPropertyReadonly(params KeyType[] propertyKeys)
        {
            SetPropertyWritable(false, propertyKeys);
        }

        /// <summary>
        /// Sets the given properties to be writable/readonly
        /// </summary>
        /// <param name="writable">The desired access state of the properties.  True for writable, false for read-only</param>
        /// <param name="propertyKeys">The properties to set</param>
        /// <remarks>
        /// Each visible property whose access state changes raises a CollectionChanged event, unless this is disabled with <see cref="RaiseEventOnReadonlyChange"/>.
        /// </remarks>
        public void SetPropertyWritable(bool writable, params KeyType[] propertyKeys)
        {
            bool readOnly = !writable;
            foreach (KeyType key in propertyKeys)
            {
                PropEntry entry = GetPropertyEntry(key);
                // Properties that already have the requested state are skipped, so no event is
                // raised for them.
                if (entry != null && entry.Property.IsReadonly != readOnly)
                {
                    entry.Property.IsReadonly = readOnly;

                    //Need to call Items[x] = y to get the proper events to trigger. This indicates that both the existing and the new item
                    //Are being replaced (even though they are the same object), which causes rendering elements to completely redraw.
                    //To avoid this, we flag whether or not to give they the "new" object if only the readonly flag is changed
                    if (entry.IsVisible && RaiseEventOnReadonlyChange)
                    {
                        // The entry is visible, so the property is in Items and the index is not
                        // -1.
                        int index = Items.IndexOf(entry.Property);
                        // Assigning the same object back raises a Replace notification. A binding
                        // target then picks up the changed read-only state.
                        Items[index] = entry.Property;
                    }
                }
            }
        }

        
        /// <summary>
        /// Given a property key, finds the bindable property
        /// </summary>
        /// <param name="propertyKey">The property key to search</param>
        /// <returns>The bindable property</returns>
        protected IBindableProperty GetProperty(KeyType propertyKey)
        {
            PropEntry entry = GetPropertyEntry(propertyKey);
            if (entry == null)
                return null;
            return entry.Property;
        }
        
        /// <summary>
        /// Removes a property from the collection. <see cref="GenerateBindableProperty(KeyType)"/> will be called next time this property is needed.
        /// </summary>
        /// <param name="propertyKey">Key to remove</param>
        protected void RemoveProperty(KeyType propertyKey)
        {
            // Only the cached entry is dropped. The key stays in PropertyOrder, so a later show
            // regenerates the property and places it by order.
            if (_allProperties.ContainsKey(propertyKey))
            {
                PropEntry entry = _allProperties[propertyKey];
                _allProperties.Remove(propertyKey);
                if (entry.IsVisible)
                {
                    Items.Remove(entry.Property);
                }
            }
        }

        /// <summary>
        /// Clears the collection of all properties
        /// </summary>
        protected void ClearProperties()
        {
            // Unlike setting PropertyOrder, this also forgets the order and every generated
            // property.
            _allProperties.Clear();
            _order.Clear();
            Items.Clear();
        }

        /// <summary>
        /// Generates and caches a property on first request, always as hidden. A null result is not
        /// cached, so GenerateBindableProperty is asked again on every later lookup of that key.
        /// </summary>
        private PropEntry GetPropertyEntry(KeyType propertyKey)
        {
            PropEntry entry = null;
            if (!_allProperties.TryGetValue(propertyKey, out entry))
            {
                IBindableProperty property = GenerateBindableProperty(propertyKey);
                if (property != null)
                {
                    entry = new PropEntry() { Property = property, IsVisible = false };
                    _allProperties[propertyKey] = entry;
                }
            }
            return entry;
        }

        /// <summary>
        /// Counts the visible properties that come before the key in PropertyOrder. That count is
        /// the index for Items. For example, with order A,B,C,D where only A and D are visible,
        /// showing C gives index 1, so C is placed between A and D.
        /// </summary>
        private bool FindInsertionPoint(KeyType propertyKey, out int index)
        {
            index = 0;
            foreach (KeyType currKey in _order)
            {
                // Returns before checking the key's own entry, which was already marked visible by
                // the caller and must not count itself.
                if (currKey.Equals(propertyKey))
                {
                    return true;
                }
                // This lookup can create entries for keys in the order that were never shown. They
                // are created hidden, so they do not add to the count.
                PropEntry prop = GetPropertyEntry(currKey);
                if (prop != null && prop.IsVisible)
                {
                    ++index;
                }
            }

            return false;
        }

        private class PropEntry
        {
            public IBindableProperty Property { get; set; }
            public bool IsVisible { get; set; }
        }
    }
}
