/*
 * Stores named properties in three parallel lists of names, types and values, where one index in
 * every list describes one property. The constructors require the input sequences to have equal
 * counts; the two-argument form fills each value with its type's default. AddProperty rejects a
 * name already present and appends to all three lists, and RemoveProperty deletes the same index
 * from each, so the lists stay aligned. Lookups find a name by linear search and return null for
 * an unknown name, while SetPropertyValue ignores one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.VI.SourceModel.Data
{
    // This class represents a data context that is built from API calls
    /// <summary>
    /// <undoc />
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Uncompiled", Justification="TODO")]
    public class UncompiledDataContext : IEditDataContext
    {
        /// <summary>
        /// These lists are parallel: index i in _names, _types and _values is the same property, so
        /// every add or remove must touch all three.
        /// </summary>
        private List<string> _names;
        private List<BuiltinDataType> _types;
        private List<object> _values;

        /// <summary>
        /// <undoc />
        /// </summary>
        public UncompiledDataContext() : this(new string[0], new BuiltinDataType[0], new object[0])
        {
        }

        /// <summary>
        /// <undoc />
        /// </summary>
        public UncompiledDataContext(IEnumerable<string> names, IEnumerable<BuiltinDataType> types)
        {
            // Count() enumerates each sequence; a mismatch, such as two names with one type,
            // throws before any list is built.
            if (names.Count() != types.Count())
            {
                throw new ArgumentException("enumeration counts do not match");
            }
            _names = names.ToList();
            _types = types.ToList();
            _values = new List<object>();

            // Walking types in the same order as _types gets each property's default at the
            // matching index.
            foreach (BuiltinDataType type in types)
            {
                _values.Add(GetDefaultForType(type));
            }
        }

        /// <summary>
        /// <undoc />
        /// </summary>
        public UncompiledDataContext(IEnumerable<string> names, IEnumerable<BuiltinDataType> types, IEnumerable<object> values)
        {
            // All three counts must match; the values are stored as given and in order, with no
            // default substitution.
            if (names.Count() != types.Count() || names.Count() != values.Count())
            {
                throw new ArgumentException("enumeration counts do not match");
            }
            _names = names.ToList();
            _types = types.ToList();
            _values = values.ToList();
        }

        /// <summary>
        /// <undoc />
        /// </summary>
        public void AddProperty(string name, BuiltinDataType type)
        {
            // The default comes from the type, and the three-argument overload then applies the
            // duplicate-name check.
            AddProperty(name, type, GetDefaultForType(type));
        }

        /// <summary>
        /// <undoc />
        /// </summary>
        public void AddProperty(string name, BuiltinDataType type, object value)
        {
            // Names are compared with string ==, which is ordinal and case-sensitive, so "Value"
            // and "value" count as two properties.
            int index = _names.FindIndex(n=>{return n==name;});
            if(index >= 0)
            {
                throw new ArgumentException("a property with that name already exists");
            }
            _names.Add(name);
            _types.Add(type);
            _values.Add(value);
        }

        /// <summary>
        /// <undoc />
        /// </summary>
        public void RemoveProperty(string name)
        {
            int index = _names.FindIndex(n=>{return n==name;});
            if(index < 0)
            {
                throw new ArgumentException("no property with that name exists");
            }
            // Removing one index from each list keeps them aligned; every later property shifts
            // down by one.
            _names.RemoveAt(index);
            _types.RemoveAt(index);
            _values.RemoveAt(index);
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification="TODO")]
        private object GetDefaultForType(BuiltinDataType type)
        {
            return type.CreateDefaultValue();
        }

        // IEditDataContext Members.

        /// <summary>
        /// <undoc />
        /// </summary>
        public IEnumerable<string> PropertyNames
        { 
            get
            {
                // The live list is returned rather than a copy, so later adds and removes show
                // through it.
                return _names;
            }
        }

        /// <summary>
        /// <undoc />
        /// </summary>
        public IDataType GetPropertyType(string propertyName)
        {
            // The stored BuiltinDataType is returned as IDataType; an unknown name gives null.
            int index = _names.FindIndex(name=>{return name==propertyName;});
            if(index >= 0)
            {
                return _types[index];
            }
            return null;
        }

        /// <summary>
        /// <undoc />
        /// </summary>
        public object GetPropertyValue(string propertyName)
        {
            int index = _names.FindIndex(name=>{return name==propertyName;});
            if(index >= 0)
            {
                return _values[index];
            }
            return null;
        }

        /// <summary>
        /// <undoc />
        /// </summary>
        public void SetPropertyValue(string propertyName, object value)
        {
            // An unknown name is a silent no-op here, whereas RemoveProperty throws for one.
            int index = _names.FindIndex(name=>{return name==propertyName;});
            if(index >= 0)
            {
                _values[index] = value;
            }
        }
    }
}
