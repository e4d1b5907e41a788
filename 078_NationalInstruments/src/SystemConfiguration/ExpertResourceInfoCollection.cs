namespace NationalInstruments.SystemConfiguration
{
	using System.Collections;
	using System.Collections.Generic;
	using NationalInstruments.Restricted.SystemConfiguration;

	/// <summary>
	/// This class represents a collection of <see cref="ExpertResourceInfo"/>
	/// </summary>
	public sealed class ExpertResourceInfoCollection : ICollection<ExpertResourceInfo>
	{
		/// <summary>
		/// Count and items are read live from the resource, so results reflect its current expert
		/// count.
		/// </summary>
		private readonly HardwareResourceBase _resource;

		internal ExpertResourceInfoCollection(HardwareResourceBase resource)
		{
			_resource = resource;
		}

		/// <summary>
		/// Gets the specified <see cref="ExpertResourceInfo"/> by index.
		/// </summary>
		public ExpertResourceInfo this[int index]
		{
			get
			{
				// The index is checked against a fresh count before an item is built, so an
				// out-of-range index throws here and not later on property access.
				if (index >= this.Count || index < 0)
				{
					throw ExceptionBuilder.IndexOutOfRange();
				}

				return new ExpertResourceInfo(_resource, index);
			}
		}

		/// <summary>
		/// Gets the count.
		/// </summary>
		public int Count
		{
			get
			{
				return _resource.NumberOfExperts;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="ExpertResourceInfoCollection"/> is readonly.
		/// </summary>
		/// <value><c>true</c> if it is readonly; otherwise, <c>false</c>.</value>
		public bool IsReadOnly
		{
			get
			{               
				return true;
			}
		}

		/// <summary>
		/// Gets an <see cref="IEnumerator"/> which allows you to iterate over this <see cref="ExpertResourceInfoCollection"/>.
		/// </summary>
		/// <returns> An <see cref="IEnumerator"/> which can be used to iterate over the <see cref="ExpertResourceInfoCollection"/> </returns>
		public IEnumerator<ExpertResourceInfo> GetEnumerator()
		{
			// The count is fixed at the start; if the resource's count shrinks during iteration,
			// the indexer throws.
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
		/// Every ICollection member other than Count and IsReadOnly throws, because the collection
		/// cannot be modified.
		/// </summary>
		void ICollection<ExpertResourceInfo>.Add(ExpertResourceInfo item)
		{
			throw ExceptionBuilder.MethodNotSupported();
		}

		void ICollection<ExpertResourceInfo>.Clear()
		{
			throw ExceptionBuilder.MethodNotSupported();
		}

		bool ICollection<ExpertResourceInfo>.Contains(ExpertResourceInfo item)
		{
			throw ExceptionBuilder.MethodNotSupported();
		}

		void ICollection<ExpertResourceInfo>.CopyTo(ExpertResourceInfo[] array, int arrayIndex)
		{
			throw ExceptionBuilder.MethodNotSupported();
		}

		bool ICollection<ExpertResourceInfo>.Remove(ExpertResourceInfo item)
		{
			throw ExceptionBuilder.MethodNotSupported();
		}
	}
}
