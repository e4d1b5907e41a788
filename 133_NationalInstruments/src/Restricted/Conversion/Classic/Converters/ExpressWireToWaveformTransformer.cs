/*
 * Coerces an ExpressType wire into analog waveform sinks by placing an ArrayIndex node between
 * them. Unlike the method-call transformers, nothing is added in the conversion phase. The node is
 * created and wired entirely in HandleWiringPhase, so no state is shared between the two phases.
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
	/// Handles coercion wires from an Express wire to a scalar Waveform wire.
	/// </summary>
	[Export(typeof(IWireCoercionTransformer))]
	[PartCreationPolicy(CreationPolicy.Shared)]
	internal class ExpressWireToWaveformTransformer : IWireCoercionTransformer
	{
		#region IWireCoercionTransformer implementation

		/// <inheritdoc/>
		public bool ShouldInsertCoercion(BaseType sourceType, BaseType sinkType, ValriTor convertedSourceType, ValriTor convertedSinkType)
		{
			return sourceType is ExpressType
				&& sinkType.IsAnalogWaveform();
		}

		/// <inheritdoc/>
		public Task HandleConversionPhase(BasicObjectConversionContext context, Signal signal, IEnumerable<Terminal> sinksToCoerce, SMPoint position)
		{
			// Returns an already completed task, so callers awaiting the conversion phase continue
			// immediately.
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
			ArrayIndex mergeSignals = ArrayIndex.Create(ElementCreateInfo.ForNew);
			IEnumerable<IWiringEnd> sinks = sinksToCoerce.Select(sink => context.TerminalMapping.GetTerminal(sink)).Cast<IWiringEnd>();
			// The node is placed at the given position and its first output is wired to every
			// mapped sink; the cast assumes that output is a WireableTerminal.
			WireCoercionTransformerHelpers.AddAndWireCoercingNode(mergeSignals, diagram, position, (WireableTerminal)mergeSignals.OutputTerminals.First(), sinks);
			// The first input becomes the end that the source wire connects to.
			return new[] { (IWiringEnd)mergeSignals.InputTerminals.First() };
		}

		#endregion
	}
}
