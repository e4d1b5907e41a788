namespace NationalInstruments.SystemConfiguration
{
	using System.Collections;
	using System.Collections.Generic;
	using NationalInstruments.Restricted.SystemConfiguration;
	using System;

	/// <summary>
	/// This class represents a collection of Fan objects.
	/// </summary>
    [Obsolete("2017-12: Use the method QueryFanSensors to get an array instead.")]
	public sealed class FanCollection : ICollection<Fan>
	{
        /// <summary>
        /// Every item and the count are queried live from this resource.
        /// </summary>
        private readonly ProductResource _resource;

		internal FanCollection(ProductResource productResource)
		{
			_resource = productResource;
		}

		/// <summary>
		/// Gets the specified fan by index.
		/// </summary>
		public Fan this[int index]
		{
			get
			{
				// Bounds are checked against a live count, so they follow the resource's current
				// fan count.
				if (index >= this.Count || index < 0)
				{
					throw ExceptionBuilder.IndexOutOfRange();
				}

				// Returns a live Fan that rereads name and reading on each property access.
				return new Fan(_resource, index);
			}
		}

		/// <summary>
		/// Gets the amount of items in the collection.
		/// </summary>
		public int Count
		{
			get
			{
                return _resource.NumberOfFans;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this instance is read only.
		/// </summary>
		public bool IsReadOnly
		{
			get
			{               
				return true;
			}
		}

		/// <summary>
		/// Gets the enumerator.
		/// </summary>
		public IEnumerator<Fan> GetEnumerator()
		{
			// The count is read once; items are built lazily as enumeration proceeds.
			for (int count = this.Count, x = 0; x < count; x++)
			{
				yield return this[x];
			}
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			for (int count = this.Count, x = 0; x < count; x++)
			{
                yield return this[x];
			}
		}

		/// <summary>
		/// The collection is read-only; every mutating or lookup member throws.
		/// </summary>
		void ICollection<Fan>.Add(Fan item)
		{
			throw ExceptionBuilder.MethodNotSupported();
		}

		void ICollection<Fan>.Clear()
		{
			throw ExceptionBuilder.MethodNotSupported();
		}

		bool ICollection<Fan>.Contains(Fan item)
		{
			throw ExceptionBuilder.MethodNotSupported();
		}

		void ICollection<Fan>.CopyTo(Fan[] array, int arrayIndex)
		{
			throw ExceptionBuilder.MethodNotSupported();
		}

		bool ICollection<Fan>.Remove(Fan item)
		{
			throw ExceptionBuilder.MethodNotSupported();
		}
	}
}
