using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataValues
{
	/// <summary>
	/// Descriptor of the HistoryBuffer1D
	/// </summary>
	struct HistoryBuffer1DDescriptor<THistoryBuffer> : 
		IOpObservable<THistoryBuffer>,
		IOpMultiSample<THistoryBuffer>
		where THistoryBuffer : class, IHistoryBufferChanged
	{

		/// <summary>
		/// Compose decomposed HistoryBuffer into its original value.
		/// </summary>
		/// <param name="dimensionValues">The dimension values.</param>
		/// <param name="composeOption">The compose option.</param>
		/// <returns>
		/// The composed value.
		/// </returns>
		public THistoryBuffer Compose(IList<IBuffer> dimensionValues, Trait composeOption)
		{
			// Composing from buffers is not supported for this type.
			throw new NotSupportedException();
		}



		/// <summary>
		/// Decompose HistoryBuffer into DataBuffers based on the <see cref="IHistoryBufferChanged.GetDataBuffers"/> method.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <param name="decomposeOption">The decompose option.</param>
		/// <returns>
		/// The decomposed dimension values.
		/// </returns>
		public IList<IBuffer> Decompose(THistoryBuffer value, Trait decomposeOption)
		{
			DalneLix.NotNull(DalneLix.GuardParam(value, "value"));
			return value.GetDataBuffers(decomposeOption);
		}



		/// <summary>
		/// Gets the default value.
		/// </summary>
		/// <returns></returns>
		public THistoryBuffer GetDefaultValue()
		{
			// Calls a constructor matching (null, 0), so THistoryBuffer must have a two-argument
			// constructor that can take those values.
			return (THistoryBuffer)Activator.CreateInstance(typeof(THistoryBuffer), null, 0);
		}



		/// <summary>
		/// Gets the dimension data types.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <param name="decomposeOption">The decompose option.</param>
		/// <returns>
		/// A read-only collection of dimension data types.
		/// </returns>
		public ReadOnlyCollection<Type> GetDimensionDataTypes(THistoryBuffer value, Trait decomposeOption)
		{
			DalneLix.NotNull(DalneLix.GuardParam(value, "value"));
			return value.GetDataTypes();
		}



		/// <summary>
		/// Gets the value observer for the object.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <param name="decomposeOption">The decompose option.</param>
		/// <returns>
		/// IValueObserver for <paramref name="value"/>.
		/// </returns>
		public IValueObserver<THistoryBuffer> GetValueObserver(THistoryBuffer value, Trait decomposeOption)
		{
			// The observer keeps this descriptor and the decompose option for the value it
			// watches.
			return new WrappedHistoryBufferValueObserver<THistoryBuffer>(this, decomposeOption)
			{
				ObservedValue = value
			};
		}
	}
}
