using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace NationalInstruments.Controls.Primitives.Tables
{
    /// <summary>
    /// Simple data structure useful for passing a collection of data around.  For example, this
    /// functions as the header properties and style properties in ColumnHeaderDataContext.
    /// </summary>
    public class PropertyBag : IDictionary<string, object>, INotifyPropertyChanged
    {
        /// <summary>
        /// Every mutation below goes through this dictionary and then raises "Item[]" followed by
        /// the key itself. This refreshes both indexer bindings and bindings by name.
        /// </summary>
        private readonly Dictionary<string, object> _bag = new Dictionary<string, object>();

        /// <summary>
        /// Adds an element with the provided key and value to the <see cref="PropertyBag"/> interface.
        /// </summary>
        ///
        /// <param name="key">
        /// The key of the element to add.
        /// </param>
        /// <param name="value">
        /// The value of the element to add.
        /// </param>
        public void Add(string key, object value)
        {
            // A duplicate or null key throws before any notification, so a failed add raises
            // nothing.
            _bag.Add(key, value);
            OnPropertyChanged("Item[]");
            OnPropertyChanged(key);
        }

        /// <summary>
        /// Determines whether the <see cref="PropertyBag"/> interface contains an element with the
        /// specified key.
        /// </summary>
        ///
        /// <param name="key">
        /// The key to locate in the <see cref="PropertyBag"/> interface.
        /// </param>
        ///
        /// <returns>
        /// true if the <see cref="PropertyBag"/> interface contains an element with the
        /// key; otherwise, false.
        /// </returns>
        public bool ContainsKey(string key)
        {
            return _bag.ContainsKey(key);
        }

        /// <summary>
        /// Gets the keys of the names in the <see cref="PropertyBag"/>.
        /// </summary>
        ///
        /// <value>
        /// The keys.
        /// </value>
        public ICollection<string> Keys
        {
            // This is a live view that reflects later changes to the bag and does not allow
            // changes through itself.
            get { return _bag.Keys; }
        }

        /// <summary>
        /// Removes the element with the specified key from the <see cref="PropertyBag"/> interface.
        /// </summary>
        ///
        /// <param name="key">
        /// The key of the element to remove.
        /// </param>
        ///
        /// <returns>
        /// true if the element is successfully removed; otherwise, false.
        /// </returns>
        public bool Remove(string key)
        {
            bool result = _bag.Remove(key);
            if (result)
            {
                OnPropertyChanged("Item[]");
                OnPropertyChanged(key);
            }
            return result;
        }

        /// <summary>
        /// Gets the value associated with the specified key.
        /// </summary>
        ///
        /// <param name="key">
        /// The key whose value to get.
        /// </param>
        /// <param name="value">
        /// When this method returns, the value associated with the specified key, if the key is found;
        /// otherwise, null. This parameter is passed uninitialized.
        /// </param>
        ///
        /// <returns>
        /// true if the object that implements <see cref="PropertyBag"/> interface contains an element
        /// with the specified key; otherwise, false.
        /// </returns>
        public bool TryGetValue(string key, out object value)
        {
            return _bag.TryGetValue(key, out value);
        }

        /// <summary>
        /// Gets the values stored in the <see cref="PropertyBag"/>.
        /// </summary>
        ///
        /// <value>
        /// The values.
        /// </value>
        public ICollection<object> Values
        {
            get { return _bag.Values; }
        }

        /// <summary>
        /// Indexer operator to get the value associated with the specified key.
        /// </summary>
        ///
        /// <param name="key">
        /// The key of the value to get or set.
        /// </param>
        ///
        /// <returns>
        /// The value of the element with the specified key.
        /// </returns>
        public object this[string key]
        {
            get
            {
                object value;
                // A missing key yields null, so null cannot tell a stored null from an absent key.
                // Use TryGetValue or ContainsKey for that.
                if (_bag.TryGetValue(key, out value))
                {
                    return value;
                }
                return null;
            }
            set
            {
                // Adds or replaces the value, and notifies even when the new value equals the old
                // one.
                _bag[key] = value;
                OnPropertyChanged("Item[]");
                OnPropertyChanged(key);
            }
        }

        /// <summary>
        /// Adds the specified key and value to the properties stored in the <see cref="PropertyBag"/>.
        /// </summary>
        ///
        /// <param name="item">
        /// The KeyValuePair to add.
        /// </param>
        public void Add(KeyValuePair<string, object> item)
        {
            ((ICollection<KeyValuePair<string, object>>)_bag).Add(item);
            OnPropertyChanged("Item[]");
            OnPropertyChanged(item.Key);
        }

        /// <summary>
        /// Clears the properties stored in the <see cref="PropertyBag"/>.
        /// </summary>
        public void Clear()
        {
            // Clearing an empty bag raises nothing.
            if (_bag.Count > 0)
            {
                // The keys are copied first because the live key view is empty after Clear, which
                // would leave nothing to notify for.
                var keysToRemove = _bag.Keys.ToArray();
                _bag.Clear();
                OnPropertyChanged("Item[]");
                foreach (var key in keysToRemove)
                {
                    OnPropertyChanged(key);
                }
            }
        }

        /// <summary>
        /// Determines whether the <see cref="PropertyBag"/> contains a key and value.
        /// </summary>
        ///
        /// <param name="item">
        /// The pair to locate in the <see cref="PropertyBag"/>.
        /// </param>
        ///
        /// <returns>
        /// true if the item is in the <see cref="PropertyBag"/>; otherwise, false.
        /// </returns>
        public bool Contains(KeyValuePair<string, object> item)
        {
            // True only when the key is present and its stored value is equal too.
            return _bag.Contains(item);
        }

        /// <summary>
        /// Copies the elements of the <see cref="PropertyBag"/> to an Array, starting at a particular
        /// Array index.
        /// </summary>
        ///
        /// <param name="array">
        /// The one-dimensional Array that is the destination of the elements copied from
        /// <see cref="PropertyBag"/>.
        /// </param>
        /// <param name="arrayIndex">
        /// The zero-based index in array at which copying begins.
        /// </param>
        public void CopyTo(KeyValuePair<string, object>[] array, int arrayIndex)
        {
            ((ICollection<KeyValuePair<string, object>>)_bag).CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// Gets the number of items in the <see cref="PropertyBag"/>.
        /// </summary>
        ///
        /// <value>
        /// The count.
        /// </value>
        public int Count
        {
            get { return _bag.Count; }
        }

        /// <summary>
        /// Boolean to indicate whether the <see cref="PropertyBag"/> is read-only.
        /// </summary>
        ///
        /// <value>
        /// true if this Collection is read only, false if not.
        /// </value>
        public bool IsReadOnly
        {
            // Always false for the wrapped Dictionary.
            get { return ((ICollection<KeyValuePair<string, object>>)_bag).IsReadOnly; }
        }

        /// <summary>
        /// Removes the specified key and value from the properties stored in the <see cref="PropertyBag"/>.
        /// </summary>
        ///
        /// <param name="item">
        /// The KeyValuePair to remove.
        /// </param>
        ///
        /// <returns>
        /// true if the item is successfully removed; otherwise, false.
        /// </returns>
        public bool Remove(KeyValuePair<string, object> item)
        {
            // Removes only when the stored value also equals item.Value. A key match alone is not
            // enough, and a failed removal raises nothing.
            bool result = ((ICollection<KeyValuePair<string, object>>)_bag).Remove(item);
            if (result)
            {
                OnPropertyChanged("Item[]");
                OnPropertyChanged(item.Key);
            }
            return result;
        }

        /// <summary>
        /// Returns an enumerator that iterates through the <see cref="PropertyBag"/>.
        /// </summary>
        ///
        /// <returns>
        /// An enumerator that can be used to iterate through the collection.
        /// </returns>
        public IEnumerator<KeyValuePair<string, object>> GetEnumerator()
        {
            // Changing the bag while enumerating makes the enumerator throw on its next step.
            return _bag.GetEnumerator();
        }

        /// <summary>
        /// Returns an enumerator that iterates through the PropertyBag.
        /// </summary>
        ///
        /// <returns>
        /// An enumerator that can be used to iterate through the collection.
        /// </returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return ((IEnumerable)_bag).GetEnumerator();
        }

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Called when [property changed].
        /// </summary>
        ///
        /// <param name="propertyName">
        /// Name of the property.
        /// </param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The handler is copied to a local so that a handler removed between the check and the
            // call cannot cause a null invocation.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
