using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Internal;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.DataValues;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
	/// <summary>
	/// This type is a descriptor that takes an existing AnalogWaveform and changes the
	/// semantics of its timing buffer to ForcedLinear.
	/// </summary>
	/// <typeparam name="TData">Parameterized type of the waveform to return by the implementation
	/// contained herein.</typeparam>
	[CLSCompliant(false)]
	public struct ForcedZeroCopyAnalogWaveformDescriptor<TData> : IDataTypeDescriptor<AnalogWaveform<TData>>, IOpMultiSample<AnalogWaveform<TData>>, IOpObservable<AnalogWaveform<TData>>
	{
		/// <summary>
		/// A stateless shared inner descriptor; this struct only adjusts the options passed to it
		/// and the timing buffer it returns.
		/// </summary>
		static readonly AnalogWaveformDescriptor<TData> _descriptor;

		/// <summary>
		/// Gets the default value of the data class associated with this descriptor.
		/// </summary>
		/// <returns>AnalogWaveform default value.</returns>
		public AnalogWaveform<TData> GetDefaultValue()
		{
			return _descriptor.GetDefaultValue();
		}

		/// <summary>
		/// Retrieves the types of the buffers managed by this descriptor.
		/// </summary>
		/// <param name="value">The current value of the registered waveform.</param>
		/// <param name="decomposeOption">The composition option to use when determining the fixed or variable size nature
		/// of the buffer types.
		/// </param>
		/// <returns>ReadOnlyCollection of Type for all supported buffers.</returns>
		public ReadOnlyCollection<Type> GetDimensionDataTypes(AnalogWaveform<TData> value, Trait decomposeOption)
		{
			// The option is rewritten the same way as in Decompose so the reported buffer types
			// match the decomposed buffers.
			return _descriptor.GetDimensionDataTypes(value, decomposeOption.UpdateWaveformDecomposeOption());
		}

		/// <summary>
		/// Retrieves instances of this descriptor's buffer types.
		/// </summary>
		/// <param name="value">The current value of the registered waveform.</param>
		/// <param name="decomposeOption">The decompose option that indicates whether a fixed or variable size
		/// semantic should be associated with the buffer types.</param>
		/// <returns>IList of IBuffers.</returns>
		public IList<IBuffer> Decompose(AnalogWaveform<TData> value, Trait decomposeOption)
		{
			// The option is rewritten to apply the forced linear timing semantics, and the out
			// flag says whether the timing buffer must be replaced.
			var option = decomposeOption.UpdateWaveformDecomposeOption(out bool overrideTimingBuffer);
			var decomposeList = _descriptor.Decompose(value, option);
			// Index 0 is taken as the timing buffer; it is replaced by the updated one and the
			// other buffers are returned as decomposed by the inner descriptor.
			decomposeList[0] = DescriptorUtility.UpdateWaveformTimingBuffer(decomposeList[0], value, overrideTimingBuffer);
			return decomposeList;
		}

		/// <summary>
		/// Takes a list of buffers and returns 
		/// an instance of type T that the buffers represent.
		/// </summary>
		/// <param name="dimensionValues">The inner buffers.</param>
		/// <param name="composeOption">An option.</param>
		/// <returns>A composed T.</returns>
		public AnalogWaveform<TData> Compose(IList<IBuffer> dimensionValues, Trait composeOption)
		{
			// Compose passes the option through unchanged, unlike the decompose paths.
			return _descriptor.Compose(dimensionValues, composeOption);
		}

		/// <summary>
		/// Retrieves a value observer for the waveform.
		/// </summary>
		/// <param name="value">The current value of the registered waveform.</param>
		/// <param name="decomposeOption">The Trait is used to determine return type.<see cref="Trait"/></param>
		/// <returns>IValueObserver of the type parameter.</returns>
		public IValueObserver<AnalogWaveform<TData>> GetValueObserver(AnalogWaveform<TData> value, Trait decomposeOption)
		{
			return _descriptor.GetValueObserver(value, decomposeOption.UpdateWaveformDecomposeOption());
		}

		/// <summary>
		/// Returns the name of the descriptor.
		/// </summary>
		/// <returns>String representing the name of the descriptor.</returns>
		public override string ToString() => GetType().GetDisplayName();
	}
}
