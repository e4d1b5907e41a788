/*
 * Inserts a conversion subVI when a NumberType source feeds an ExpressType sink. The inherited
 * HandleConversionPhase adds the method call and records it per conversion entry and signal.
 * HandleWiringPhase runs afterwards: it fetches that record, connects its R0 output to the sinks
 * and returns its L0 input so the source is wired into the call.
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
	/// Handles coercion wires from a scalar Dbl wire to an Express wire.
	/// </summary>
	[Export(typeof(IWireCoercionTransformer))]
	[PartCreationPolicy(CreationPolicy.Shared)]
	internal class ScalarToExpressWireTransformer : MethodCallWireCoercionTransformer
	{
		/// <inheritdoc/>
		protected override QualifiedName MethodCallTarget
		{
			get { return new QualifiedName(new[] { "NI", "G Core", "Waveform", "Legacy", "DDT", "Scalar Dbl to DDT.gvi" }); }
		}

		/// <inheritdoc/>
		public override bool ShouldInsertCoercion(BaseType sourceType, BaseType sinkType, ValriTor convertedSourceType, ValriTor convertedSinkType)
		{
			// The converted ValriTor types play no part in the decision.
			return sourceType is NumberType && sinkType is ExpressType;
		}

		/// <inheritdoc/>
		public override IEnumerable<IWiringEnd> HandleWiringPhase(
			BasicObjectConversionContext context,
			Signal signal,
			IEnumerable<Terminal> sinksToCoerce,
			Diagram diagram,
			SMPoint position)
		{
			// Lookup is keyed by both the current conversion entry and the signal, so the same
			// signal under a different entry finds nothing.
			MethodCall methodCall = GetMethodCall(context.ClassicConverter.ConversionEntry, signal);
			IEnumerable<IWiringEnd> sinks = sinksToCoerce.Select(sink => context.TerminalMapping.GetTerminal(sink)).Cast<IWiringEnd>();

			if (methodCall == null)
			{
				context.ErrorLog.LogMessage(ConversionMessageFactory.ImplicitTypeCoercionNotSupported(ClassicNodeResources.Waveform, ClassicNodeResources.Numeric));
				// With no method call, the mapped sinks are returned directly after the message is
				// logged, leaving the wire without a conversion node.
				return sinks;
			}

			// Wiring the source type conversion from out to in
			WiringHelpers.WireBetween(methodCall.NodeTerminals.FirstOrDefault(t => t.TerminalIdentifier == "R0"), sinks);

			return new[] { methodCall.NodeTerminals.FirstOrDefault(t => t.TerminalIdentifier == "L0") };
		}
	}
}
