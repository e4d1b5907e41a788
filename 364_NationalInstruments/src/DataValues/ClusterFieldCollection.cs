using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.Serialization;
using NationalInstruments.Core;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.Core.DataValues;

namespace NationalInstruments.DataValues
{
	/// <summary>
	/// Stores clusters column by column: one typed array per field, each ClusterCapacity long, so
	/// element k of every field array together forms cluster k. Field arrays and types are fixed
	/// lazily by the first clusters written, and Clear drops them but keeps the capacity.
	/// </summary>
	[DataTypeDescriptor(typeof(ClusterFieldCollectionDescriptor))]
	[Serializable]
	[CLSCompliant(true)]
	public class ClusterFieldCollection : IList, IList<ICluster>, ICloneable, ISerializable
	{
		/// <summary>
		/// Initializes a new instance of the ClusterFieldCollection class.
		/// </summary>
		/// <param name="clusterCapacity">The number of clusters this collection can hold.</param>
		public ClusterFieldCollection(int clusterCapacity)
		{
			_clusterCapacity = clusterCapacity;
		}

		/// <summary>
		/// The number of clusters this collection can contain.
		/// </summary>
		public int ClusterCapacity
		{
			get { return _clusterCapacity; }
		}

		/// <summary>
		/// Provides the names of the clusterfield collection.
		/// </summary>
		public ReadOnlyCollection<string> Names
		{
			get
			{
				// Null until a cluster has been written, and null again after Clear.
				return (_names == null) ? null : _names.ToReadOnlyCollection();
			}
		}

		/// <summary>
		/// The number of "fields" in thie clusterfield collection.  Mirrors LabVIEW concepts.
		/// </summary>
		public int FieldCount
		{
			get { return _fields.Count; }
		}
		
		/// <summary>
		/// The number of "clusters".  A count of all reach "field" in each cluster. Mirrors LabVIEW concepts.
		/// </summary>
		public int ClusterCount
		{
			// Reports zero until at least one field exists, so an empty collection enumerates
			// nothing even though Count still returns the full capacity.
			get { return FieldCount <= 0 ? 0 : _clusterCapacity; }
		}

		/// <summary>
		/// Gets the type of the field at the specified index.
		/// </summary>
		/// <param name="fieldIndex"></param>
		/// <returns></returns>
		public Type GetFieldType(int fieldIndex)
		{
			return _fieldTypes[fieldIndex];
		}

		/// <summary>
		/// Returns an array of Values for the specified field.
		/// </summary>
		/// <param name="fieldIndex">Index of the field to return.</param>
		/// <returns>An array of field values for this field.</returns>
		public IList GetField(int fieldIndex)
		{
			return _fields[fieldIndex];
		}

		/// <summary>
		/// Returns a value associated with a specified cluster and field.
		/// </summary>
		/// <param name="fieldIndex">Field index.</param>
		/// <param name="clusterIndex">Index of the value in this specific field.</param>
		/// <returns>Value for the given field and cluster.</returns>
		public Object GetFieldForCluster(int fieldIndex, int clusterIndex)
		{
			// A field whose first written values were all null has no array yet; reads from it
			// return null for every cluster.
			if (_fields[fieldIndex] == null)
			{
				return null;
			}
			return _fields[fieldIndex][clusterIndex];
		}

		/// <summary>
		/// Sets a value.
		/// </summary>
		/// <param name="value">Value to be set.</param>
		/// <param name="fieldIndex">Field Index.</param>
		/// <param name="clusterIndex">Cluster Index</param>
		public void SetFieldForCluster(Object value, int fieldIndex, int clusterIndex)
		{
			if (_fields[fieldIndex] == null)
			{
				// Only a null can be dropped silently here; a non-null value for a field with no
				// array should have created that array in InitializeIfNecessary first.
				Log.Assert(59909115, value == null, "Setting value on uninitialized field list.");
				return;
			}
			_fields[fieldIndex][clusterIndex] = value;
		}

		/// <summary>
		/// Returns the cluster from the specified index.
		/// </summary>
		/// <param name="clusterIndex">Index of the cluster to return.</param>
		/// <returns></returns>
		public ICluster GetCluster(int clusterIndex)
		{
			if (clusterIndex >= ClusterCount)
			{
				throw new ArgumentOutOfRangeException("clusterIndex");
			}
			// Returns a view that indexes back into this collection rather than a copy, so later
			// writes show through it.
			return new IndexingCluster(this, clusterIndex);
		}

		/// <summary>
		/// Sets the cluster at the given index.
		/// </summary>
		/// <param name="clusterIndex">Index of the cluster to be set.</param>
		/// <param name="cluster">New cluster value.</param>
		public void SetCluster(int clusterIndex, ICluster cluster)
		{
			// Must run before the range check, because ClusterCount stays zero until the first
			// cluster creates field arrays.
			InitializeIfNecessary(cluster);
			// With ClusterCount at zero this check is skipped, so the first write into an empty
			// collection is range-checked only by the field arrays themselves.
			if (ClusterCount > 0 && clusterIndex >= ClusterCount)
			{
				throw new ArgumentOutOfRangeException("clusterIndex");
			}
			for (int i = 0; i < FieldCount; i++)
			{
				SetFieldForCluster(cluster[i], i, clusterIndex);
			}
		}

		/// <summary>
		/// Determines whether the given cluster can placed in the collection at any index.
		/// </summary>
		/// <param name="cluster"></param>
		/// <returns></returns>
		public bool MatchesCollection(ICluster cluster)
		{
			if (cluster == null)
			{
				return false;
			}
			if (cluster.Count != FieldCount)
			{
				return false;
			}
			// Compares with the names taken from the first cluster written; a cluster without
			// names never matches.
			if (cluster.Names == null || !cluster.Names.SequenceEqual(Names))
			{
				return false;
			}
			for (int i = 0; i < FieldCount; i++)
			{
				// A null value matches a field whose cluster 0 is null, such as a field that never
				// got an array.
				if (cluster[i] == null && GetFieldForCluster(i, 0) == null)
				{
					continue;
				}
				// The type must equal the field type exactly; a derived type does not match.
				if (cluster[i] == null || cluster[i].GetType() != GetFieldType(i))
				{
					return false;
				}
			}
			return true;
		}

		#region IList<ICluster> Members

		#region Custom IList<ICluster> Members

		/// <summary>
		/// The fixed number of elements in this collection.  In a clusterfield collection, the count is the number of clusters
		/// held in this collection.
		/// </summary>
		public int Count
		{
			get { return ClusterCapacity; }
		}

		/// <summary>
		/// Determines whether the collection is read-only. ClusterFieldCollection always returns false
		/// when accessed polymorphically as an IList<ICluster>. If accessed on an actual instance of
		/// ClusterFieldCollection, then the collection is actually mutable.
		/// </summary>
		public bool IsReadOnly
		{
			get { return false; }
		}

		/// <summary>
		/// Gets or sets the cluster at the given index.
		/// </summary>
		/// <param name="index">Index of the clusster to get/set.</param>
		/// <returns></returns>
		public ICluster this[int index]
		{
			get { return GetCluster(index); }
			set { SetCluster(index, value); }
		}

		/// <summary>
		/// Not Supported.
		/// </summary>
		/// <exception cref="NotSupportedException">This collection has a static size and cannot be modified.</exception>
		public void Add(ICluster item)
		{
			throw new NotSupportedException("ClusterFieldCollection is fixed size");
		}

		/// <summary>
		/// Clears the values and the type information of the collection.
		/// </summary>
		public void Clear()
		{
			// Removes every field array and type, so the next SetCluster infers the layout again
			// from its cluster.
			_fields.Clear();
			_fieldTypes.Clear();
			_names = null;
			_fullyInitialized = false;
		}

		/// <summary>
		/// Determines if this collection contains the given cluster.
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		public bool Contains(ICluster item)
		{
			return IndexOf(item) != -1;
		}

		/// <summary>
		/// Copies all clusters of this collection into the provided array at the given index.
		/// </summary>
		/// <param name="array"></param>
		/// <param name="arrayIndex"></param>
		public void CopyTo(ICluster[] array, int arrayIndex)
		{
			for (int i = 0; i < ClusterCount; i++)
			{
				array[arrayIndex + i] = GetCluster(i);
			}
		}

		/// <summary>
		/// Returns an enumerator that can iterate through a collection.
		/// </summary>
		/// <returns>An IEnumerator that can be used to iterate through the collection.</returns>
		public IEnumerator<ICluster> GetEnumerator()
		{
			for (int clusterIndex = 0; clusterIndex < ClusterCount; clusterIndex++)
			{
				yield return this[clusterIndex];
			}
		}

		#endregion

		#endregion

		#region System.Collections members

		/// <summary>Returns an enumerator for reading this fixed size collection as a collection of clusters.</summary>
		/// <returns>And IEnumerator for reading clusters from this collection.</returns>
		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		/// <summary>
		/// Determines the index of the specific cluster instance in the collection.
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		public int IndexOf(ICluster item)
		{
			for (int i = 0; i < ClusterCount; i++)
			{
				// Each GetCluster builds a new view, so this match relies on how ICluster.Equals
				// compares, not on reference identity.
				if (GetCluster(i).Equals(item))
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Not supported.
		/// </summary>
		/// <param name="clusterIndex"></param>
		/// <param name="item"></param>
		/// <exception cref="NotSupportedException">This collection has a static size and cannot be modified.</exception>
		public void Insert(int clusterIndex, ICluster item)
		{
			throw new NotSupportedException("ClusterFieldCollection is fixed size");
		}


		/// <summary>
		/// Not supported.
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		/// <exception cref="NotSupportedException">This collection has a static size and cannot be modified.</exception>
		public bool Remove(ICluster item)
		{
			throw new NotSupportedException("ClusterFieldCollection is fixed size");
		}

		/// <summary>
		/// Not supported.
		/// </summary>
		/// <param name="clusterIndex"></param>
		/// <exception cref="NotSupportedException">This collection has a static size and cannot be modified.</exception>
		public void RemoveAt(int clusterIndex)
		{
			throw new NotSupportedException("ClusterFieldCollection is fixed size");
		}

		/// <summary>
		/// This implementation of IList always returns true, as this particular implementation
		/// has a strictly fixed size.
		/// </summary>
		public bool IsFixedSize
		{
			get { return true; }
		}

		/// <summary>
		/// Indicates if the implementing collection is synchronized.  This property always returns
		/// false for ClusterFieldCollection.  This is because this collection is not currently
		/// safe across multiple threads.
		/// </summary>
		public bool IsSynchronized
		{
			get { return false; }
		}

		/// <summary>
		/// Gets or sets the cluster at the given cluster index.
		/// </summary>
		/// <param name="clusterIndex">Index of the cluster to set.</param>
		/// <returns>A Cluster.</returns>
		/// <exception cref="ArgumentOutOfRangeException"> index is less than 0 or
		/// index is equal to or greater than Count.</exception>
		object IList.this[int clusterIndex]
		{
			get { return GetCluster(clusterIndex); }
			set
			{
				if (value is ICluster)
				{
					SetCluster(clusterIndex, value as ICluster);
				}
				else
				{
					throw new ArgumentException("value is not of type ICluster");
				}
			}
		}

		/// <summary>
		/// Returns the object used to syncronize thread safety for this object.  It actually
		/// returns the private fields collection's SyncRoot accessor, because the fields
		/// list is where critical thread executions occur.
		/// </summary>
		object ICollection.SyncRoot
		{
			// Every instance locks on its own private field list.
			get { return ((ICollection)_fields).SyncRoot; }
		}

		/// <summary>
		/// Not supported.
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		/// <exception cref="NotSupportedException">This collection has a static size and cannot be modified.</exception>
		public int Add(Object value)
		{
			throw new NotSupportedException("ClusterFieldCollection is fixed size");
		}

		/// <summary>
		/// Determines if this contains the cluster.
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public bool Contains(Object value)
		{
			var cluster = value as ICluster;
			return cluster != null && Contains(cluster);
		}

		/// <summary>
		/// Copies the clusters in the collection to the given array.
		/// </summary>
		/// <param name="array"></param>
		/// <param name="index"></param>
		public void CopyTo(Array array, Int32 index)
		{
			// An ICluster[] is handled first; otherwise any object[] receives the cluster views,
			// and other array types are rejected.
			var clusterArray = array as ICluster[];
			if (clusterArray != null)
			{
				CopyTo(clusterArray, index);
				return;
			}
			var objArray = array as Object[];
			if (objArray != null)
			{
				for (int i = 0; i < ClusterCount; i++)
				{
					objArray[index + i] = GetCluster(i);
				}
				return;
			}
			throw new ArgumentException("Array of incompatible type", "array");
		}

		/// <summary>
		/// Determines the index of a given cluster.
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public int IndexOf(object value)
		{
			var cluster = value as ICluster;
			return cluster != null ? IndexOf(cluster) : -1;
		}

		/// <summary>
		/// Not supported.
		/// </summary>
		/// <param name="index"></param>
		/// <param name="value"></param>
		/// <exception cref="NotSupportedException">This collection has a static size and cannot be modified.</exception>
		public void Insert(int index, object value)
		{
			throw new NotSupportedException("ClusterFieldCollection is fixed size");
		}

		/// <summary>
		/// Not supported.
		/// </summary>
		/// <param name="value"></param>
		/// <exception cref="NotSupportedException">This collection has a static size and cannot be modified.</exception>
		public void Remove(object value)
		{
			throw new NotSupportedException("ClusterFieldCollection is fixed size");
		}

		#endregion

		/// <summary>
		/// Creates a deep copy of this cluster field collection.
		/// </summary>
		/// <returns>A deep copy of this object.</returns>
		public virtual object Clone()
		{
			var result = new ClusterFieldCollection(_clusterCapacity);
			// Uses ClusterCount, which is zero when there are no fields, so a collection with no
			// fields clones to an empty one.
			for (int i = 0; i < ClusterCount; i++)
			{
				// SetCluster copies each field value into the new arrays, so the result does not
				// share field arrays with this collection.
				result.SetCluster(i, this[i]);
			}
			return result;
		}

		#region Local
		/// <summary>
		/// If this object has not fully initialized arrays, it initializes a field
		/// array for each non-null value in the cluster.  These fields will contain
		/// NULLs for clusters that were not set until the SetCluster step.
		/// <remarks>This also fixes a cluster field at the uninitialized positions.</remarks>
		/// </summary>
		/// <param name="cluster">The first cluster being written into this collection.</param>
		void InitializeIfNecessary(ICluster cluster)
		{
			if (_fullyInitialized)
			{
				return;
			}
			// Counts the fields that have an array after this cluster; the layout is final only
			// when every field has one.
			int fixedCount = 0;
			for (int i = 0; i < cluster.Count; i++)
			{
				Object clusterValue = cluster[i];
				// A null value with no slot yet reserves a placeholder, keeping field i at list
				// position i.
				if (clusterValue == null && i == _fields.Count)
				{
					_fields.Add(null);
					_fieldTypes.Add(null);
				}
				else if (clusterValue != null)
				{
					// The array's element type comes from this first non-null value; later values
					// of another type will fail when stored into that array.
					if (_fields.Count == i || _fields[i] == null)
					{
						var clusterValueType = clusterValue.GetType();
						// Sized to the full capacity, so clusters written before this field was
						// known stay at the element type's default value.
						AddOrReplaceAt(_fields, Array.CreateInstance(clusterValueType, _clusterCapacity), i);
						AddOrReplaceAt(_fieldTypes, clusterValueType, i);
					}
				}
				if (_fields[i] != null)
				{
					fixedCount++;
				}
			}
			// Names come from whichever cluster is being written while the layout is still open.
			_names = cluster.Names;
			// Until every field has an array, each later SetCluster keeps filling the gaps from
			// its own values.
			_fullyInitialized = fixedCount == cluster.Count;
		}

		/// <summary>
		/// Replaces the item at the given index, or adds it when the index is past the end of the list.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="list">The list to be changed.</param>
		/// <param name="item">The value to replace at that index.</param>
		/// <param name="index">The index where the new value should be placed.</param>
		static void AddOrReplaceAt<T>(IList<T> list, T item, int index)
		{
			if (index < list.Count)
			{
				list[index] = item;
			}
			else
			{
				list.Add(item);
			}
		}

		/// <summary>
		/// Populates a <see cref="T:System.Runtime.Serialization.SerializationInfo"/> with the data needed to serialize the target object.
		/// </summary>
		/// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo"/> to populate with data.</param>
		/// <param name="context">The destination (see <see cref="T:System.Runtime.Serialization.StreamingContext"/>) for this serialization.</param>
		/// <exception cref="T:System.Security.SecurityException">The caller does not have the required permission. </exception>
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("fields", _fields);
			info.AddValue("names", _names);
			info.AddValue("fieldTypes", _fieldTypes);
			info.AddValue("clusterCapacity", _clusterCapacity);
		}
		#endregion

		/// <summary>
		///  Serialization constructor
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected ClusterFieldCollection(
			SerializationInfo info,
			StreamingContext context)
		{
			// _fullyInitialized is not serialized, so a deserialized collection starts out false
			// and checks its layout again on the next SetCluster.
			_fields = (IList<IList>)info.GetValue("fields", typeof(IList<IList>));
			_names = (IList<string>)info.GetValue("names", typeof(IList<string>));
			_fieldTypes = (IList<Type>)info.GetValue("fieldTypes", typeof(IList<Type>));
			_clusterCapacity = (int)info.GetValue("clusterCapacity", typeof(int));
		}

		private IList<string> _names;
		private readonly IList<IList> _fields = new List<IList>();
		private readonly IList<Type> _fieldTypes = new List<Type>();
		private readonly int _clusterCapacity;
		private bool _fullyInitialized;
	}

	class ClusterFieldCollectionBufferPool : NationalInstruments.DataInfrastructure.BufferPool
	{
		private ClusterFieldCollectionBufferPool()
		{
		}

		/// <summary>
		/// Creates a buffer from the pool using the data store provided
		/// </summary>
		/// <typeparam name="TData"></typeparam>
		/// <param name="dataStore"></param>
		/// <returns></returns>
		public static Buffer<TData> CreateClusterFieldCollectionBuffer<TData>(ClusterFieldCollectionDataStore<TData> dataStore)
		{
			// Created with Unit.None.
			return ClusterFieldCollectionBufferPool.Instance.CreateBuffer<TData>(dataStore, Unit.None);
		}

		public static readonly ClusterFieldCollectionBufferPool Instance = new ClusterFieldCollectionBufferPool();
	}

	/// <summary>
	///  Represents a Buffer of data backed by a field of a cluster field collection.
	/// </summary>
	/// <typeparam name="TData"></typeparam>
	sealed class ClusterFieldCollectionDataStore<TData> : NationalInstruments.DataInfrastructure.Primitives.RawDataStore<TData>
	{
		/// <summary>
		/// Refers to the field list itself, not a copy, so reads and writes go straight to the
		/// collection's storage.
		/// </summary>
		IList<TData> _field;

		/// <summary>
		/// Creates a data store pointing to the field referenced
		/// </summary>
		/// <param name="field"></param>
		public ClusterFieldCollectionDataStore(IList<TData> field)
		{
			_field = field;
		}

		/// <summary>
		///Gets data at the index.
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override TData this[int index]
		{
			get
			{
				return this._field[index];
			}
			set
			{
				this._field[index] = value;
			}
		}

		/// <summary>
		/// Gets the size of the data store.
		/// </summary>
		public override int Size
		{
			get { return this._field.Count; }
		}

		/// <summary>
		/// This data store does not belong to a buffer pool.
		/// </summary>
		public override NationalInstruments.DataInfrastructure.BufferPool BufferPool
		{
			get { return null; }
		}

		/// <summary>
		/// Does nothing, this data store is not reference-counted.
		/// </summary>
		public sealed override void AddReference()
		{
		}

		/// <summary>
		/// Does nothing, this data store is not reference-counted.
		/// </summary>
		public sealed override void RemoveReference()
		{
		}

		/// <summary>
		/// Returns this data store itself, as it only refers to the field.
		/// </summary>
		/// <returns></returns>
		public override NationalInstruments.DataInfrastructure.Primitives.RawDataStore<TData> Copy()
		{
			// Copying shares the same storage because the store only points at the field.
			return this;
		}
	}
}
