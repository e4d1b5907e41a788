/*
 * Coerces an analog waveform wire into an ExpressType sink by placing a BuildArray node between
 * them. All work happens in HandleWiringPhase; the conversion phase does nothing, and the shared
 * instance keeps no state between calls.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using Terminal = NationalInstruments.Conversion.Classic.Heap.Terminal;
using Diagram = NationalInstruments.SourceModel.Diagram;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
	/// <summary>
	/// Handles coercion wires from a scalar waveform or waveform to an Express wire.
	/// </summary>
	[Export(typeof(IWireCoercionTransformer))]
	[PartCreationPolicy(CreationPolicy.Shared)]
	internal class WaveformToExpressWireTransformer : IWireCoercionTransformer
	{
		#region IWireCoercionTransformer implementation

		/// <inheritdoc/>
		public bool ShouldInsertCoercion(BaseType originalSourceType, BaseType originalSinkType, ValriTor convertedSourceType, ValriTor convertedSinkType)
		{
			// Only the original source and sink types are checked; the converted ValriTor
			// arguments are not used.
			return originalSourceType.IsAnalogWaveform()
				&& originalSinkType is ExpressType;
		}

		/// <inheritdoc/>
		public Task HandleConversionPhase(BasicObjectConversionContext context, Signal signal, IEnumerable<Terminal> sinksToCoerce, SMPoint position)
		{
			return AsyncHelpers.CompletedTask;
		}

		/// <inheritdoc/>
		public IEnumerable<IWiringEnd> HandleWiringPhase(
			BasicObjectConversionContext context,
			Signal signal,
			IEnumerable<Terminal> sinksToCoerce,
			Diagram diagram,
			SMPoint position)
		{
			BuildArray buildArray = BuildArray.Create(ElementCreateInfo.ForNew);
			// Select is lazy, so each classic sink is mapped to its new-model terminal through
			// TerminalMapping only when the helper enumerates the sequence.
			IEnumerable<IWiringEnd> sinks = sinksToCoerce.Select(sink => context.TerminalMapping.GetTerminal(sink)).Cast<IWiringEnd>();
			// The BuildArray output is wired to every sink; its first input, returned next, is
			// where the source wire attaches.
			WireCoercionTransformerHelpers.AddAndWireCoercingNode(buildArray, diagram, position, (WireableTerminal)buildArray.OutputTerminals.First(), sinks);
			return new[] { (IWiringEnd)buildArray.InputTerminals.First() };
		}

		#endregion
	}
}
