/*
 * Inserts a conversion subVI between an ExpressType source and NumberType sinks. The inherited
 * HandleConversionPhase drops the method call on the diagram and stores it under the conversion
 * entry and signal. HandleWiringPhase must run after that: it retrieves the call, wires its R0
 * output to the sinks and returns its L0 input as the new end for the source.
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
	/// Handles coercion wires from an Express wire to a scalar Dbl wire.
	/// </summary>
	[Export(typeof(IWireCoercionTransformer))]
	[PartCreationPolicy(CreationPolicy.Shared)]
	internal class ExpressToScalarWireTransformer : MethodCallWireCoercionTransformer
	{
		/// <inheritdoc/>
		protected override QualifiedName MethodCallTarget
		{
			get { return new QualifiedName(new[] { "NI", "G Core", "Waveform", "Legacy", "DDT", "From DDT to Scalar Dbl.gvi" }); }
		}

		/// <inheritdoc/>
		public override bool ShouldInsertCoercion(BaseType sourceType, BaseType sinkType, ValriTor convertedSourceType, ValriTor convertedSinkType)
		{
			// Only the original types are tested; the converted ValriTor arguments are ignored.
			return sourceType  is ExpressType 
				&& sinkType is NumberType;
		}

		/// <inheritdoc/>
		public override IEnumerable<IWiringEnd> HandleWiringPhase(
			BasicObjectConversionContext context,
			Signal signal,
			IEnumerable<Terminal> sinksToCoerce,
			Diagram diagram,
			SMPoint position)
		{
			MethodCall methodCall = GetMethodCall(context.ClassicConverter.ConversionEntry, signal);
			IEnumerable<IWiringEnd> sinks = sinksToCoerce.Select(sink => context.TerminalMapping.GetTerminal(sink)).Cast<IWiringEnd>();

			// Null means the conversion phase stored nothing because the method call could not be
			// added; the sinks are then returned unchanged, so no node is placed between source
			// and sinks.
			if (methodCall == null)
			{
				context.ErrorLog.LogMessage(ConversionMessageFactory.ImplicitTypeCoercionNotSupported(ClassicNodeResources.Waveform, ClassicNodeResources.Numeric));
				return sinks;
			}

			// Wiring the source type conversion from out to in
			WiringHelpers.WireBetween(methodCall.NodeTerminals.FirstOrDefault(t => t.TerminalIdentifier == "R0"), sinks);

			// FirstOrDefault yields a null element in the returned array if the call has no L0
			// terminal.
			return new[] { methodCall.NodeTerminals.FirstOrDefault(t => t.TerminalIdentifier == "L0") };
		}
	}
}
