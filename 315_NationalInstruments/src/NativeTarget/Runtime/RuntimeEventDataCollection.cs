using System.Collections.Generic;
using System.Reflection;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using System.Diagnostics.CodeAnalysis;
using System;
using System.Linq;
using System.Collections;

namespace NationalInstruments.NativeTarget.Runtime
{
    // This should not be public since there's no public events at the moment.
    internal class RuntimeEventDataCollection : ICluster
    {
        /// <summary>
        /// Names and values come from the public fields of eventData. A null eventData gives an
        /// empty collection with Count zero.
        /// </summary>
        private Lazy<List<string>> _names;
        private object _eventData;

        // MemberInfo.GetValue is expensive and caching this in a list is a performance optimization.
        private List<FieldInfo> _fields=new List<FieldInfo>();

        public RuntimeEventDataCollection(object eventData)
        {
            _eventData = eventData;
            if (eventData != null)
            {
                _fields.AddRange(eventData.GetType().GetFields());
            }

            _names = new Lazy<List<string>>(() => _fields.Select(f => f.Name).ToList());
        }

        public IList<string> Names => _names.Value;

        /// <summary>
        /// Indices follow GetFields order. An index out of range throws from the list.
        /// </summary>
        public object this[int index] { get => _fields[index].GetValue(_eventData); set => _fields[index].SetValue(_eventData, value); }

        public int Count => _fields.Count;

        /// <summary>
        /// Enumeration reads the live fields, as the indexer does.
        /// </summary>
        public IEnumerator<object> GetEnumerator()
        {
            return _fields.Select(f => f.GetValue(_eventData)).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public object DeepCopy()
        {
            throw new NotSupportedException();
        }
    }
}
