using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.DataValues
{
    /// <summary>
    /// A cluster that stands on its own: named fields, each identified by its position, whose values are set
    /// after the cluster is made (unset fields hold null).
    /// </summary>
    [Serializable]
    public class DynamicCluster : ICluster, IEquatable<DynamicCluster>
    {
        private readonly List<string> _names;
        private readonly object[] _fields;

        /// <summary>
        /// Makes a cluster with the given field names and no values yet.
        /// </summary>
        public DynamicCluster(params string[] names)
            : this((IEnumerable<string>)names)
        {
        }

        /// <summary>
        /// Makes a cluster with the given field names and no values yet.
        /// </summary>
        public DynamicCluster(IEnumerable<string> names)
        {
            _names = new List<string>(names);
            _fields = new object[_names.Count];
        }

        /// <summary>
        /// Makes a cluster with the given field names and values, in the same order.
        /// </summary>
        public DynamicCluster(IEnumerable<string> names, IEnumerable<object> values)
            : this(names)
        {
            var fieldValues = values.ToList();
            if (fieldValues.Count != _fields.Length)
            {
                throw new ArgumentException("The number of values must match the number of names.", nameof(values));
            }
            fieldValues.CopyTo(_fields);
        }

        /// <inheritdoc/>
        public object this[int index]
        {
            get { return _fields[index]; }
            set { _fields[index] = value; }
        }

        /// <inheritdoc/>
        public IList<string> Names => _names.AsReadOnly();

        /// <inheritdoc/>
        public int Count => _fields.Length;

        /// <inheritdoc/>
        public IEnumerator<object> GetEnumerator() => ((IEnumerable<object>)_fields).GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => _fields.GetEnumerator();

        /// <summary>
        /// Makes a cluster with the same names and a deep copy of each value.
        /// </summary>
        public object DeepCopy() => new DynamicCluster(_names, _fields.Select(field => DataCopyHelper.DeepCopy(field)));

        /// <inheritdoc/>
        public bool Equals(DynamicCluster other) => Equals((object)other);

        /// <summary>
        /// A cluster equals any cluster with the same names and equal values in the same order.
        /// </summary>
        public override bool Equals(object obj)
        {
            var cluster = obj as ICluster;
            return cluster != null && Names.SequenceEqual(cluster.Names) && this.SequenceEqual(cluster);
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            return _names.Select(name => name?.GetHashCode() ?? 0)
                .Concat(_fields.Select(field => field?.GetHashCode() ?? 0))
                .Aggregate(0, HashCodeHelper.CombineHashCodes);
        }

        /// <inheritdoc/>
        public override string ToString() => this.GetStringRepresentation();
    }
}
