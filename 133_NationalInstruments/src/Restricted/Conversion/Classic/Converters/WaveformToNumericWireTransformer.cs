/*
 * Inserts a conversion subVI between analog waveform sources and numeric sinks, covering scalar,
 * 1D array and 2D array cases. ShouldInsertCoercion does double duty: besides deciding, it records
 * in _instanceName which subVI the case needs. MethodCallTarget reads that field, so the decision
 * for a wire must come before its inherited HandleConversionPhase. The stored method call is later
 * fetched in HandleWiringPhase and wired from R0 to the sinks, and its L0 input is returned for
 * the source.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Resources;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using Terminal = NationalInstruments.Conversion.Classic.Heap.Terminal;
using Diagram = NationalInstruments.SourceModel.Diagram;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
	/// <summary>
	/// Handles coercion wires from a Waveform wire to a scalar Dbl wire.
	/// </summary>
	[Export(typeof(IWireCoercionTransformer))]
	[PartCreationPolicy(CreationPolicy.Shared)]
	internal class WaveformToNumericWireTransformer : MethodCallWireCoercionTransformer
	{
		/// <summary>
		/// Mutable path of the subVI to add. It starts as the scalar case and is overwritten by
		/// ShouldInsertCoercion calls, and the single shared instance holds one value for all
		/// wires.
		/// </summary>
		private string[] _instanceName = new[] {"NI", "G Core", "Waveform", "Legacy", "DDT", "From Waveform to Scalar Dbl.gvi"};

		/// <inheritdoc/>
		protected override QualifiedName MethodCallTarget
		{
			get { return new QualifiedName(_instanceName); }
		}

		/// <inheritdoc/>
		public override bool ShouldInsertCoercion(BaseType originalSourceType, BaseType originalSinkType, ValriTor convertedSourceType, ValriTor convertedSinkType)
		{
			var sourceArray = originalSourceType as ArrayType;
			var sinkArray = originalSinkType as ArrayType;

			//if the source and sink are both arrays, and the elements in the source array are convertible to the elements in the destination array
			//convert each element individually and insert the resulting, converted arrays.
			if (sourceArray != null && sinkArray != null)
			{
				// Arrays qualify only with equal dimension counts, waveform source elements and
				// NumberType sink elements; for example, a 1D waveform array into a 1D number
				// array is coercible.
				var isCoercible = sourceArray.Dimensions.Count == sinkArray.Dimensions.Count
					&& sourceArray.ElementType.IsAnalogWaveform()
					&& sinkArray.ElementType is NumberType;

				if (isCoercible && sourceArray.Dimensions.Count == 1)
				{
					_instanceName = new[] { "NI", "G Core", "Waveform", "Legacy", "DDT", "From DDT to 1D Dbl Most Recent.gvi" };
				}

				if (isCoercible && sourceArray.Dimensions.Count == 2)
				{
					_instanceName = new[] { "NI", "G Core", "Waveform", "Legacy", "DDT", "From 2D Waveform to 2D Scalar Dbl.gvi" };
				}

				// For matching arrays of any other dimension count, the name is left as the
				// previous call set it.
				return isCoercible;
			}

			// The name is reset to the scalar conversion before the non-array test, even when that
			// test returns false.
			_instanceName = new[] { "NI", "G Core", "Waveform", "Legacy", "DDT", "From Waveform to Scalar Dbl.gvi" };

			return originalSourceType.IsAnalogWaveform() && (originalSinkType is NumberType);
		}

		/// <inheritdoc />
		public override IEnumerable<IWiringEnd> HandleWiringPhase(
			BasicObjectConversionContext context,
			Signal signal,
			IEnumerable<Terminal> sinksToCoerce,
			Diagram diagram,
			SMPoint position)
		{
			MethodCall methodCall = GetMethodCall(context.ClassicConverter.ConversionEntry, signal);
			IEnumerable<IWiringEnd> sinks = sinksToCoerce.Select(sink => context.TerminalMapping.GetTerminal(sink)).Cast<IWiringEnd>();

			if (methodCall == null)
			{
				context.ErrorLog.LogMessage(ConversionMessageFactory.ImplicitTypeCoercionNotSupported(ClassicNodeResources.Waveform, ClassicNodeResources.Numeric));
				return sinks;
			}

			// Wiring the source type conversion from out to in
			WiringHelpers.WireBetween(methodCall.NodeTerminals.FirstOrDefault(t => t.TerminalIdentifier == "R0"), sinks);

			return new[] { methodCall.NodeTerminals.FirstOrDefault(t => t.TerminalIdentifier == "L0") };
		}
	}
}
