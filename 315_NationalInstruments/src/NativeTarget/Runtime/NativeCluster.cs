/*
 * Holds a native cluster's field values in a fixed-length array tied to the native data type they
 * came from. Field names are not stored per instance; they are fetched on demand from the shared
 * NativeClusterInfo cache keyed by that type. Copying, enumeration, equality and hashing all
 * combine those names with the stored values, so two clusters match only when both their field
 * names and their values line up in order.
 */
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataValues;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.NativeTarget.Runtime
{
    [DataTypeDescriptor(typeof(NationalInstruments.Restricted.Core.DataValues.ClusterDescriptor<>))]
    internal sealed class NativeCluster : ICluster, IEnumerable<object>, IDeepCopyData, System.IEquatable<NativeCluster>
    {
        private readonly NativeDataType _nativeDataType;
        private readonly object[] _values;

        /// <summary>
        /// The array length is fixed here from fieldCount; every slot starts null until a caller
        /// fills it through the indexer.
        /// </summary>
        internal NativeCluster(NativeDataType nativeDataType, int fieldCount)
        {
            _nativeDataType = nativeDataType;
            _values = new object[fieldCount];
        }

        /// <summary>
        /// Looked up on every access; the first request for a given type queries the native
        /// runtime, and later ones return the cached list.
        /// </summary>
        public IList<string> Names
        {
            get
            {
                return NativeClusterInfo.Instance.GetClusterNames(_nativeDataType);
            }
        }

        public object this[int index]
        {
            get { return _values[index]; }
            set { _values[index] = value; }
        }

        public int Count
        {
            get { return _values.Length; }
        }

        public IEnumerator GetEnumerator()
        {
            for (int i = 0; i < Count; i++)
            {
                yield return this[i];
            }
        }

        IEnumerator<object> IEnumerable<object>.GetEnumerator()
        {
            for (int i = 0; i < Count; i++)
            {
                yield return this[i];
            }
        }

        /// <summary>
        /// Each field is copied with DataCopyHelper.DeepCopy, but the clone keeps a reference to
        /// the same native data type, so its names resolve to the same cache entry.
        /// </summary>
        public NativeCluster DeepCopyTyped()
        {
            NativeCluster clone = new NativeCluster(_nativeDataType, _values.Length);

            int index = 0;
            foreach (object value in _values)
            {
                clone[index] = DataCopyHelper.DeepCopy(value);
                index++;
            }

            return clone;
        }

        /// <summary>
        /// Returns a copy of the data. This may or may not be a copy of value semantics, per the IDataTypeDescriptor's definition.
        /// </summary>
        /// <returns>A copy of value semantics if supported, or ShallowCopy if not.</returns>
        public object DeepCopy()
        {
            return DeepCopyTyped();
        }

        public override string ToString()
        {
            return this.GetStringRepresentation();
        }

        public bool Equals(NativeCluster other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Values are compared pairwise with their own Equals, in field order, after the name
            // lists match.
            return Names.SequenceEqual(other.Names) && _values.SequenceEqual(other._values);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            if (!(obj is ICluster))
            {
                return false;
            }

            ICluster other = obj as ICluster;
            // Any ICluster is accepted, and this cluster's enumerated values are compared with the
            // other's, so a different ICluster type can compare equal.
            return Names.SequenceEqual(other.Names) && this.SequenceEqual(other);
        }

        public override int GetHashCode()
        {
            int hash = 0;
            if (Names != null)
            {
                foreach (string name in Names)
                {
                    // Each name folds into the running hash. With names "a" and "b", hash becomes
                    // h(a), then (h(a) * 397) ^ h(b). Null values below add 0.
                    hash = (hash * 397) ^ name.GetHashCode();
                }
            }

            if (_values != null)
            {
                foreach (object value in _values)
                {
                    hash = (hash * 397) ^ (value != null ? value.GetHashCode() : 0);
                }
            }

            return hash;
        }

        public static bool operator ==(NativeCluster left, NativeCluster right)
        {
            // The static object.Equals handles null operands, then calls the Equals(object)
            // override.
            return Equals(left, right);
        }

        public static bool operator !=(NativeCluster left, NativeCluster right)
        {
            return !Equals(left, right);
        }
    }
}
