/*
 * Inserts a BuildWaveform node wherever a wire carries a one-dimensional numeric array into an
 * analog waveform sink. ShouldInsertCoercion decides whether the coercion applies, and the
 * conversion phase does nothing. The wiring phase creates the node, wires its first output to the
 * mapped sinks and returns its first input as the new end for the source signal.
 */
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Resources;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using Terminal = NationalInstruments.Conversion.Classic.Heap.Terminal;
using Diagram = NationalInstruments.SourceModel.Diagram;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    /// <summary>
    /// This transform handles coercion from 1D numeric arrays to a waveform
    /// </summary>
    [Export(typeof(IWireCoercionTransformer))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class ArrayToWaveformWireTransformer : IWireCoercionTransformer
    {
        public bool ShouldInsertCoercion(BaseType sourceType, BaseType sinkType, NationalInstruments.DataTypes.ValriTor convertedSourceType, NationalInstruments.DataTypes.ValriTor convertedSinkType)
        {
            // Both conditions must hold, so a 2D double array or a 1D string array wired into a
            // waveform yields false and no node is inserted.
            return IsOneDimensionalNumericArray(sourceType) && sinkType.IsAnalogWaveform();
        }

        public Task HandleConversionPhase(BasicObjectConversionContext context, Signal signal, IEnumerable<Terminal> sinksToCoerce, SMPoint position)
        {
            return AsyncHelpers.CompletedTask;
        }

        public IEnumerable<IWiringEnd> HandleWiringPhase(BasicObjectConversionContext context, Signal signal, IEnumerable<Terminal> sinksToCoerce, Diagram diagram, SMPoint position)
        {
            BuildWaveform node = BuildWaveform.Create(ElementCreateInfo.ForNew);
            // Each classic sink is looked up in the terminal mapping to get its converted wiring
            // end.
            var mappedSinks = sinksToCoerce.Select(sink => context.TerminalMapping.GetTerminal(sink)).Cast<IWiringEnd>();

            WireCoercionTransformerHelpers.AddAndWireCoercingNode(node, diagram, position, (WireableTerminal)node.OutputTerminals.First(), mappedSinks);

            // The caller wires the source signal to this single input, so the node sits between
            // the source and every coerced sink.
            return ((IWiringEnd)node.InputTerminals.First()).MakeEnumerable();
        }

        private static bool IsOneDimensionalNumericArray(BaseType type)
        {
            ArrayType arrayType = type as ArrayType;
            // The null check rejects non-array types, and Dimensions.Count must be exactly 1.
            return arrayType != null && arrayType.ElementType is NumberType && arrayType.Dimensions.Count == 1;
        }
    }
}
