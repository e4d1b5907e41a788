/*
 * Exposes the named attributes of a DataSocketData object as a non-generic IDictionary keyed by
 * string, passing reads and writes to the IAxDataSocketData interface taken from that object's
 * Data property. Each attribute value comes back wrapped in a new DataSocketData built from
 * GetAttribute, and Add creates the entry before assigning its value through that wrapper. A
 * version counter bumped by Add, Remove and Clear lets the nested enumerator, which snapshots the
 * attribute names when created, detect changes made during enumeration. The object-keyed interface
 * members check that the key is a non-null string and then forward to the string overloads.
 */
using System;
using System.Collections;
using System.Globalization;

using NationalInstruments.Net.Internal;
using static NationalInstruments.Net.Internal.Win32;
using NationalInstruments.Restricted;

namespace NationalInstruments.Net
{
    /// <summary>
    /// Represents the attribute dictionary of the <see cref="DataSocketData"/> object.
    /// </summary>
    public class DataSocketAttributeDictionary : IDictionary
    {
        /// <summary>
        /// Attribute store shared with the owning DataSocketData; most members check it for null
        /// through CheckWrapperState before using it.
        /// </summary>
        private IAxDataSocketData _attributes;
        /// <summary>
        /// Change counter that enumerators compare against; it starts at 0 and wraps back to 0
        /// after Int32.MaxValue.
        /// </summary>
        private int _version;

        #region Constructors

        /// <summary>
        /// Initializes an instance of the <see cref="DataSocketAttributeDictionary"/> class with the specified
        /// internal attribute list interface.
        /// </summary>
        internal DataSocketAttributeDictionary(DataSocketData dataSocketData)
        {
            // Only the interface reference is kept, so this dictionary and the DataSocketData it
            // came from work on the same store.
            _attributes = dataSocketData.Data;
            _version = 0;
        }

        #endregion

        #region Object Overrides

        /// <include file='Nationalinstruments.Net.Doc/ObjectOverrides.xml' path='/Overrides/ToString/*'/>
        public override string ToString()
        {
            return String.Format(CultureInfo.CurrentCulture,
                "{0}: Count={1}",
                GetType().Name, Count);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the <see cref="DataSocketData"/> object associated with the given attribute name.
        /// </summary>
        public DataSocketData this[string attributeName]
        {
            get
            {
                // The wrapper check runs before argument validation, so a disposed wrapper reports
                // disposal even when the name is also null.
                CheckWrapperState();

                if (attributeName == null)
                {
                    throw ExceptionBuilderBase.ArgumentNull("attributeName");
                }

                // A missing name throws instead of returning null, so callers that may miss should
                // call Contains first.
                if (!_attributes.HasAttribute(attributeName))
                {
                    throw ExceptionBuilderBase.ArgumentOutOfRange("index");
                }

                // Add passes the same kind of boxed zero as the second argument of GetAttribute.
                object dataAttributeData = 0;
                // Each read builds a new wrapper, so two reads of the same name return distinct
                // DataSocketData objects.
                return new DataSocketData(_attributes.GetAttribute(attributeName, dataAttributeData));
            }
        }

        object IDictionary.this[object key]
        {
            get
            {
                if (key == null)
                {
                    throw ExceptionBuilderBase.ArgumentNull("key");
                }

                // Keys are not converted; an int key such as 5 fails here instead of being looked
                // up as "5".
                if (!(key is string))
                {
                    throw ExceptionBuilder.DataAttributesCanOnlyBeIndexedByString();
                }

                return this[(string)key];
            }
            set
            {
                // Writing through the IDictionary indexer always throws; values are set with Add
                // or through the Value of the returned DataSocketData.
                throw ExceptionBuilder.DataAttributesCanNotBeSetViaIndexer();
            }
        }

        #endregion

        #region Public Methods

        /// <include file='Nationalinstruments.Net.Doc/IDictionary.xml' path='IDictionary/Count/*'/>
        /// <include file='NationalInstruments.Net.Doc/DataSocketAttributeDictionary.xml' path='/DataSocketAttributeDictionary/Count/*'/>
        public int Count
        {
            get
            {
                // Count fetches the full name list on every access, so it always reflects the
                // store's current contents and costs one name query per call.
                return GetNames().Length;
            }
        }

        /// <include file='Nationalinstruments.Net.Doc/IDictionary.xml' path='IDictionary/IsFixedSize/*'/>
        /// <include file='NationalInstruments.Net.Doc/DataSocketAttributeDictionary.xml' path='/DataSocketAttributeDictionary/IsFixedSize/*'/>
        bool IDictionary.IsFixedSize
        {
            get
            {
                // Not fixed-size because Add, Remove and Clear change the number of attributes.
                return false;
            }
        }

        /// <include file='Nationalinstruments.Net.Doc/IDictionary.xml' path='IDictionary/IsReadOnly/*'/>
        /// <include file='NationalInstruments.Net.Doc/DataSocketAttributeDictionary.xml' path='/DataSocketAttributeDictionary/IsReadOnly/*'/>
        bool IDictionary.IsReadOnly
        {
            get
            {
                // Not read-only because Add, Remove and Clear change the store, even though the
                // indexer setter refuses writes.
                return false;
            }
        }

        /// <include file='Nationalinstruments.Net.Doc/ICollection.xml' path='ICollection/IsSynchronized/*'/>
        /// <include file='NationalInstruments.Net.Doc/DataSocketAttributeDictionary.xml' path='/DataSocketAttributeDictionary/IsSynchronized/*'/>
        bool ICollection.IsSynchronized
        {
            get
            {
                // No locking is done here; SyncRoot returns this instance for callers that lock
                // themselves.
                return false;
            }
        }

        /// <include file='Nationalinstruments.Net.Doc/IDictionary.xml' path='IDictionary/Keys/*'/>
        /// <include file='NationalInstruments.Net.Doc/DataSocketAttributeDictionary.xml' path='/DataSocketAttributeDictionary/Keys/*'/>
        ICollection IDictionary.Keys
        {
            get
            {
                // Keys is the name array as read at this moment; later changes to the dictionary
                // do not show up in it.
                return GetNames();
            }
        }

        /// <summary>
        /// Gets a string array containing the names of all of the attributes in the dictionary.
        /// </summary>
        public string[] GetNames()
        {
            CheckWrapperState();

            // The cast expects the store to return a string array and throws InvalidCastException
            // if it returns anything else.
            return (string[])_attributes.GetAttributeNames();
        }

        /// <include file='Nationalinstruments.Net.Doc/ICollection.xml' path='ICollection/SyncRoot/*'/>
        /// <include file='NationalInstruments.Net.Doc/DataSocketAttributeDictionary.xml' path='/DataSocketAttributeDictionary/SyncRoot/*'/>
        object ICollection.SyncRoot
        {
            get
            {
                return this;
            }
        }

        /// <include file='Nationalinstruments.Net.Doc/IDictionary.xml' path='IDictionary/Values/*'/>
        /// <include file='NationalInstruments.Net.Doc/DataSocketAttributeDictionary.xml' path='/DataSocketAttributeDictionary/Values/*'/>
        ICollection IDictionary.Values
        {
            get
            {
                // The array is sized from one name query and filled by an enumerator that takes
                // its own snapshot, so both read the store separately.
                DataSocketData[] values = new DataSocketData[Count];
                int index = 0;
                foreach (DataSocketAttribute attribute in this)
                {
                    // Each enumerated item is a DataSocketAttribute whose Data is the wrapper
                    // fetched through the string indexer.
                    values[index++] = attribute.Data;
                }

                return values;
            }
        }

        /// <include file='NationalInstruments.Net.Doc/DataSocketAttributeDictionary.xml' path='/DataSocketAttributeDictionary/Add[@name="attributeName_object"]/*'/>
        public DataSocketData Add(string attributeName, object value)
        {
            CheckWrapperState();

            if (attributeName == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("attributeName");
            }

            // Duplicate names are rejected here; the store is not asked to overwrite an existing
            // attribute.
            if (Contains(attributeName))
            {
                throw ExceptionBuilder.DataAttributesCanNotAddExistingKey(attributeName);
            }

            // A null value skips the type check and is assigned as null through the wrapper
            // further down.
            if (value != null && !DataSocketData.ValueProxy.IsTypeSupported(value.GetType()))
            {
                throw ExceptionBuilder.DataSocketDataDoesNotSupportType(value.GetType());
            }

            object dataAttributeData = 0;
            // The attribute is first created with a boxed zero, then wrapped, and only then given
            // the caller's value.
            _attributes.SetAttribute(attributeName, dataAttributeData);
            // The version changes as soon as the store does, so an open enumerator fails on its
            // next call even if the value assignment below throws.
            UpdateVersion();
            DataSocketData dataSocketData = new DataSocketData(_attributes.GetAttribute(attributeName, dataAttributeData));
            // Assigning through the wrapper's Value setter sends the caller's value along the same
            // path as any other write to a DataSocketData.
            dataSocketData.Value = value;
            return dataSocketData;
        }

        void IDictionary.Add(object key, object val)
        {
            if (key == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("key");
            }

            if (!(key is string))
            {
                throw ExceptionBuilder.DataAttributesCanOnlyBeIndexedByString();
            }

            // Forwards to the typed Add; its returned wrapper is dropped because IDictionary.Add
            // returns nothing.
            Add((string)key, val);
        }

        /// <include file='Nationalinstruments.Net.Doc/IDictionary.xml' path='IDictionary/Clear/*'/>
        /// <include file='NationalInstruments.Net.Doc/DataSocketAttributeDictionary.xml' path='/DataSocketAttributeDictionary/Clear/*'/>
        public void Clear()
        {
            CheckWrapperState();

            // The names are read into an array before any deletion, so the loop walks a fixed list
            // while the store shrinks.
            foreach (string attributeName in GetNames())
            {
                _attributes.DeleteAttribute(attributeName);
            }

            // The version is bumped once after all deletions, even when there was nothing to
            // delete, so open enumerators fail afterwards in either case.
            UpdateVersion();
        }

        /// <include file='Nationalinstruments.Net.Doc/IDictionary.xml' path='IDictionary/Contains/*'/>
        /// <include file='NationalInstruments.Net.Doc/DataSocketAttributeDictionary.xml' path='/DataSocketAttributeDictionary/Contains/*'/>
        public bool Contains(string attributeName)
        {
            CheckWrapperState();

            if (attributeName == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("attributeName");
            }

            return _attributes.HasAttribute(attributeName);
        }

        bool IDictionary.Contains(object key)
        {
            if (key == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("key");
            }

            if (!(key is string))
            {
                throw ExceptionBuilder.DataAttributesCanOnlyBeIndexedByString();
            }

            return Contains((string)key);
        }

        void ICollection.CopyTo(Array array, int index)
        {
            // Copying to an array always throws; GetNames or the enumerator give access to the
            // contents instead.
            throw ExceptionBuilder.DataAttributesCannotBeCopiedToArray();
        }

        /// <include file='Nationalinstruments.Net.Doc/IEnumerable.xml' path='IEnumerable/GetEnumerator/*'/>
        /// <include file='NationalInstruments.Net.Doc/DataSocketAttributeDictionary.xml' path='/DataSocketAttributeDictionary/GetEnumerator/*'/>
        public IEnumerator GetEnumerator()
        {
            // Each call creates an enumerator that captures the current version and name list.
            return new DataSocketAttributeDictionaryEnumerator(this);
        }

        IDictionaryEnumerator IDictionary.GetEnumerator()
        {
            return new DataSocketAttributeDictionaryEnumerator(this);
        }

        /// <include file='Nationalinstruments.Net.Doc/IDictionary.xml' path='IDictionary/Remove/*'/>
        /// <include file='NationalInstruments.Net.Doc/DataSocketAttributeDictionary.xml' path='/DataSocketAttributeDictionary/Remove/*'/>
        public void Remove(string attributeName)
        {
            CheckWrapperState();

            if (attributeName == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("attributeName");
            }

            // No Contains check is made here; how a missing name is handled is left to
            // DeleteAttribute, and the version is bumped whenever that call returns.
            _attributes.DeleteAttribute(attributeName);

            UpdateVersion();
        }

        void IDictionary.Remove(object key)
        {
            if (key == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("key");
            }

            if (!(key is string))
            {
                throw ExceptionBuilder.DataAttributesCanOnlyBeIndexedByString();
            }

            Remove((string)key);
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Check that the wrapper is valid, otherwise it either has been disposed or is no longer valid
        /// because the connection has been closed.
        /// </summary>
        private void CheckWrapperState()
        {
            if (_attributes == null)
            {
                // The disposal message names DataSocketData rather than this class.
                throw ExceptionBuilderBase.ObjectDisposed(
                    typeof(DataSocketData).FullName);
            }
        }

        private void UpdateVersion()
        {
            // Resetting at the maximum keeps the counter non-negative; for example, from
            // 2147483647 the next change gives 0 instead of overflowing.
            if (_version == Int32.MaxValue)
            {
                _version = 0;
            }
            else
            {
                _version++;
            }
        }

        #endregion

        #region Private Classes

        /// <summary>
        /// Enumerator of the attributes stored in a dictionary.
        /// </summary>
        private class DataSocketAttributeDictionaryEnumerator : IDictionaryEnumerator
        {
            private DataSocketAttributeDictionary _dictionary;
            private int _version;
            /// <summary>
            /// Names captured at creation; values are still fetched live from the dictionary on
            /// each access.
            /// </summary>
            private string[] _attributeNames;

            private int _index;
            internal DataSocketAttributeDictionaryEnumerator(DataSocketAttributeDictionary collection)
            {
                _dictionary = collection;
                _version = _dictionary._version;
                _attributeNames = _dictionary.GetNames();
                // -1 marks the position before the first name; MoveNext increments before
                // comparing.
                _index = -1;
            }

            public object Current
            {
                get
                {
                    CheckVersionState();

                    CheckCurrentState();

                    string attributeName = _attributeNames[_index];
                    // A new DataSocketAttribute is built on every Current read, pairing the
                    // captured name with a freshly fetched wrapper.
                    return new DataSocketAttribute(attributeName, _dictionary[attributeName]);
                }
            }

            public bool MoveNext()
            {
                CheckVersionState();

                // With two names, successive calls move the index to 0, 1 and 2 and return true,
                // true, false; later calls keep incrementing and keep returning false.
                return (++_index) < (_attributeNames.Length);
            }

            public void Reset()
            {
                // Reset also checks the version, so once the dictionary has changed this
                // enumerator cannot be reused and a new one is needed.
                CheckVersionState();

                _index = -1;
            }

            DictionaryEntry IDictionaryEnumerator.Entry
            {
                get
                {
                    CheckVersionState();

                    CheckCurrentState();

                    string attributeName = _attributeNames[_index];
                    // The entry's key is the attribute name string and its value is the
                    // DataSocketData from the indexer.
                    return new DictionaryEntry(attributeName, _dictionary[attributeName]);
                }
            }

            object IDictionaryEnumerator.Key
            {
                get
                {
                    CheckVersionState();

                    CheckCurrentState();

                    return _attributeNames[_index];
                }
            }

            object IDictionaryEnumerator.Value
            {
                get
                {
                    CheckVersionState();

                    CheckCurrentState();

                    string attributeName = _attributeNames[_index];
                    return _dictionary[attributeName];
                }
            }

            private void CheckVersionState()
            {
                // Any Add, Remove or Clear after this enumerator was created makes every one of
                // its members throw from here on.
                if (_version != _dictionary._version)
                {
                    throw ExceptionBuilder.AttributeCollectionHasChanged();
                }
            }

            private void CheckCurrentState()
            {
                // Below zero means MoveNext has not yet been called since creation or Reset.
                if (_index < 0)
                {
                    throw ExceptionBuilder.AttributeEnumerationHasNotStarted();
                }
                else if (_index >= _attributeNames.Length)
                {
                    throw ExceptionBuilder.AttributeEnumerationHasEnded();
                }
            }
        }

        #endregion
    }
}
