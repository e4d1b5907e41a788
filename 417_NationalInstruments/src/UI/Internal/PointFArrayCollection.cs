using System;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal
{
	/// <summary>
	/// A collection of PointF arrays which allows their invidual elements
	/// to be edited via the designer
	/// </summary>
	[Serializable]
    [TypeConverter(typeof(CollectionConverter))]
	internal class PointFArrayCollection : IList
    {
		/// <summary>
		/// Untyped backing store. The typed indexer casts on read, so every entry must be a
		/// PointF[] or null.
		/// </summary>
		private ArrayList m_arrayList;

        private static void CheckType(object value)
        {
		}

		/// <summary>
		/// Creates a new PointFArrayCollection object.
		/// </summary>
		public PointFArrayCollection()
		{
			m_arrayList = new ArrayList();
		}

		/// <summary>
		/// Creates a new PointFArrayCollection object with a deep copy 
		/// of the PointFArrayCollection <see paramref="item"/>.
		/// </summary>
		/// <param name="item">The PointFArrayCollection object to copy from.</param>
		public PointFArrayCollection(PointFArrayCollection item)
			: this()
		{
			// Only the references to the inner arrays are copied, so the points are shared with
			// item. A null item throws NullReferenceException from the foreach.
			this.AddRange(item);
		}

		/// <summary>
		/// Creates a new PointFArrayCollection object.
		/// </summary>
		/// <param name="item">The initial array of PointF arrays.</param>
		public PointFArrayCollection(PointF[][] item)
			: this()
		{
			// Inner arrays are shared, not copied. A null item throws NullReferenceException.
			this.AddRange(item);
		}

		#region Public Members

        /// <summary>
        /// Gets or sets the PointF array at the specified index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns>The PointF array at the specified index.</returns>
        public PointF[] this[int index]
        {
            get
            {
                // An entry of another type throws InvalidCastException here. A null entry comes
                // back as null.
                return (PointF[])m_arrayList[index];
            }
            set
            {
                m_arrayList[index] = value;
            }
        }

		object IList.this[int index]
		{
			get
			{
				return this[index];
			}
			set
			{
				CheckType(value);
				// The as cast turns a value of any other type into null, and that null is stored
				// without an error.
				this[index] = value as PointF[];
			}
		}

        /// <summary>
        /// Add's the given PointF array to the collection.
        /// </summary>
        /// <param name="item">The PointF array to add.</param>
        /// <returns>The index of the newly added PointF array.</returns>
        public int Add(PointF[] item)
        {
            // Null and duplicate arrays are accepted. The return is the zero-based index from
            // ArrayList.Add.
            return m_arrayList.Add(item);
        }

		int IList.Add(object item)
		{
            CheckType(item);
            return this.Add(item as PointF[]);
		}

		/// <summary>
		/// Adds the content's of the given PointFArrayCollection object to the collection
		/// </summary>
		/// <param name="item">The collection of PointF arrays to add.</param>
		public void AddRange(PointFArrayCollection item)
		{
			foreach (PointF[] point in item)
			{
				Add(point);
			}
		}

		/// <summary>
		/// Adds the content's of the given jagged array of PointF's to the collection
		/// </summary>
		/// <param name="item">The jagged array of PointF arrays to add.</param>
		public void AddRange(PointF[][] item)
		{
			foreach (PointF[] point in item)
			{
				Add(point);
			}
		}

		/// <summary>
		/// Removes all the items from the collection.
		/// </summary>
		public void Clear()
		{
			m_arrayList.Clear();
		}

		/// <summary>
		/// The number of items in the collection.
		/// </summary>
		public int Count
		{
			get
			{
				return m_arrayList.Count;
			}
		}

		/// <summary>
		/// Determines whether a given element is a member of the collection.
		/// </summary>
		/// <param name="item">The PointF array to find.</param>
		/// <returns>True, if the PointF array is in the collection. False, otherwise.</returns>
		public bool Contains(PointF[] item)
		{
			// Arrays compare by reference, so an array holding the same points in a different
			// instance is not found.
			return m_arrayList.Contains(item);
		}

		bool IList.Contains(object item)
		{
            CheckType(item);
            // An argument of another type becomes null, so this searches for a null entry.
            return this.Contains(item as PointF[]);
		}

		/// <summary>
		/// Copies the values in the collection to the given array.
		/// </summary>
		/// <param name="array">The destination array.</param>
		/// <param name="index">The index for the copy operation.</param>
		public void CopyTo(PointF[][] array, int index)
		{
            ((ICollection)this).CopyTo(array, index);
		}

		void ICollection.CopyTo(Array array, int index)
		{
			// Copies array references only. ArrayList.CopyTo throws if the destination is too
			// small or has an incompatible element type.
			m_arrayList.CopyTo(array, index);
		}

		/// <summary>
		/// Gets the index of the given element in the collection.
		/// </summary>
		/// <param name="item">The PointF array to find.</param>
		/// <returns>The collection index of the PointF array in the collection.</returns>
		public int IndexOf(PointF[] item)
		{
			// Matches by reference as in Contains, and returns -1 when the array is absent.
			return m_arrayList.IndexOf(item);
		}

		int IList.IndexOf(object item)
		{
            CheckType(item);
            return this.IndexOf(item as PointF[]);
		}

		/// <summary>
		/// Inserts a PointF array into the collection at the specified index.
		/// </summary>
		/// <param name="index">The collection index to insert the PointF array.</param>
		/// <param name="item">The PointF array to insert.</param>
		public void Insert(int index, PointF[] item)
		{
			// index may equal Count to append. A larger index makes ArrayList throw
			// ArgumentOutOfRangeException.
			m_arrayList.Insert(index, item);
		}

		void IList.Insert(int index, object item)
		{
            CheckType(item);
            this.Insert(index, item as PointF[]);
		}

		bool ICollection.IsSynchronized
		{
			get
			{
				return m_arrayList.IsSynchronized;
			}
		}

		bool IList.IsFixedSize
		{
			get
			{
				return m_arrayList.IsFixedSize;
			}
		}

		bool IList.IsReadOnly
		{
			get
			{
				return m_arrayList.IsReadOnly;
			}
		}

		object ICollection.SyncRoot
		{
			get
			{
				return m_arrayList.SyncRoot;
			}
		}

		/// <summary>
		/// Returns an enumerator that emumerates items in the collection.
		/// </summary>
		/// <returns>An enumerator.</returns>
		public IEnumerator GetEnumerator()
		{
			// Enumerates the backing list directly, so changing the collection during enumeration
			// makes the enumerator throw.
			return this.m_arrayList.GetEnumerator();
		}

		/// <summary>
		/// Removes the given PointF array from the collection.
		/// </summary>
		/// <param name="item">The PointF array to remove.</param>
		public void Remove(PointF[] item)
		{
            // Removes only the first matching reference. An absent array is ignored.
            m_arrayList.Remove(item);
		}

		void IList.Remove(object item)
		{
            CheckType(item);
            this.Remove(item as PointF[]);
		}

		/// <summary>
		/// Removes the PointF array at the specified index.
		/// </summary>
		/// <param name="index">The index to remove.</param>
		public void RemoveAt(int index)
		{
			m_arrayList.RemoveAt(index);
		}

		#endregion
	}
}
