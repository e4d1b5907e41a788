using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.Restricted.Core.DataValues;
using NationalInstruments.Core;
using System.Runtime.Serialization;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Primitives;

namespace NationalInstruments.DataValues
{
    /// <summary>
    /// An indexing cluster is a member of a <see cref="ClusterFieldCollection"/>.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
    [Serializable]
    [DataTypeDescriptor(typeof(ClusterDescriptor<>))]
    [CLSCompliant(true)]
    public class IndexingCluster : ICluster, IDeepCopyData, IEquatable<IndexingCluster>, ISerializable
    {
        /// <summary>
        /// Collection of names of the cluster elements.  If null, the <see cref="FieldCollection"/>
        /// is used instead.
        /// </summary>
        private readonly IList<string> _names;

        /// <summary>
        /// Field values of an indepent cluster.  Null for clusterrs that are a part of
        /// a collection.
        /// </summary>
        private readonly IList<object> _fields;

        /// <summary>
        /// Constructs an indepent cluster from the given names and field values.
        /// Field values are deep-copied.
        /// </summary>
        /// <param name="names">Enumerable containing field names.</param>
        /// <param name="fields">Enumerable containing field values.</param>
        private IndexingCluster(IEnumerable<string> names, IEnumerable<object> fields)
        {
            // Names are copied into a new list, so later changes to the source do not reach this
            // cluster.
            _names = new List<string>(names);
            _fields = new List<object>();
            foreach (var field in fields)
            {
                // Each field is deep-copied, so the new cluster shares no changeable field values
                // with its source. A null field fails here.
                _fields.Add(DataCopyHelper.DeepCopy(field));
            }

            // The assert runs only in debug builds; release builds accept mismatched counts.
            Debug.Assert(_fields.Count == _names.Count, "Cardinality of fields does not match names.");
        }

        /// <summary>
        /// Constructs a new instance of an indepent cluster that indexes into the given
        /// cluster collection.
        /// </summary>
        /// <param name="fieldCollection">The cluster collection to index into.</param>
        /// <param name="index">The cluster to access.</param>
        public IndexingCluster(ClusterFieldCollection fieldCollection, int index)
        {
            // A bound cluster leaves _names and _fields null, so every access goes through the
            // collection.
            FieldCollection = fieldCollection;
            ClusterIndex = index;
        }

        #region IndexingCluster Properties

        /// <summary>
        /// Gets the <see cref="ClusterFieldCollection"/> that this
        /// cluster is associated with.
        /// </summary>
        public ClusterFieldCollection FieldCollection { get; private set; }

        /// <summary>
        /// Gets the index of the cluster this indexing cluster refers to.
        /// </summary>
        public int ClusterIndex { get; private set; }

        #endregion

        #region ICluster Members
        /// <inheritdoc/>
        public IList<string> Names
        {
            // A null _names means the cluster is bound, so names come from the shared collection.
            get { return _names ?? FieldCollection.Names; }
        }

        /// <inheritdoc/>
        public object this[int index]
        {
            get
            {
                // The getter picks the mode by checking _fields, while the setter and Count check
                // FieldCollection; both mean the same thing only while exactly one of them is set.
                return _fields != null ? _fields[index] : FieldCollection.GetFieldForCluster(index, ClusterIndex);
            }

            set
            {
                if (FieldCollection != null)
                {
                    // Writes on a bound cluster change the shared collection, so every cluster on
                    // the same collection sees them.
                    FieldCollection.SetFieldForCluster(value, index, ClusterIndex);
                }
                else 
                {
                    _fields[index] = value;
                }
            }
        }

        /// <inheritdoc/>
        /// <remarks>
        /// For independent indexing clusters, the count is from the internally stored fields.
        /// For indexing clusters that are part of a cluster collection, the count is from
        /// the associated collection.
        /// </remarks>
        public int Count
        {
            get 
            {
                return FieldCollection != null ? FieldCollection.FieldCount : _fields.Count;
            }
        }

        /// <inheritdoc/>
        public IEnumerator<object> GetEnumerator()
        {
            // Count is read again on every pass, so the fields are visited through the indexer in
            // either mode.
            for (int i = 0; i < Count; i++)
            {
                yield return this[i];
            }
        }

        /// <inheritdoc/>
        IEnumerator IEnumerable.GetEnumerator()
        {
            for (int i = 0; i < Count; i++)
            {
                yield return this[i];
            }
        }

        /// <inheritdoc/>
        /// <remarks>
        /// Field names for an independent indexing cluster are deep-copied.  Field names
        /// for an indexing cluster that is a member of a collection have a normal
        /// reference to shared memory.
        /// </remarks>
        public object DeepCopy()
        {
            return DeepCopyTyped();
        }
        #endregion

        /// <summary>
        /// Generates a deep copy of the cluster.
        /// Only defined for independent, unbound clusters.  Names are deep copied.
        /// </summary>
        /// <returns>A clone of the cluster.</returns>
        public IndexingCluster DeepCopyTyped()
        {
            // Builds an independent cluster from the current names and values, even when this
            // cluster is bound.
            return new IndexingCluster(Names, this);
        }

        /// <inheritdoc/>
        public bool Equals(IndexingCluster other)
        {
            // Equal means the same names and the same fields in the same order.
            return other != null && other.Names.SequenceEqual(Names) && other.SequenceEqual(this);
        }

        /// <summary>
        /// Determines if an object is equal to this cluster.
        /// The object will be considered equal if it is another cluster
        /// with all identical fields.
        /// </summary>
        /// <param name="obj">An object to compare to the current cluster.</param>
        /// <returns>
        /// true if <paramref name="obj"/> and this instance are the same type and represent the same value; otherwise, false.
        /// </returns>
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

            // Any ICluster, not just an IndexingCluster, may be equal when names and fields match.
            if (!(obj is ICluster))
            {
                return false;
            }

            ICluster cluster = obj as ICluster;
            return Names.SequenceEqual(cluster.Names) && this.SequenceEqual(cluster);
        }

        /// <summary>
        /// Gets a hash code for a cluster.  All non-null values are combined.
        /// </summary>
        /// <returns>
        /// A hash code for the current cluster.
        /// </returns>
        public override int GetHashCode()
        {
            // Null names and null values hash as 0, so they do not fail the hash.
            IEnumerable<int> names = Names == null ? null : Names.Select(n => n != null ? n.GetHashCode() : 0);
            if (names == null)
            {
                names = Enumerable.Empty<int>();
            }

            IEnumerable<int> valueHashCodes = this.Select(v => v != null ? v.GetHashCode() : 0);
            // Names and values are folded together in order, so equal clusters give equal hash
            // codes.
            return (names.Concat(valueHashCodes)).Aggregate(0, HashCodeHelper.CombineHashCodes);
        }

        /// <summary>
        /// Indicates equality.
        /// </summary>
        /// <param name="left">The value to check on the left hand side of the operator.</param>
        /// <param name="right">That value to check on the right hand side of the operator.</param>
        /// <returns><code>True</code> if the values are equal, <code>false</code> otherwise.</returns>
        public static bool operator ==(IndexingCluster left, IndexingCluster right)
        {
            // Object.Equals handles nulls on either side before calling the override.
            return Object.Equals(left, right);
        }

        /// <summary>
        /// Indicates inequality.
        /// </summary>
        /// <param name="left">The value to check on the left hand side of the operator.</param>
        /// <param name="right">That value to check on the right hand side of the operator.</param>
        /// <returns><code>True</code> if the values are not equal, <code>false</code> otherwise.</returns>
        public static bool operator !=(IndexingCluster left, IndexingCluster right)
        {
            return !Object.Equals(left, right);
        }

        /// <summary>
        /// Generates a string that represents the cluster.
        /// </summary>
        /// <returns>A string representation of the cluster.</returns>
        public override string ToString()
        {
            return this.GetStringRepresentation();
        }

        /// <summary>
        /// Serializer method.
        /// </summary>
        /// <param name="info">Serialization information.</param>
        /// <param name="context">Serialization context.</param>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The collection and index are always written; names and fields only for an
            // independent cluster.
            info.AddValue("FieldCollection", FieldCollection);
            info.AddValue("Index", ClusterIndex);

            if(FieldCollection == null)
            {
                info.AddValue("Names", _names);
                info.AddValue("Fields", _fields);
            }
        }

        /// <summary>
        /// Deserializer constructor.
        /// </summary>
        /// <param name="info">Serialization information.</param>
        /// <param name="context">Serialization context.</param>
        protected IndexingCluster(SerializationInfo info, StreamingContext context)
        {
            FieldCollection = (ClusterFieldCollection)info.GetValue("FieldCollection", typeof(ClusterFieldCollection));
            ClusterIndex = info.GetInt32("Index");

            // The constructor reads back the same keys, so the keys here and there must stay in
            // step.
            if (FieldCollection == null)
            {
                _names = (IList<string>)info.GetValue("Names", typeof(IList<string>));
                _fields = (IList<object>)info.GetValue("Fields", typeof(IList<object>));
            }
        }
    }
}
