/*
 * Inserts a build-digital-waveform node wherever a digital table signal feeds a digital waveform
 * sink. The coercion framework first asks ShouldInsertCoercion, which looks only at the two base
 * types. It then runs a conversion phase, where this class does nothing, and a wiring phase. In
 * the wiring phase the new node is placed, its output is wired to the converted sinks, and its
 * input is returned as the end the signal should now be wired to.
 */
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Core;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using static NationalInstruments.Conversion.Classic.Converters.WireCoercionTransformerHelpers;
using System.Diagnostics.CodeAnalysis;
using Terminal = NationalInstruments.Conversion.Classic.Heap.Terminal;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    /// <summary>
    /// IWireCoercionTransformer that handles inserting build waveform for when wiring from DigitalTable to DigitalWaveform.
    /// </summary>
    [SuppressMessage("Usage", "NI1002:Don't use directly", Justification = "Must ignore warnings in core for stubbed code")]
    [SuppressMessage("Usage", "NI1402:Unsupported type used", Justification = "Must ignore warnings in core for stubbed code")]
    [SuppressMessage("Usage", "NI5001:GenericObject", Justification = "Must ignore warnings in core for stubbed code")]
    [SuppressMessage("Usage", "NI5003:UnsupportedCoreMethodUsed", Justification = "Must ignore warnings in core for stubbed code")]
    [Export(typeof(IWireCoercionTransformer))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class DigitalTableToDigitalWaveformWireTransformer : IWireCoercionTransformer
    {
        /// <inheritdoc />
        public bool ShouldInsertCoercion(BaseType sourceType, BaseType sinkType,
            NationalInstruments.DataTypes.ValriTor convertedSourceType, NationalInstruments.DataTypes.ValriTor convertedSinkType)
        {
            // The converted source and sink types are ignored. The decision rests only on the base
            // type pair DigitalTableType to DigitalWaveformType.
            return (sourceType is DigitalTableType && sinkType is DigitalWaveformType);
        }

        /// <inheritdoc />
        public Task HandleConversionPhase(BasicObjectConversionContext context,
            Signal signal, IEnumerable<Terminal> sinksToCoerce, SMPoint position)
        {
            // No work is needed in the conversion phase, so an already completed task is returned.
            return AsyncHelpers.CompletedTask;
        }

        /// <inheritdoc />
        public IEnumerable<IWiringEnd> HandleWiringPhase(BasicObjectConversionContext context,
            Signal signal, IEnumerable<Terminal> sinksToCoerce, NationalInstruments.SourceModel.Diagram diagram, SMPoint position)
        {
            // Each old sink terminal is translated through the terminal mapping to its counterpart
            // in the new diagram, so that it can be wired to the inserted node.
            var newSinksToWireTo = sinksToCoerce.Select(sink => context.TerminalMapping.GetTerminal(sink)).Cast<IWiringEnd>();

            // A fresh node is created here. AddAndWireCoercingNode places it at the given position
            // and wires its first output terminal to every mapped sink.
            var newWaveformNode = BuildDigitalWaveform.Create(ElementCreateInfo.ForNew);
            AddAndWireCoercingNode(newWaveformNode, diagram, position, (WireableTerminal)newWaveformNode.OutputTerminals.First(), newSinksToWireTo);

            // The node's first input terminal is returned as the only wiring end, in place of the
            // original sinks.
            return ((IWiringEnd)newWaveformNode.InputTerminals.First()).MakeEnumerable();
        }
    }
}
