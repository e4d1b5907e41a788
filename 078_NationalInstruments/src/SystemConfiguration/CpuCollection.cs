namespace NationalInstruments.SystemConfiguration
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using NationalInstruments.Restricted.SystemConfiguration;

	/// <summary>
	/// This class represents a collection of <see cref="Cpu"/>s
	/// </summary>
	public sealed class CpuCollection : ICollection<Cpu>
	{
		/// <summary>
		/// The collection holds no items of its own; every count and element is read live from this
		/// resource.
		/// </summary>
		private readonly SystemResource _resource;

		internal CpuCollection(SystemResource system)
		{
			_resource = system;
		}

		/// <summary>
		/// Gets the specified <see cref="Cpu"/> by index.
		/// </summary>
		public Cpu this[int index]
		{
			get
			{
				// Count is read again on each access, so a cached count from an earlier call may
				// no longer match.
				if (index >= this.Count || index < 0)
				{
					throw ExceptionBuilder.IndexOutOfRange();
				}

				// Each access builds a fresh Cpu bound to the index, so two reads of one index
				// give two distinct objects.
				return new Cpu(_resource, index);
			}
		}

		/// <summary>
		/// Gets the count.
		/// </summary>
		public int Count
		{
			get
			{
				return _resource.NumberOfLogicalProcessors;
			}
		}

		/// <summary>
		/// Gets the number of CPU cores.
		/// </summary>
		public int CpuCoreCount
		{
			get
			{
				return _resource.NumberOfCpuCores;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="CpuCollection"/> is readonly.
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
		/// Gets an <see cref="IEnumerator"/> which allows you to iterate over due <see cref="CpuCollection"/>.
		/// </summary>
		/// <returns> An <see cref="IEnumerator"/> which can be used to iterate over the <see cref="CpuCollection"/> </returns>
		public IEnumerator<Cpu> GetEnumerator()
		{
			// The count is captured once when enumeration starts; items are fetched one at a time
			// as the caller advances.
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
		/// Add, Clear, Contains, CopyTo and Remove all throw because the collection is read-only.
		/// </summary>
		void ICollection<Cpu>.Add(Cpu item)
		{
			throw ExceptionBuilder.MethodNotSupported();
		}

		void ICollection<Cpu>.Clear()
		{
			throw ExceptionBuilder.MethodNotSupported();
		}

		bool ICollection<Cpu>.Contains(Cpu item)
		{
			throw ExceptionBuilder.MethodNotSupported();
		}

		void ICollection<Cpu>.CopyTo(Cpu[] array, int arrayIndex)
		{
			throw ExceptionBuilder.MethodNotSupported();
		}

		bool ICollection<Cpu>.Remove(Cpu item)
		{
			throw ExceptionBuilder.MethodNotSupported();
		}
	}
}
