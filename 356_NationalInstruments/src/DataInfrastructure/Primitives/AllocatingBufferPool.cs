/*
 * Base for pools that allocate their own storage: GetBuffer and GetWritableBuffer check the unit,
 * get a raw data store through the guarded GetRawDataStore methods and wrap it with the inherited
 * factory methods. Derived pools supply only the two GetRawDataStoreCore overloads, while the
 * wrappers handle negative and zero sizes, null samples and a null result from the core.
 */
using System.Collections.Generic;
using NationalInstruments.DataInfrastructure.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataInfrastructure.Primitives
{
	public abstract class AllocatingBufferPool : BufferPool
	{
		protected abstract RawDataStore<TData> GetRawDataStoreCore<TData>(int size);

		protected abstract RawDataStore<TData> GetRawDataStoreCore<TData>(IEnumerable<TData> samples);

		protected AllocatingBufferPool()
		{
		}

		public Buffer<TData> GetBuffer<TData>(IEnumerable<TData> samples, Unit unit)
		{
			unit.GuardParam("unit").NotNull();
			RawDataStore<TData> dataStore = GetRawDataStore(samples);
			Buffer<TData> buffer = CreateBuffer(dataStore, unit);
			return buffer;
		}

		public WritableBuffer<TData> GetWritableBuffer<TData>(int size, Unit unit)
		{
			unit.GuardParam("unit").NotNull();
			RawDataStore<TData> dataStore = GetRawDataStore<TData>(size);
			WritableBuffer<TData> buffer = CreateWritableBuffer(dataStore, unit);
			return buffer;
		}

		// note: the only reason we have these 2 methods is so derived classes can return raw data stores without
		// these methods checking that they are non-null. non-null allocating buffer pools only need to override
		// the core method
		protected internal RawDataStore<TData> GetRawDataStore<TData>(int size)
		{
		    // Negative sizes are rejected before the derived pool sees them.
		    size.GuardParam("size").NonNegative();

            // A zero size returns the shared empty store without calling the core method, so
            // GetRawDataStoreCore(int) only ever receives positive sizes.
            if (size == 0)
            {
                return EmptyDataStore<TData>.Instance;
            }

            return ValidateRawDataStore(GetRawDataStoreCore<TData>(size));
		}

		protected internal RawDataStore<TData> GetRawDataStore<TData>(IEnumerable<TData> samples)
		{
		    samples.GuardParam("samples").NotNull();
		    return ValidateRawDataStore(GetRawDataStoreCore(samples));
		}

		/// <summary>
		/// Fails when a derived pool returned null; otherwise hands back the same store unchanged.
		/// </summary>
		private static RawDataStore<TData> ValidateRawDataStore<TData>(RawDataStore<TData> dataStore)
		{
			dataStore.GuardValue("GetRawDataStoreCore")
				.Satisfies(dataStore != null, "The implementation of AllocatingBufferPool.GetRawDataStoreCore should not return a null data store.");
			return dataStore;
		}
	}
}
