using System;
using System.Collections.Generic;
using NationalInstruments.DataInfrastructure.Internal;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataInfrastructure
{
	public abstract class BufferPool
	{
		/// <summary>
		/// Process-wide default pool. Descriptors and GetEmptyBuffer use it, so it must be
		/// initialized before them.
		/// </summary>
		public static readonly AllocatingBufferPool Default = new ArrayBufferPool();

		protected BufferPool()
		{
		}

		/// <summary>
		/// Each call returns a new buffer with no unit, but all of them share the single empty
		/// store.
		/// </summary>
		public static Buffer<TData> GetEmptyBuffer<TData>()
		{
			var dataStore = EmptyDataStore<TData>.Instance;
			var buffer = Default.CreateBuffer(dataStore, Unit.None);
			return buffer;
		}

        /// <summary>
        /// Creates a data buffer containing all of the data of input buffers joined together.
        /// </summary>
        /// <typeparam name="TData">The data type of the buffer.</typeparam>
        /// <param name="buffers">The buffers to join.</param>
        /// <param name="unit">The name of the physical quantity represented by these samples.</param>
		public static Buffer<TData> Join<TData>(IEnumerable<Buffer<TData>> buffers, Unit unit)
		{
			return Join(buffers, unit, null);
		}

        /// <summary>
        /// Creates a data buffer containing all of the data of input buffers joined with a filtered version of their traits.
        /// </summary>
        /// <typeparam name="TData">The data type of the buffer.</typeparam>
        /// <param name="buffers">The buffers to join.</param>
        /// <param name="unit">The name of the physical quantity represented by these samples.</param>
        /// <param name="traitFilter">An optional function that is applied on the traits of the buffers when adding them to the
        /// resulting buffer</param>
		public static Buffer<TData> Join<TData>(IEnumerable<Buffer<TData>> buffers, Unit unit, Func<Trait, Trait> traitFilter)
		{
			// The list is taken before the guards, so the null and null-element checks run on the
			// list form of the input.
			IList<Buffer<TData>> list = buffers.SafeAsList();
			list
				.GuardParam("buffers")
				.NotNull()
				.NoNullElements();
			unit.GuardParam("unit").NotNull();
			return Buffer<TData>.Join(list, unit, traitFilter);
		}

		/// <summary>
		/// Derived pools create buffers only through these helpers, which take the data store and
		/// unit as given.
		/// </summary>
		protected Buffer<TData> CreateBuffer<TData>(RawDataStore<TData> dataStore, Unit unit)
		{
			return new Buffer<TData>(dataStore, unit);
		}

		protected WritableBuffer<TData> CreateWritableBuffer<TData>(RawDataStore<TData> dataStore, Unit unit)
		{
			return new WritableBuffer<TData>(dataStore, unit);
		}
	}
}
