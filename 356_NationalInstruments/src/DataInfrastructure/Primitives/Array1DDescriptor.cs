/*
 * Describes a one-dimensional array as two dimensions: an index buffer and a buffer of the
 * elements. Decompose builds both from the array, and Compose copies the second buffer back into a
 * new array.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataInfrastructure.Primitives
{
	public struct Array1DDescriptor<TData> : IOpMultiSample<TData[]>
	{
		/// <summary>
		/// Index dimension first, element type second; Compose checks incoming buffers against this
		/// pair.
		/// </summary>
		private static readonly ReadOnlyCollection<Type> s_knownTypes =
			new Type[]
			{
				typeof(int),
				typeof(TData)
			}.ToReadOnlyCollection();

		public TData[] GetDefaultValue()
		{
			return new TData[0];
		}

		public ReadOnlyCollection<Type> GetDimensionDataTypes(TData[] value, Trait decomposeOption)
		{
			value.GuardParam("value").NotNull();

			return s_knownTypes;
		}

		public IList<IBuffer> Decompose(TData[] value, Trait decomposeOption)
		{
			value.GuardParam("value").NotNull();
			// One index per element, starting at 0 with interval 1, tagged so it is recognized as
			// an index dimension.
			Buffer<int> indices = SequenceBufferPool.CreateIntervalBuffer(value.Length, Unit.None, 0, 1);
			indices.Traits.Add(IndexBufferTrait.Instance);
			Buffer<TData> data = BufferPool.Default.GetBuffer(value, Unit.None);
			return new IBuffer[] { indices, data };
		}

		public TData[] Compose(IList<IBuffer> dimensionValues, Trait composeOption)
		{
			dimensionValues.GuardParam("dimensionValues").NotNull().NoNullElements().BufferTypesAndSizesMatch(s_knownTypes);
			Buffer<TData> data = dimensionValues[1].AssertType<Buffer<TData>>();
			// The index buffer is not read; the array length comes from the data buffer's Size.
			TData[] result = new TData[data.Size];
			data.CopyTo(result, 0);
			return result;
		}

		public override string ToString()
		{
            return GetType().GetDisplayName();
		}
	}
}
